namespace QlmAspService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddOrganization", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddOrganizationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public QlmOrganizationInfo organizationInfo;
        
        public AddOrganizationRequest() {
        }
        
        public AddOrganizationRequest(QlmSoapHeader QlmSoapHeader, QlmOrganizationInfo organizationInfo) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.organizationInfo = organizationInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddOrganizationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddOrganizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public AddOrganizationResponse() {
        }
        
        public AddOrganizationResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eCustomerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public bool includeInMailList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public bool updateIfExists;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
        public bool privacyConsent;
        
        public AddUserEx2Request() {
        }
        
        public AddUserEx2Request(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists, bool privacyConsent) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.customerName = customerName;
            this.eCustomerEmail = eCustomerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
            this.affiliateID = affiliateID;
            this.updateIfExists = updateIfExists;
            this.privacyConsent = privacyConsent;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public AddUserEx2Response() {
        }
        
        public AddUserEx2Response(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx3", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserEx3Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eCustomerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public bool includeInMailList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public bool updateIfExists;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
        public bool privacyConsent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=18)]
        public int organizationID;
        
        public AddUserEx3Request() {
        }
        
        public AddUserEx3Request(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists, bool privacyConsent, int organizationID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.customerName = customerName;
            this.eCustomerEmail = eCustomerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
            this.affiliateID = affiliateID;
            this.updateIfExists = updateIfExists;
            this.privacyConsent = privacyConsent;
            this.organizationID = organizationID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx3Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserEx3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public AddUserEx3Response() {
        }
        
        public AddUserEx3Response(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eCustomerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public bool includeInMailList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public bool updateIfExists;
        
        public AddUserExRequest() {
        }
        
        public AddUserExRequest(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.customerName = customerName;
            this.eCustomerEmail = eCustomerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
            this.affiliateID = affiliateID;
            this.updateIfExists = updateIfExists;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public AddUserExResponse() {
        }
        
        public AddUserExResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUser", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eCustomerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public bool includeInMailList;
        
        public AddUserRequest() {
        }
        
        public AddUserRequest(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.customerName = customerName;
            this.eCustomerEmail = eCustomerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class AddUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public AddUserResponse() {
        }
        
        public AddUserResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserAccount", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class CreateUserAccountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eUserAccount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public QlmUserAccount ua;
        
        public CreateUserAccountRequest() {
        }
        
        public CreateUserAccountRequest(QlmSoapHeader QlmSoapHeader, string eUserAccount, QlmUserAccount ua) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eUserAccount = eUserAccount;
            this.ua = ua;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUserAccountResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class CreateUserAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public CreateUserAccountResponse() {
        }
        
        public CreateUserAccountResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteLicense", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteLicenseRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string fieldName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string eFieldValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public bool historyTable;
        
        public DeleteLicenseRequest() {
        }
        
        public DeleteLicenseRequest(QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, bool historyTable) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.fieldName = fieldName;
            this.eFieldValue = eFieldValue;
            this.historyTable = historyTable;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteOrganization", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteOrganizationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public QlmOrganizationInfo organizationInfo;
        
        public DeleteOrganizationRequest() {
        }
        
        public DeleteOrganizationRequest(QlmSoapHeader QlmSoapHeader, QlmOrganizationInfo organizationInfo) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.organizationInfo = organizationInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteOrganizationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteOrganizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public DeleteOrganizationResponse() {
        }
        
        public DeleteOrganizationResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserAccount", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteUserAccountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eUserAccount;
        
        public DeleteUserAccountRequest() {
        }
        
        public DeleteUserAccountRequest(QlmSoapHeader QlmSoapHeader, string eUserAccount) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eUserAccount = eUserAccount;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserAccountResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteUserAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public DeleteUserAccountResponse() {
        }
        
        public DeleteUserAccountResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteUserExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eCustomerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public bool deleteUserAccount;
        
        public DeleteUserExRequest() {
        }
        
        public DeleteUserExRequest(QlmSoapHeader QlmSoapHeader, string eCustomerEmail, bool deleteUserAccount) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eCustomerEmail = eCustomerEmail;
            this.deleteUserAccount = deleteUserAccount;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteUserExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public DeleteUserExResponse() {
        }
        
        public DeleteUserExResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUser", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteUserRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eCustomerEmail;
        
        public DeleteUserRequest() {
        }
        
        public DeleteUserRequest(QlmSoapHeader QlmSoapHeader, string eCustomerEmail) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eCustomerEmail = eCustomerEmail;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteUserResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DeleteUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public DeleteUserResponse() {
        }
        
        public DeleteUserResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadServerProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DownloadServerPropertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFilter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public DownloadServerPropertiesRequest() {
        }
        
        public DownloadServerPropertiesRequest(QlmSoapHeader QlmSoapHeader, string eFilter, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFilter = eFilter;
            this.dataSet = dataSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadServerPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DownloadServerPropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public DownloadServerPropertiesResponse() {
        }
        
        public DownloadServerPropertiesResponse(string result, string dataSet) {
            this.result = result;
            this.dataSet = dataSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivatedSystems", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivatedSystemsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetActivatedSystemsRequest() {
        }
        
        public GetActivatedSystemsRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.dataSet = dataSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivatedSystemsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivatedSystemsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetActivatedSystemsResponse() {
        }
        
        public GetActivatedSystemsResponse(string result, string dataSet) {
            this.result = result;
            this.dataSet = dataSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromLegacyKey", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationKeyFromLegacyKeyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eLegacyKey;
        
        public GetActivationKeyFromLegacyKeyRequest() {
        }
        
        public GetActivationKeyFromLegacyKeyRequest(QlmSoapHeader QlmSoapHeader, string eLegacyKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eLegacyKey = eLegacyKey;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromOrder", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationKeyFromOrderRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eOrder;
        
        public GetActivationKeyFromOrderRequest() {
        }
        
        public GetActivationKeyFromOrderRequest(QlmSoapHeader QlmSoapHeader, string eOrder) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eOrder = eOrder;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromOrderResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationKeyFromOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public GetActivationKeyFromOrderResponse() {
        }
        
        public GetActivationKeyFromOrderResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromUserData", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationKeyFromUserDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eUserData;
        
        public GetActivationKeyFromUserDataRequest() {
        }
        
        public GetActivationKeyFromUserDataRequest(QlmSoapHeader QlmSoapHeader, string eUserData) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eUserData = eUserData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationKeyFromUserDataResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationKeyFromUserDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public GetActivationKeyFromUserDataResponse() {
        }
        
        public GetActivationKeyFromUserDataResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLog", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationLogRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetActivationLogRequest() {
        }
        
        public GetActivationLogRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.dataSet = dataSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivationLogResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetActivationLogResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string dataSet;
        
        public GetActivationLogResponse() {
        }
        
        public GetActivationLogResponse(string result, string dataSet) {
            this.result = result;
            this.dataSet = dataSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBannedEmailProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetBannedEmailProvidersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string[] bannedEmailProviders;
        
        public GetBannedEmailProvidersRequest() {
        }
        
        public GetBannedEmailProvidersRequest(QlmSoapHeader QlmSoapHeader, string[] bannedEmailProviders) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.bannedEmailProviders = bannedEmailProviders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBannedEmailProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetBannedEmailProvidersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string[] bannedEmailProviders;
        
        public GetBannedEmailProvidersResponse() {
        }
        
        public GetBannedEmailProvidersResponse(string[] bannedEmailProviders) {
            this.bannedEmailProviders = bannedEmailProviders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGenericEmailProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetGenericEmailProvidersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string[] genericEmailProviders;
        
        public GetGenericEmailProvidersRequest() {
        }
        
        public GetGenericEmailProvidersRequest(QlmSoapHeader QlmSoapHeader, string[] genericEmailProviders) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.genericEmailProviders = genericEmailProviders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetGenericEmailProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetGenericEmailProvidersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string[] genericEmailProviders;
        
        public GetGenericEmailProvidersResponse() {
        }
        
        public GetGenericEmailProvidersResponse(string[] genericEmailProviders) {
            this.genericEmailProviders = genericEmailProviders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx4", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class IssueActivationKeyEx4Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int productId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int majorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int minorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public int numKeysToIssue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public int numSeats;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public int numFloatingSeats;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public bool maintenance;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public bool generic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public bool multipleActivationsKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string qlmVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public int[] features;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string userData1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public System.DateTime expiryDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public int expiryDuration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public string orderID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
        public int orderStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=18)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=19)]
        public int licenseModel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=20)]
        public string productProperties;
        
        public IssueActivationKeyEx4Request() {
        }
        
        public IssueActivationKeyEx4Request(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, bool maintenance, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, string comment, int licenseModel, string productProperties) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eEmail = eEmail;
            this.productId = productId;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.numKeysToIssue = numKeysToIssue;
            this.numSeats = numSeats;
            this.numFloatingSeats = numFloatingSeats;
            this.maintenance = maintenance;
            this.generic = generic;
            this.multipleActivationsKey = multipleActivationsKey;
            this.qlmVersion = qlmVersion;
            this.features = features;
            this.userData1 = userData1;
            this.affiliateID = affiliateID;
            this.expiryDate = expiryDate;
            this.expiryDuration = expiryDuration;
            this.orderID = orderID;
            this.orderStatus = orderStatus;
            this.comment = comment;
            this.licenseModel = licenseModel;
            this.productProperties = productProperties;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx4Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class IssueActivationKeyEx4Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public IssueActivationKeyEx4Response() {
        }
        
        public IssueActivationKeyEx4Response(string results) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx5", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class IssueActivationKeyEx5Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int productId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int majorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int minorVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public int numKeysToIssue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public int numSeats;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public int numFloatingSeats;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public System.DateTime maintenancePlanExpiryDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public bool generic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public bool multipleActivationsKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string qlmVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public int[] features;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string userData1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public System.DateTime expiryDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public int expiryDuration;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public string orderID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
        public int orderStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=18)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=19)]
        public int licenseModel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=20)]
        public string productProperties;
        
        public IssueActivationKeyEx5Request() {
        }
        
        public IssueActivationKeyEx5Request(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, System.DateTime maintenancePlanExpiryDate, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, string comment, int licenseModel, string productProperties) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eEmail = eEmail;
            this.productId = productId;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.numKeysToIssue = numKeysToIssue;
            this.numSeats = numSeats;
            this.numFloatingSeats = numFloatingSeats;
            this.maintenancePlanExpiryDate = maintenancePlanExpiryDate;
            this.generic = generic;
            this.multipleActivationsKey = multipleActivationsKey;
            this.qlmVersion = qlmVersion;
            this.features = features;
            this.userData1 = userData1;
            this.affiliateID = affiliateID;
            this.expiryDate = expiryDate;
            this.expiryDuration = expiryDuration;
            this.orderID = orderID;
            this.orderStatus = orderStatus;
            this.comment = comment;
            this.licenseModel = licenseModel;
            this.productProperties = productProperties;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IssueActivationKeyEx5Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class IssueActivationKeyEx5Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public IssueActivationKeyEx5Response() {
        }
        
        public IssueActivationKeyEx5Response(string results) {
            this.results = results;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class RenewSubscriptionEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime expDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int quantity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public bool floating;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string productProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string qlmVersion;
        
        public RenewSubscriptionEx2Request() {
        }
        
        public RenewSubscriptionEx2Request(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime expDate, int quantity, bool floating, string productProperties, string qlmVersion) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.expDate = expDate;
            this.quantity = quantity;
            this.floating = floating;
            this.productProperties = productProperties;
            this.qlmVersion = qlmVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class RenewSubscriptionEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public RenewSubscriptionEx2Response() {
        }
        
        public RenewSubscriptionEx2Response(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class RenewSubscriptionExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime expDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int quantity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public bool floating;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string productProperties;
        
        public RenewSubscriptionExRequest() {
        }
        
        public RenewSubscriptionExRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime expDate, int quantity, bool floating, string productProperties) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.expDate = expDate;
            this.quantity = quantity;
            this.floating = floating;
            this.productProperties = productProperties;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class RenewSubscriptionExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public RenewSubscriptionExResponse() {
        }
        
        public RenewSubscriptionExResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscription", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class RenewSubscriptionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime expDate;
        
        public RenewSubscriptionRequest() {
        }
        
        public RenewSubscriptionRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime expDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.expDate = expDate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RenewSubscriptionResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class RenewSubscriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public RenewSubscriptionResponse() {
        }
        
        public RenewSubscriptionResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetServerProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetServerPropertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePropertiesXml;
        
        public SetServerPropertiesRequest() {
        }
        
        public SetServerPropertiesRequest(QlmSoapHeader QlmSoapHeader, string ePropertiesXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePropertiesXml = ePropertiesXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetServerPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetServerPropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public SetServerPropertiesResponse() {
        }
        
        public SetServerPropertiesResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetServerProperty", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetServerPropertyRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePropertyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string propertyCategory;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string value;
        
        public SetServerPropertyRequest() {
        }
        
        public SetServerPropertyRequest(QlmSoapHeader QlmSoapHeader, string ePropertyName, string propertyCategory, string value) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePropertyName = ePropertyName;
            this.propertyCategory = propertyCategory;
            this.value = value;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetServerPropertyResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SetServerPropertyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public SetServerPropertyResponse() {
        }
        
        public SetServerPropertyResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnlockUserAccount", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UnlockUserAccountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string userAccount;
        
        public UnlockUserAccountRequest() {
        }
        
        public UnlockUserAccountRequest(QlmSoapHeader QlmSoapHeader, string userAccount) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.userAccount = userAccount;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UnlockUserAccountResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UnlockUserAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UnlockUserAccountResponse() {
        }
        
        public UnlockUserAccountResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganization", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateOrganizationRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public QlmOrganizationInfo organizationInfo;
        
        public UpdateOrganizationRequest() {
        }
        
        public UpdateOrganizationRequest(QlmSoapHeader QlmSoapHeader, QlmOrganizationInfo organizationInfo) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.organizationInfo = organizationInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateOrganizationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateOrganizationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpdateOrganizationResponse() {
        }
        
        public UpdateOrganizationResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserAccount", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserAccountRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eUserAccount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public QlmUserAccount ua;
        
        public UpdateUserAccountRequest() {
        }
        
        public UpdateUserAccountRequest(QlmSoapHeader QlmSoapHeader, string eUserAccount, QlmUserAccount ua) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eUserAccount = eUserAccount;
            this.ua = ua;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserAccountResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserAccountResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateUserAccountResponse() {
        }
        
        public UpdateUserAccountResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePreviousEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public bool includeInMailList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
        public bool privacyConsent;
        
        public UpdateUserEx2Request() {
        }
        
        public UpdateUserEx2Request(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePreviousEmail = ePreviousEmail;
            this.customerName = customerName;
            this.customerEmail = customerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
            this.affiliateID = affiliateID;
            this.privacyConsent = privacyConsent;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpdateUserEx2Response() {
        }
        
        public UpdateUserEx2Response(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx3", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserEx3Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePreviousEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public bool includeInMailList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public string affiliateID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=17)]
        public bool privacyConsent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=18)]
        public int organizationID;
        
        public UpdateUserEx3Request() {
        }
        
        public UpdateUserEx3Request(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent, int organizationID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePreviousEmail = ePreviousEmail;
            this.customerName = customerName;
            this.customerEmail = customerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
            this.affiliateID = affiliateID;
            this.privacyConsent = privacyConsent;
            this.organizationID = organizationID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx3Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserEx3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpdateUserEx3Response() {
        }
        
        public UpdateUserEx3Response(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx4", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserEx4Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePreviousEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public QlmCustomerInfo customerInfo;
        
        public UpdateUserEx4Request() {
        }
        
        public UpdateUserEx4Request(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, QlmCustomerInfo customerInfo) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePreviousEmail = ePreviousEmail;
            this.customerInfo = customerInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx4Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserEx4Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpdateUserEx4Response() {
        }
        
        public UpdateUserEx4Response(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePreviousEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public bool includeInMailList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=16)]
        public string affiliateID;
        
        public UpdateUserExRequest() {
        }
        
        public UpdateUserExRequest(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePreviousEmail = ePreviousEmail;
            this.customerName = customerName;
            this.customerEmail = customerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
            this.affiliateID = affiliateID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpdateUserExResponse() {
        }
        
        public UpdateUserExResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUser", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePreviousEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string customerName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string customerEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string customerPhone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string customerFax;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string customerMobile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public string customerCompany;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string customerAddress1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=8)]
        public string customerAddress2;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=9)]
        public string customerCity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=10)]
        public string customerState;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=11)]
        public string customerZip;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=12)]
        public string customerCountry;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=13)]
        public string customerIP;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=14)]
        public string customerNotes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=15)]
        public bool includeInMailList;
        
        public UpdateUserRequest() {
        }
        
        public UpdateUserRequest(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePreviousEmail = ePreviousEmail;
            this.customerName = customerName;
            this.customerEmail = customerEmail;
            this.customerPhone = customerPhone;
            this.customerFax = customerFax;
            this.customerMobile = customerMobile;
            this.customerCompany = customerCompany;
            this.customerAddress1 = customerAddress1;
            this.customerAddress2 = customerAddress2;
            this.customerCity = customerCity;
            this.customerState = customerState;
            this.customerZip = customerZip;
            this.customerCountry = customerCountry;
            this.customerIP = customerIP;
            this.customerNotes = customerNotes;
            this.includeInMailList = includeInMailList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateUserResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string response;
        
        public UpdateUserResponse() {
        }
        
        public UpdateUserResponse(string response) {
            this.response = response;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadAffiliates", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadAffiliatesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eAffiliatesXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime updatedUtcDate;
        
        public UploadAffiliatesRequest() {
        }
        
        public UploadAffiliatesRequest(QlmSoapHeader QlmSoapHeader, string eAffiliatesXml, System.DateTime updatedUtcDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eAffiliatesXml = eAffiliatesXml;
            this.updatedUtcDate = updatedUtcDate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadAffiliatesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadAffiliatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadAffiliatesResponse() {
        }
        
        public UploadAffiliatesResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadECommerceProviders", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadECommerceProvidersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eProvidersXml;
        
        public UploadECommerceProvidersRequest() {
        }
        
        public UploadECommerceProvidersRequest(QlmSoapHeader QlmSoapHeader, string eProvidersXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eProvidersXml = eProvidersXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadECommerceProvidersResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadECommerceProvidersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadECommerceProvidersResponse() {
        }
        
        public UploadECommerceProvidersResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadOrganizations", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadOrganizationsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eOrganizationsXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime updatedUtcDate;
        
        public UploadOrganizationsRequest() {
        }
        
        public UploadOrganizationsRequest(QlmSoapHeader QlmSoapHeader, string eOrganizationsXml, System.DateTime updatedUtcDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eOrganizationsXml = eOrganizationsXml;
            this.updatedUtcDate = updatedUtcDate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadOrganizationsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadOrganizationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadOrganizationsResponse() {
        }
        
        public UploadOrganizationsResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadQueriesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadQueriesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadQueriesResponse() {
        }
        
        public UploadQueriesResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadServerPropertiesEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadServerPropertiesExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePropertiesXml;
        
        public UploadServerPropertiesExRequest() {
        }
        
        public UploadServerPropertiesExRequest(QlmSoapHeader QlmSoapHeader, string ePropertiesXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePropertiesXml = ePropertiesXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadServerPropertiesExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadServerPropertiesExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadServerPropertiesExResponse() {
        }
        
        public UploadServerPropertiesExResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadServerProperties", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadServerPropertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string ePropertiesXml;
        
        public UploadServerPropertiesRequest() {
        }
        
        public UploadServerPropertiesRequest(QlmSoapHeader QlmSoapHeader, string ePropertiesXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.ePropertiesXml = ePropertiesXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadServerPropertiesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadServerPropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadServerPropertiesResponse() {
        }
        
        public UploadServerPropertiesResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadUserAccounts", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadUserAccountsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eUserAccountsXml;
        
        public UploadUserAccountsRequest() {
        }
        
        public UploadUserAccountsRequest(QlmSoapHeader QlmSoapHeader, string eUserAccountsXml) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eUserAccountsXml = eUserAccountsXml;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadUserAccountsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadUserAccountsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadUserAccountsResponse() {
        }
        
        public UploadUserAccountsResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadVendors", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadVendorsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eVendorsXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public System.DateTime updatedUtcDate;
        
        public UploadVendorsRequest() {
        }
        
        public UploadVendorsRequest(QlmSoapHeader QlmSoapHeader, string eVendorsXml, System.DateTime updatedUtcDate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eVendorsXml = eVendorsXml;
            this.updatedUtcDate = updatedUtcDate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadVendorsResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UploadVendorsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UploadVendorsResponse() {
        }
        
        public UploadVendorsResponse(string result) {
            this.result = result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateLicenseHttp", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateLicenseHttpRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        public ValidateLicenseHttpRequest() {
        }
        
        public ValidateLicenseHttpRequest(QlmSoapHeader QlmSoapHeader) {
            this.QlmSoapHeader = QlmSoapHeader;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateLicenseHttpResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class ValidateLicenseHttpResponse {
        
        public ValidateLicenseHttpResponse() {
        }
    }
}
