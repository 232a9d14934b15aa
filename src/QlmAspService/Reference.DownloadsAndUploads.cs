namespace QlmAspService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomerOrganizationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateCustomerOrganizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateCustomerOrganizationResponse() {
        }
        
        public UpdateCustomerOrganizationResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganizationContacts", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateOrganizationContactsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eOrganization;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int primaryContactID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int secondaryContactID;
        
        public UpdateOrganizationContactsRequest() {
        }
        
        public UpdateOrganizationContactsRequest(QlmSoapHeader QlmSoapHeader, string eOrganization, int primaryContactID, int secondaryContactID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eOrganization = eOrganization;
            this.primaryContactID = primaryContactID;
            this.secondaryContactID = secondaryContactID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganizationContactsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateOrganizationContactsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateOrganizationContactsResponse() {
        }
        
        public UpdateOrganizationContactsResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadUserAccounts", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadUserAccountsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eDataSet;
        
        public DownloadUserAccountsRequest() {
        }
        
        public DownloadUserAccountsRequest(QlmSoapHeader QlmSoapHeader, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadUserAccountsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadUserAccountsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public DownloadUserAccountsResponse() {
        }
        
        public DownloadUserAccountsResponse(string eDataSet, string result) {
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadQueries", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadQueriesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        public DownloadQueriesRequest() {
        }
        
        public DownloadQueriesRequest(QlmSoapHeader QlmSoapHeader, string eRequest, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadQueriesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadQueriesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public DownloadQueriesResponse() {
        }
        
        public DownloadQueriesResponse(string eDataSet, string result) {
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadQueriesEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadQueriesExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime lastQueriesUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string eDataSet;
        
        public DownloadQueriesExRequest() {
        }
        
        public DownloadQueriesExRequest(QlmSoapHeader QlmSoapHeader, string eRequest, System.DateTime lastQueriesUpdate, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.lastQueriesUpdate = lastQueriesUpdate;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadQueriesExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadQueriesExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime lastQueriesUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string result;
        
        public DownloadQueriesExResponse() {
        }
        
        public DownloadQueriesExResponse(System.DateTime lastQueriesUpdate, string eDataSet, string result) {
            this.lastQueriesUpdate = lastQueriesUpdate;
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVendorID", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetVendorIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string user;
        
        public GetVendorIDRequest() {
        }
        
        public GetVendorIDRequest(QlmSoapHeader QlmSoapHeader, string user) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.user = user;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVendorIDResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetVendorIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetVendorIDResponse() {
        }
        
        public GetVendorIDResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerProperty", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetServerPropertyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eProperty;
        
        public GetServerPropertyRequest() {
        }
        
        public GetServerPropertyRequest(QlmSoapHeader QlmSoapHeader, string eProperty) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eProperty = eProperty;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerPropertyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetServerPropertyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string value;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetServerPropertyResponse() {
        }
        
        public GetServerPropertyResponse(string value, string result) {
            this.value = value;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerPropertyEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetServerPropertyExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eProperty;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string category;
        
        public GetServerPropertyExRequest() {
        }
        
        public GetServerPropertyExRequest(QlmSoapHeader QlmSoapHeader, string eProperty, string category) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eProperty = eProperty;
            this.category = category;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetServerPropertyExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetServerPropertyExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string value;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetServerPropertyExResponse() {
        }
        
        public GetServerPropertyExResponse(string value, string result) {
            this.value = value;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadVendors", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadVendorsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime lastVendorUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string eDataSet;
        
        public DownloadVendorsRequest() {
        }
        
        public DownloadVendorsRequest(QlmSoapHeader QlmSoapHeader, string eRequest, System.DateTime lastVendorUpdate, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.lastVendorUpdate = lastVendorUpdate;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadVendorsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadVendorsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime lastVendorUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string result;
        
        public DownloadVendorsResponse() {
        }
        
        public DownloadVendorsResponse(System.DateTime lastVendorUpdate, string eDataSet, string result) {
            this.lastVendorUpdate = lastVendorUpdate;
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadECommerceProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadECommerceProvidersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eProvidersXml;
        
        public DownloadECommerceProvidersRequest() {
        }
        
        public DownloadECommerceProvidersRequest(QlmSoapHeader QlmSoapHeader, string eRequest, string eProvidersXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.eProvidersXml = eProvidersXml;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadECommerceProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadECommerceProvidersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eProvidersXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public DownloadECommerceProvidersResponse() {
        }
        
        public DownloadECommerceProvidersResponse(string eProvidersXml, string result) {
            this.eProvidersXml = eProvidersXml;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateProductLatestVersionInformation", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateProductLatestVersionInformationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eXmlVersionInformation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int productID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int majorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int minorVersion;
        
        public UpdateProductLatestVersionInformationRequest() {
        }
        
        public UpdateProductLatestVersionInformationRequest(QlmSoapHeader QlmSoapHeader, string eXmlVersionInformation, int productID, int majorVersion, int minorVersion) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eXmlVersionInformation = eXmlVersionInformation;
            this.productID = productID;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateProductLatestVersionInformationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateProductLatestVersionInformationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateProductLatestVersionInformationResponse() {
        }
        
        public UpdateProductLatestVersionInformationResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadProductsEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadProductsEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productsXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime updatedUtcDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public bool overwrite;
        
        public UploadProductsEx2Request() {
        }
        
        public UploadProductsEx2Request(QlmSoapHeader QlmSoapHeader, string eVersion, string productsXml, System.DateTime updatedUtcDate, bool overwrite) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eVersion = eVersion;
            this.productsXml = productsXml;
            this.updatedUtcDate = updatedUtcDate;
            this.overwrite = overwrite;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadProductsEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadProductsEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadProductsEx2Response() {
        }
        
        public UploadProductsEx2Response(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadProductsEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadProductsExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productsXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public System.DateTime updatedUtcDate;
        
        public UploadProductsExRequest() {
        }
        
        public UploadProductsExRequest(QlmSoapHeader QlmSoapHeader, string eVersion, string productsXml, System.DateTime updatedUtcDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eVersion = eVersion;
            this.productsXml = productsXml;
            this.updatedUtcDate = updatedUtcDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadProductsExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadProductsExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadProductsExResponse() {
        }
        
        public UploadProductsExResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadProducts", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadProductsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eProductsXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime updatedUtcDate;
        
        public UploadProductsRequest() {
        }
        
        public UploadProductsRequest(QlmSoapHeader QlmSoapHeader, string eProductsXml, System.DateTime updatedUtcDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eProductsXml = eProductsXml;
            this.updatedUtcDate = updatedUtcDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadProductsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadProductsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadProductsResponse() {
        }
        
        public UploadProductsResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadQueries", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UploadQueriesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eQueriesXml;
        
        public UploadQueriesRequest() {
        }
        
        public UploadQueriesRequest(QlmSoapHeader QlmSoapHeader, string eQueriesXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eQueriesXml = eQueriesXml;
        }
    }
}
