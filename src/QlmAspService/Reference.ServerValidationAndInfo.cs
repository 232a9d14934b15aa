namespace QlmAspService {

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateDbConnection", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateDbConnectionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        public ValidateDbConnectionRequest() {
        }
        
        public ValidateDbConnectionRequest(QlmSoapHeader QlmSoapHeader) {
            this.QlmSoapHeader = QlmSoapHeader;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateDbConnectionResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateDbConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public ValidateDbConnectionResponse() {
        }
        
        public ValidateDbConnectionResponse(string results) {
            this.results = results;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateQlmDll", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateQlmDllRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        public ValidateQlmDllRequest() {
        }
        
        public ValidateQlmDllRequest(QlmSoapHeader QlmSoapHeader) {
            this.QlmSoapHeader = QlmSoapHeader;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateQlmDllResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateQlmDllResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public ValidateQlmDllResponse() {
        }
        
        public ValidateQlmDllResponse(string results) {
            this.results = results;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateProductsXml", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateProductsXmlRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        public ValidateProductsXmlRequest() {
        }
        
        public ValidateProductsXmlRequest(QlmSoapHeader QlmSoapHeader) {
            this.QlmSoapHeader = QlmSoapHeader;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateProductsXmlResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateProductsXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public ValidateProductsXmlResponse() {
        }
        
        public ValidateProductsXmlResponse(string results) {
            this.results = results;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateQlmProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateQlmProvidersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        public ValidateQlmProvidersRequest() {
        }
        
        public ValidateQlmProvidersRequest(QlmSoapHeader QlmSoapHeader) {
            this.QlmSoapHeader = QlmSoapHeader;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateQlmProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateQlmProvidersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public ValidateQlmProvidersResponse() {
        }
        
        public ValidateQlmProvidersResponse(string results) {
            this.results = results;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateEncryption", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateEncryptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eCommunicationEncryptionKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eAdminEncryptionKey;
        
        public ValidateEncryptionRequest() {
        }
        
        public ValidateEncryptionRequest(QlmSoapHeader QlmSoapHeader, string eCommunicationEncryptionKey, string eAdminEncryptionKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eCommunicationEncryptionKey = eCommunicationEncryptionKey;
            this.eAdminEncryptionKey = eAdminEncryptionKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateEncryptionResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateEncryptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public ValidateEncryptionResponse() {
        }
        
        public ValidateEncryptionResponse(string results) {
            this.results = results;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeDatabase", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpgradeDatabaseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string qlmVersion;
        
        public UpgradeDatabaseRequest() {
        }
        
        public UpgradeDatabaseRequest(QlmSoapHeader QlmSoapHeader, string qlmVersion) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.qlmVersion = qlmVersion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeDatabaseResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpgradeDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpgradeDatabaseResponse() {
        }
        
        public UpgradeDatabaseResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeDatabaseEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpgradeDatabaseExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string qlmVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int repairOptions;
        
        public UpgradeDatabaseExRequest() {
        }
        
        public UpgradeDatabaseExRequest(QlmSoapHeader QlmSoapHeader, string qlmVersion, int repairOptions) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.qlmVersion = qlmVersion;
            this.repairOptions = repairOptions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeDatabaseExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpgradeDatabaseExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpgradeDatabaseExResponse() {
        }
        
        public UpgradeDatabaseExResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        public GetServerInfoRequest() {
        }
        
        public GetServerInfoRequest(QlmSoapHeader QlmSoapHeader, string dbVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dbVersion = dbVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        public GetServerInfoResponse() {
        }
        
        public GetServerInfoResponse(string dbVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate) {
            this.dbVersion = dbVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        public GetServerInfoExRequest() {
        }
        
        public GetServerInfoExRequest(QlmSoapHeader QlmSoapHeader, string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        public GetServerInfoExResponse() {
        }
        
        public GetServerInfoExResponse(string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate) {
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eClientLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string productVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string serverLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string portalLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string webServiceVersion;
        
        public GetServerInfoEx2Request() {
        }
        
        public GetServerInfoEx2Request(QlmSoapHeader QlmSoapHeader, string eClientLicenseKey, string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate, string serverLicenseKey, string portalLicenseKey, string webServiceVersion) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eClientLicenseKey = eClientLicenseKey;
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
            this.serverLicenseKey = serverLicenseKey;
            this.portalLicenseKey = portalLicenseKey;
            this.webServiceVersion = webServiceVersion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string serverLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string portalLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string webServiceVersion;
        
        public GetServerInfoEx2Response() {
        }
        
        public GetServerInfoEx2Response(string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate, string serverLicenseKey, string portalLicenseKey, string webServiceVersion) {
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
            this.serverLicenseKey = serverLicenseKey;
            this.portalLicenseKey = portalLicenseKey;
            this.webServiceVersion = webServiceVersion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx3", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoEx3Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eClientLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string productVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string serverLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string portalLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string webServiceVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string portalLicenseKeys;
        
        public GetServerInfoEx3Request() {
        }
        
        public GetServerInfoEx3Request(QlmSoapHeader QlmSoapHeader, string eClientLicenseKey, string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate, string serverLicenseKey, string portalLicenseKey, string webServiceVersion, string portalLicenseKeys) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eClientLicenseKey = eClientLicenseKey;
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
            this.serverLicenseKey = serverLicenseKey;
            this.portalLicenseKey = portalLicenseKey;
            this.webServiceVersion = webServiceVersion;
            this.portalLicenseKeys = portalLicenseKeys;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx3Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetServerInfoEx3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dbVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime dateLastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public System.DateTime dateLastAffiliatesUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string serverLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string portalLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string webServiceVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string portalLicenseKeys;
        
        public GetServerInfoEx3Response() {
        }
        
        public GetServerInfoEx3Response(string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate, string serverLicenseKey, string portalLicenseKey, string webServiceVersion, string portalLicenseKeys) {
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
            this.serverLicenseKey = serverLicenseKey;
            this.portalLicenseKey = portalLicenseKey;
            this.webServiceVersion = webServiceVersion;
            this.portalLicenseKeys = portalLicenseKeys;
        }
    }
}
