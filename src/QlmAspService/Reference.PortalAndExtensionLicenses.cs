namespace QlmAspService {
    using System.Diagnostics;
    using System.Xml.Serialization;


    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx4", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GetServerInfoEx4Request {
        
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public System.DateTime dateLastCustomersUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public System.DateTime dateLastOrganizationsUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public System.DateTime dateLastEmailTemplatesUpdate;
        
        public GetServerInfoEx4Request() {
        }
        
        public GetServerInfoEx4Request(QlmSoapHeader QlmSoapHeader, string eClientLicenseKey, string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate, string serverLicenseKey, string portalLicenseKey, string webServiceVersion, string portalLicenseKeys, System.DateTime dateLastCustomersUpdate, System.DateTime dateLastOrganizationsUpdate, System.DateTime dateLastEmailTemplatesUpdate) {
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
            this.dateLastCustomersUpdate = dateLastCustomersUpdate;
            this.dateLastOrganizationsUpdate = dateLastOrganizationsUpdate;
            this.dateLastEmailTemplatesUpdate = dateLastEmailTemplatesUpdate;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx4Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GetServerInfoEx4Response {
        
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public System.DateTime dateLastCustomersUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public System.DateTime dateLastOrganizationsUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public System.DateTime dateLastEmailTemplatesUpdate;
        
        public GetServerInfoEx4Response() {
        }
        
        public GetServerInfoEx4Response(string dbVersion, string productVersion, System.DateTime dateLastProductUpdate, System.DateTime dateLastAffiliatesUpdate, string serverLicenseKey, string portalLicenseKey, string webServiceVersion, string portalLicenseKeys, System.DateTime dateLastCustomersUpdate, System.DateTime dateLastOrganizationsUpdate, System.DateTime dateLastEmailTemplatesUpdate) {
            this.dbVersion = dbVersion;
            this.productVersion = productVersion;
            this.dateLastProductUpdate = dateLastProductUpdate;
            this.dateLastAffiliatesUpdate = dateLastAffiliatesUpdate;
            this.serverLicenseKey = serverLicenseKey;
            this.portalLicenseKey = portalLicenseKey;
            this.webServiceVersion = webServiceVersion;
            this.portalLicenseKeys = portalLicenseKeys;
            this.dateLastCustomersUpdate = dateLastCustomersUpdate;
            this.dateLastOrganizationsUpdate = dateLastOrganizationsUpdate;
            this.dateLastEmailTemplatesUpdate = dateLastEmailTemplatesUpdate;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx5", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GetServerInfoEx5Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eClientLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string serverInfoXml;
        
        public GetServerInfoEx5Request() {
        }
        
        public GetServerInfoEx5Request(QlmSoapHeader QlmSoapHeader, string eClientLicenseKey, string serverInfoXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eClientLicenseKey = eClientLicenseKey;
            this.serverInfoXml = serverInfoXml;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerInfoEx5Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GetServerInfoEx5Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string serverInfoXml;
        
        public GetServerInfoEx5Response() {
        }
        
        public GetServerInfoEx5Response(string serverInfoXml) {
            this.serverInfoXml = serverInfoXml;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNumberOfPortalCALs", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GetNumberOfPortalCALsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequestor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int numberOfPortalCALs;
        
        public GetNumberOfPortalCALsRequest() {
        }
        
        public GetNumberOfPortalCALsRequest(QlmSoapHeader QlmSoapHeader, string eRequestor, int numberOfPortalCALs) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequestor = eRequestor;
            this.numberOfPortalCALs = numberOfPortalCALs;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNumberOfPortalCALsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class GetNumberOfPortalCALsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public int numberOfPortalCALs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetNumberOfPortalCALsResponse() {
        }
        
        public GetNumberOfPortalCALsResponse(int numberOfPortalCALs, string result) {
            this.numberOfPortalCALs = numberOfPortalCALs;
            this.result = result;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateExtensionLicense", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivateExtensionLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string extensionName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int productID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int majorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public int minorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string publicKey;
        
        public ActivateExtensionLicenseRequest() {
        }
        
        public ActivateExtensionLicenseRequest(QlmSoapHeader QlmSoapHeader, string eLicenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eLicenseKey = eLicenseKey;
            this.extensionName = extensionName;
            this.productID = productID;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.publicKey = publicKey;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateExtensionLicenseResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivateExtensionLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public ActivateExtensionLicenseResponse() {
        }
        
        public ActivateExtensionLicenseResponse(string result) {
            this.result = result;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateExtensionLicense", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ValidateExtensionLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eLicenseKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string extensionName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int productID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int majorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public int minorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string publicKey;
        
        public ValidateExtensionLicenseRequest() {
        }
        
        public ValidateExtensionLicenseRequest(QlmSoapHeader QlmSoapHeader, string eLicenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eLicenseKey = eLicenseKey;
            this.extensionName = extensionName;
            this.productID = productID;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.publicKey = publicKey;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateExtensionLicenseResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ValidateExtensionLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public ValidateExtensionLicenseResponse() {
        }
        
        public ValidateExtensionLicenseResponse(string result) {
            this.result = result;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivatePortalLicenseKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivatePortalLicenseKeyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePortalLicenseKey;
        
        public ActivatePortalLicenseKeyRequest() {
        }
        
        public ActivatePortalLicenseKeyRequest(QlmSoapHeader QlmSoapHeader, string ePortalLicenseKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePortalLicenseKey = ePortalLicenseKey;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivatePortalLicenseKeyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivatePortalLicenseKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public ActivatePortalLicenseKeyResponse() {
        }
        
        public ActivatePortalLicenseKeyResponse(string result) {
            this.result = result;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReleasePortalLicenseKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReleasePortalLicenseKeyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePortalLicenseKey;
        
        public ReleasePortalLicenseKeyRequest() {
        }
        
        public ReleasePortalLicenseKeyRequest(QlmSoapHeader QlmSoapHeader, string ePortalLicenseKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePortalLicenseKey = ePortalLicenseKey;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReleasePortalLicenseKeyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReleasePortalLicenseKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public ReleasePortalLicenseKeyResponse() {
        }
        
        public ReleasePortalLicenseKeyResponse(string result) {
            this.result = result;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivatePortalCALs", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivatePortalCALsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePortalLicenseKeys;
        
        public ActivatePortalCALsRequest() {
        }
        
        public ActivatePortalCALsRequest(QlmSoapHeader QlmSoapHeader, string ePortalLicenseKeys) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePortalLicenseKeys = ePortalLicenseKeys;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivatePortalCALsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActivatePortalCALsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public ActivatePortalCALsResponse() {
        }
        
        public ActivatePortalCALsResponse(string result) {
            this.result = result;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReleasePortalCAL", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReleasePortalCALRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePortalLicenseKey;
        
        public ReleasePortalCALRequest() {
        }
        
        public ReleasePortalCALRequest(QlmSoapHeader QlmSoapHeader, string ePortalLicenseKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePortalLicenseKey = ePortalLicenseKey;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReleasePortalCALResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReleasePortalCALResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public ReleasePortalCALResponse() {
        }
        
        public ReleasePortalCALResponse(string result) {
            this.result = result;
        }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLoggingLevel", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UpdateLoggingLevelRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public int loggingLevel;
        
        public UpdateLoggingLevelRequest() {
        }
        
        public UpdateLoggingLevelRequest(QlmSoapHeader QlmSoapHeader, int loggingLevel) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.loggingLevel = loggingLevel;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLoggingLevelResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UpdateLoggingLevelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateLoggingLevelResponse() {
        }
        
        public UpdateLoggingLevelResponse(string result) {
            this.result = result;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteEvents", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteEventsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        public DeleteEventsRequest() {
        }
        
        public DeleteEventsRequest(QlmSoapHeader QlmSoapHeader, string eFilter) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteEventsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteEventsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public DeleteEventsResponse() {
        }
        
        public DeleteEventsResponse(string response) {
            this.response = response;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAuditTrail", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DeleteAuditTrailRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        public DeleteAuditTrailRequest() {
        }
        
        public DeleteAuditTrailRequest(QlmSoapHeader QlmSoapHeader, string eFilter) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
        }
    }
}
