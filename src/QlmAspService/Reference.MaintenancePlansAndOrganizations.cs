namespace QlmAspService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLicenseInfoEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateLicenseInfoEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string xmlData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string tableName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string qlmVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string dataSet;
        
        public UpdateLicenseInfoEx2Request() {
        }
        
        public UpdateLicenseInfoEx2Request(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string xmlData, string tableName, string filter, string qlmVersion, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.xmlData = xmlData;
            this.tableName = tableName;
            this.filter = filter;
            this.qlmVersion = qlmVersion;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateLicenseInfoEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateLicenseInfoEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string response;
        
        public UpdateLicenseInfoEx2Response() {
        }
        
        public UpdateLicenseInfoEx2Response(string dataSet, string response) {
            this.dataSet = dataSet;
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMaintenancePlanRenewalDate", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetMaintenancePlanRenewalDateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        public GetMaintenancePlanRenewalDateRequest() {
        }
        
        public GetMaintenancePlanRenewalDateRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMaintenancePlanRenewalDateResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetMaintenancePlanRenewalDateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime maintenanceRenewalDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string response;
        
        public GetMaintenancePlanRenewalDateResponse() {
        }
        
        public GetMaintenancePlanRenewalDateResponse(System.DateTime maintenanceRenewalDate, string response) {
            this.maintenanceRenewalDate = maintenanceRenewalDate;
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMaintenancePlanRenewalDateByComputerKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetMaintenancePlanRenewalDateByComputerKeyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eComputerKey;
        
        public GetMaintenancePlanRenewalDateByComputerKeyRequest() {
        }
        
        public GetMaintenancePlanRenewalDateByComputerKeyRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eComputerKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eComputerKey = eComputerKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMaintenancePlanRenewalDateByComputerKeyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetMaintenancePlanRenewalDateByComputerKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime maintenanceRenewalDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string response;
        
        public GetMaintenancePlanRenewalDateByComputerKeyResponse() {
        }
        
        public GetMaintenancePlanRenewalDateByComputerKeyResponse(System.DateTime maintenanceRenewalDate, string response) {
            this.maintenanceRenewalDate = maintenanceRenewalDate;
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMaintenancePlanRenewalDate", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class SetMaintenancePlanRenewalDateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime maintenanceRenewalDate;
        
        public SetMaintenancePlanRenewalDateRequest() {
        }
        
        public SetMaintenancePlanRenewalDateRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime maintenanceRenewalDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.maintenanceRenewalDate = maintenanceRenewalDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetMaintenancePlanRenewalDateResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class SetMaintenancePlanRenewalDateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public SetMaintenancePlanRenewalDateResponse() {
        }
        
        public SetMaintenancePlanRenewalDateResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlan", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class CancelMaintenancePlanRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        public CancelMaintenancePlanRequest() {
        }
        
        public CancelMaintenancePlanRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlanResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class CancelMaintenancePlanResponse {
        
        public CancelMaintenancePlanResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlanByFilter", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class CancelMaintenancePlanByFilterRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        public CancelMaintenancePlanByFilterRequest() {
        }
        
        public CancelMaintenancePlanByFilterRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelMaintenancePlanByFilterResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class CancelMaintenancePlanByFilterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public CancelMaintenancePlanByFilterResponse() {
        }
        
        public CancelMaintenancePlanByFilterResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionExpiryDate", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetSubscriptionExpiryDateRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eComputerKey;
        
        public GetSubscriptionExpiryDateRequest() {
        }
        
        public GetSubscriptionExpiryDateRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string eComputerKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.eComputerKey = eComputerKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionExpiryDateResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetSubscriptionExpiryDateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime subscriptionExpiryDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string response;
        
        public GetSubscriptionExpiryDateResponse() {
        }
        
        public GetSubscriptionExpiryDateResponse(System.DateTime subscriptionExpiryDate, string response) {
            this.subscriptionExpiryDate = subscriptionExpiryDate;
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadProducts", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadProductsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime lastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string eDataSet;
        
        public DownloadProductsRequest() {
        }
        
        public DownloadProductsRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eRequest, System.DateTime lastProductUpdate, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.lastProductUpdate = lastProductUpdate;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadProductsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadProductsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime lastProductUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string result;
        
        public DownloadProductsResponse() {
        }
        
        public DownloadProductsResponse(System.DateTime lastProductUpdate, string eDataSet, string result) {
            this.lastProductUpdate = lastProductUpdate;
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadAffiliates", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadAffiliatesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime lastAffiliateUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string eDataSet;
        
        public DownloadAffiliatesRequest() {
        }
        
        public DownloadAffiliatesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eRequest, System.DateTime lastAffiliateUpdate, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.lastAffiliateUpdate = lastAffiliateUpdate;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadAffiliatesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadAffiliatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime lastAffiliateUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string result;
        
        public DownloadAffiliatesResponse() {
        }
        
        public DownloadAffiliatesResponse(System.DateTime lastAffiliateUpdate, string eDataSet, string result) {
            this.lastAffiliateUpdate = lastAffiliateUpdate;
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserGroup", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetUserGroupRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eUsername;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        public GetUserGroupRequest() {
        }
        
        public GetUserGroupRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eUsername, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eUsername = eUsername;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserGroupResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetUserGroupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetUserGroupResponse() {
        }
        
        public GetUserGroupResponse(string eDataSet, string result) {
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadOrganizations", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadOrganizationsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eRequest;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime lastUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string eDataSet;
        
        public DownloadOrganizationsRequest() {
        }
        
        public DownloadOrganizationsRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eRequest, System.DateTime lastUpdate, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eRequest = eRequest;
            this.lastUpdate = lastUpdate;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadOrganizationsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class DownloadOrganizationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public System.DateTime lastUpdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string result;
        
        public DownloadOrganizationsResponse() {
        }
        
        public DownloadOrganizationsResponse(System.DateTime lastUpdate, string eDataSet, string result) {
            this.lastUpdate = lastUpdate;
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizations", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetOrganizationsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eDataSet;
        
        public GetOrganizationsRequest() {
        }
        
        public GetOrganizationsRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter, string eDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
            this.eDataSet = eDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrganizationsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetOrganizationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetOrganizationsResponse() {
        }
        
        public GetOrganizationsResponse(string eDataSet, string result) {
            this.eDataSet = eDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomersOrganizationByDomain", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateCustomersOrganizationByDomainRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eOrganization;
        
        public UpdateCustomersOrganizationByDomainRequest() {
        }
        
        public UpdateCustomersOrganizationByDomainRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eOrganization) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eOrganization = eOrganization;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomersOrganizationByDomainResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateCustomersOrganizationByDomainResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateCustomersOrganizationByDomainResponse() {
        }
        
        public UpdateCustomersOrganizationByDomainResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateCustomerOrganization", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UpdateCustomerOrganizationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eOrganization;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string customerEmail;
        
        public UpdateCustomerOrganizationRequest() {
        }
        
        public UpdateCustomerOrganizationRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eOrganization, string customerEmail) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eOrganization = eOrganization;
            this.customerEmail = customerEmail;
        }
    }
}
