namespace QlmAspService {
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDataSetExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateDataSetExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateDataSetExResponse() {
        }
        
        public UpdateDataSetExResponse(string result) {
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersEmails", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomersEmailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        public GetCustomersEmailsRequest() {
        }
        
        public GetCustomersEmailsRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersEmailsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomersEmailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCustomersEmailsResponse() {
        }
        
        public GetCustomersEmailsResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eCustomSearch;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int recentOrdersPeriod;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int upcomingRenewalsPeriod;
        
        public GetDashboardInfoRequest() {
        }
        
        public GetDashboardInfoRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eCustomSearch, int recentOrdersPeriod, int upcomingRenewalsPeriod) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eCustomSearch = eCustomSearch;
            this.recentOrdersPeriod = recentOrdersPeriod;
            this.upcomingRenewalsPeriod = upcomingRenewalsPeriod;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetDashboardInfoResponse() {
        }
        
        public GetDashboardInfoResponse(string result) {
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardInfoEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardInfoExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eCustomSearch;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int recentOrdersPeriod;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int upcomingRenewalsPeriod;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string affiliateID;
        
        public GetDashboardInfoExRequest() {
        }
        
        public GetDashboardInfoExRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eCustomSearch, int recentOrdersPeriod, int upcomingRenewalsPeriod, string affiliateID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eCustomSearch = eCustomSearch;
            this.recentOrdersPeriod = recentOrdersPeriod;
            this.upcomingRenewalsPeriod = upcomingRenewalsPeriod;
            this.affiliateID = affiliateID;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardInfoExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardInfoExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetDashboardInfoExResponse() {
        }
        
        public GetDashboardInfoExResponse(string result) {
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardLicenseInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardLicenseInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string computerID;
        
        public GetDashboardLicenseInfoRequest() {
        }
        
        public GetDashboardLicenseInfoRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerKey = computerKey;
            this.computerID = computerID;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardLicenseInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardLicenseInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetDashboardLicenseInfoResponse() {
        }
        
        public GetDashboardLicenseInfoResponse(string result) {
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardLicenseInfoEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardLicenseInfoExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string computerID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string affiliateID;
        
        public GetDashboardLicenseInfoExRequest() {
        }
        
        public GetDashboardLicenseInfoExRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID, string affiliateID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerKey = computerKey;
            this.computerID = computerID;
            this.affiliateID = affiliateID;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDashboardLicenseInfoExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDashboardLicenseInfoExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetDashboardLicenseInfoExResponse() {
        }
        
        public GetDashboardLicenseInfoExResponse(string result) {
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfoSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetLicenseInfoSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetLicenseInfoSchemaRequest() {
        }
        
        public GetLicenseInfoSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseInfoSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetLicenseInfoSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetLicenseInfoSchemaResponse() {
        }
        
        public GetLicenseInfoSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomersSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetCustomersSchemaRequest() {
        }
        
        public GetCustomersSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCustomersSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCustomersSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCustomersSchemaResponse() {
        }
        
        public GetCustomersSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationAttemptsSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationAttemptsSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetActivationAttemptsSchemaRequest() {
        }
        
        public GetActivationAttemptsSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationAttemptsSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationAttemptsSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetActivationAttemptsSchemaResponse() {
        }
        
        public GetActivationAttemptsSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationLogSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetActivationLogSchemaRequest() {
        }
        
        public GetActivationLogSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationLogSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetActivationLogSchemaResponse() {
        }
        
        public GetActivationLogSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAuditTrailSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetAuditTrailSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetAuditTrailSchemaRequest() {
        }
        
        public GetAuditTrailSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAuditTrailSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetAuditTrailSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetAuditTrailSchemaResponse() {
        }
        
        public GetAuditTrailSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseHistoryInfoSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetLicenseHistoryInfoSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetLicenseHistoryInfoSchemaRequest() {
        }
        
        public GetLicenseHistoryInfoSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLicenseHistoryInfoSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetLicenseHistoryInfoSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetLicenseHistoryInfoSchemaResponse() {
        }
        
        public GetLicenseHistoryInfoSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIllegalComputersSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetIllegalComputersSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetIllegalComputersSchemaRequest() {
        }
        
        public GetIllegalComputersSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIllegalComputersSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetIllegalComputersSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetIllegalComputersSchemaResponse() {
        }
        
        public GetIllegalComputersSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInstallsSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetAnalyticsInstallsSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        public GetAnalyticsInstallsSchemaRequest() {
        }
        
        public GetAnalyticsInstallsSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAnalyticsInstallsSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetAnalyticsInstallsSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetAnalyticsInstallsSchemaResponse() {
        }
        
        public GetAnalyticsInstallsSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetSchema", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetSchemaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eSql;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetDataSetSchemaRequest() {
        }
        
        public GetDataSetSchemaRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eSql, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eSql = eSql;
            this.dataSet = dataSet;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetSchemaResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetSchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetDataSetSchemaResponse() {
        }
        
        public GetDataSetSchemaResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
}
