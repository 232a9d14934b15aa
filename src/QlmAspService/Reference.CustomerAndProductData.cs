namespace QlmAspService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetAnalyticsInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerID;
        
        public GetAnalyticsInfoRequest() {
        }
        
        public GetAnalyticsInfoRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerID = computerID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetAnalyticsInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ai", Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public QlmAspService.AnalyticsInfo AnalyticsInfo;
        
        public GetAnalyticsInfoResponse() {
        }
        
        public GetAnalyticsInfoResponse(QlmAspService.AnalyticsInfo ai) {
            this.AnalyticsInfo = ai;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomersInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFieldName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string fieldOperator;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string fieldValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string dataSet;
        
        public GetCustomersInfoRequest() {
        }
        
        public GetCustomersInfoRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFieldName, string fieldOperator, string fieldValue, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFieldName = eFieldName;
            this.fieldOperator = fieldOperator;
            this.fieldValue = fieldValue;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomersInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCustomersInfoResponse() {
        }
        
        public GetCustomersInfoResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomerInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFieldName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string fieldOperator;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string fieldValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string dataSet;
        
        public GetCustomerInfoRequest() {
        }
        
        public GetCustomerInfoRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFieldName, string fieldOperator, string fieldValue, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFieldName = eFieldName;
            this.fieldOperator = fieldOperator;
            this.fieldValue = fieldValue;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomerInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCustomerInfoResponse() {
        }
        
        public GetCustomerInfoResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfoFromActivationKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomerInfoFromActivationKeyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetCustomerInfoFromActivationKeyRequest() {
        }
        
        public GetCustomerInfoFromActivationKeyRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomerInfoFromActivationKeyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomerInfoFromActivationKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCustomerInfoFromActivationKeyResponse() {
        }
        
        public GetCustomerInfoFromActivationKeyResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserData", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetUserDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetUserDataRequest() {
        }
        
        public GetUserDataRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetUserDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetUserDataResponse() {
        }
        
        public GetUserDataResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataFromActivationLog", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetUserDataFromActivationLogRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetUserDataFromActivationLogRequest() {
        }
        
        public GetUserDataFromActivationLogRequest(string eFilter, string dataSet) {
            this.eFilter = eFilter;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserDataFromActivationLogResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetUserDataFromActivationLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetUserDataFromActivationLogResponse() {
        }
        
        public GetUserDataFromActivationLogResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserData", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetUserDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string userData;
        
        public SetUserDataRequest() {
        }
        
        public SetUserDataRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string userData) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.userData = userData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserDataResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetUserDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public SetUserDataResponse() {
        }
        
        public SetUserDataResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserDataInActivationLog", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetUserDataInActivationLogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string userData;
        
        public SetUserDataInActivationLogRequest() {
        }
        
        public SetUserDataInActivationLogRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID, string userData) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerID = computerID;
            this.userData = userData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetUserDataInActivationLogResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetUserDataInActivationLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public SetUserDataInActivationLogResponse() {
        }
        
        public SetUserDataInActivationLogResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetProductPropertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        public GetProductPropertiesRequest() {
        }
        
        public GetProductPropertiesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetProductPropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string productProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string response;
        
        public GetProductPropertiesResponse() {
        }
        
        public GetProductPropertiesResponse(string productProperties, string response) {
            this.productProperties = productProperties;
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetProductProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetProductPropertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string productProperties;
        
        public SetProductPropertiesRequest() {
        }
        
        public SetProductPropertiesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string productProperties) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.productProperties = productProperties;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetProductPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetProductPropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public SetProductPropertiesResponse() {
        }
        
        public SetProductPropertiesResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeProductProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpgradeProductPropertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        public UpgradeProductPropertiesRequest() {
        }
        
        public UpgradeProductPropertiesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpgradeProductPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpgradeProductPropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpgradeProductPropertiesResponse() {
        }
        
        public UpgradeProductPropertiesResponse(string response) {
            this.response = response;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrder", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetOrderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetOrderRequest() {
        }
        
        public GetOrderRequest(string eFilter, string dataSet) {
            this.eFilter = eFilter;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOrderResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetOrderResponse() {
        }
        
        public GetOrderResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadEmailTemplates", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadEmailTemplatesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] emailTemplates;
        
        public UploadEmailTemplatesRequest() {
        }
        
        public UploadEmailTemplatesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVersion, byte[] emailTemplates) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eVersion = eVersion;
            this.emailTemplates = emailTemplates;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadEmailTemplatesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadEmailTemplatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadEmailTemplatesResponse() {
        }
        
        public UploadEmailTemplatesResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplates", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DownloadEmailTemplatesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] emailTemplates;
        
        public DownloadEmailTemplatesRequest() {
        }
        
        public DownloadEmailTemplatesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVersion, byte[] emailTemplates) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eVersion = eVersion;
            this.emailTemplates = emailTemplates;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplatesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DownloadEmailTemplatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] emailTemplates;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public DownloadEmailTemplatesResponse() {
        }
        
        public DownloadEmailTemplatesResponse(byte[] emailTemplates, string result) {
            this.emailTemplates = emailTemplates;
            this.result = result;
        }
    }
}
