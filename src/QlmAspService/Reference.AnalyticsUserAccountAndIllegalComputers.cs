namespace QlmAspService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public class AnalyticsInfo {
        
        private string warningMessageField;
        
        private string errorMessageField;
        
        private string infoMessageField;
        
        private string activationKeyField;
        
        private string computerKeyField;
        
        private System.DateTime expiryDateField;
        
        private System.DateTime installDateField;
        
        private System.DateTime uninstallDateField;
        
        private System.DateTime lastAccessedDateField;
        
        private string swVersionField;
        
        private string osVersionField;
        
        private string computerNameField;
        
        private string computerIDField;
        
        private bool trialField;
        
        private string productNameField;
        
        private int majorVersionField;
        
        private int minorVersionField;
        
        private string customData1Field;
        
        private string customData2Field;
        
        private string customData3Field;
        
        private string installIDField;
        
        private int idleDaysField;
        
        private int daysInstalledField;
        
        private int daysUsedField;
        
        private LicenseInfo licenseInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string WarningMessage {
            get {
                return this.warningMessageField;
            }
            set {
                this.warningMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string InfoMessage {
            get {
                return this.infoMessageField;
            }
            set {
                this.infoMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ActivationKey {
            get {
                return this.activationKeyField;
            }
            set {
                this.activationKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ComputerKey {
            get {
                return this.computerKeyField;
            }
            set {
                this.computerKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime InstallDate {
            get {
                return this.installDateField;
            }
            set {
                this.installDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime UninstallDate {
            get {
                return this.uninstallDateField;
            }
            set {
                this.uninstallDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime LastAccessedDate {
            get {
                return this.lastAccessedDateField;
            }
            set {
                this.lastAccessedDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string SwVersion {
            get {
                return this.swVersionField;
            }
            set {
                this.swVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string OsVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string ComputerName {
            get {
                return this.computerNameField;
            }
            set {
                this.computerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string ComputerID {
            get {
                return this.computerIDField;
            }
            set {
                this.computerIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool Trial {
            get {
                return this.trialField;
            }
            set {
                this.trialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string CustomData1 {
            get {
                return this.customData1Field;
            }
            set {
                this.customData1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string CustomData2 {
            get {
                return this.customData2Field;
            }
            set {
                this.customData2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string CustomData3 {
            get {
                return this.customData3Field;
            }
            set {
                this.customData3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string InstallID {
            get {
                return this.installIDField;
            }
            set {
                this.installIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int IdleDays {
            get {
                return this.idleDaysField;
            }
            set {
                this.idleDaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public int DaysInstalled {
            get {
                return this.daysInstalledField;
            }
            set {
                this.daysInstalledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public int DaysUsed {
            get {
                return this.daysUsedField;
            }
            set {
                this.daysUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public LicenseInfo LicenseInfo {
            get {
                return this.licenseInfoField;
            }
            set {
                this.licenseInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
    public class QlmUserAccount {
        
        private string userNameField;
        
        private string passwordField;
        
        private string previousUserNameField;
        
        private string previousPasswordField;
        
        private string emailField;
        
        private string mobileField;
        
        private string securityQuestionField;
        
        private string securityAnswerField;
        
        private string vendorIDField;
        
        private string affiliateIDField;
        
        private bool accountDeletedField;
        
        private EUserType userTypeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PreviousUserName {
            get {
                return this.previousUserNameField;
            }
            set {
                this.previousUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PreviousPassword {
            get {
                return this.previousPasswordField;
            }
            set {
                this.previousPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SecurityQuestion {
            get {
                return this.securityQuestionField;
            }
            set {
                this.securityQuestionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SecurityAnswer {
            get {
                return this.securityAnswerField;
            }
            set {
                this.securityAnswerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VendorID {
            get {
                return this.vendorIDField;
            }
            set {
                this.vendorIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AffiliateID {
            get {
                return this.affiliateIDField;
            }
            set {
                this.affiliateIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AccountDeleted {
            get {
                return this.accountDeletedField;
            }
            set {
                this.accountDeletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EUserType UserType {
            get {
                return this.userTypeField;
            }
            set {
                this.userTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="Ping", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class PingRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        public PingRequest() {
        }
        
        public PingRequest(QlmSoapHeader QlmSoapHeader) {
            this.QlmSoapHeader = QlmSoapHeader;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="PingResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class PingResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public PingResponse() {
        }
        
        public PingResponse(string results) {
            this.results = results;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputer", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerKey;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
        public string computerID;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
        public string computerName;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string qlmVersion;
        
        public IsIllegalComputerRequest() {
        }
        
        public IsIllegalComputerRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID, string computerName, string qlmVersion) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerKey = computerKey;
            this.computerID = computerID;
            this.computerName = computerName;
            this.qlmVersion = qlmVersion;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public IsIllegalComputerResponse() {
        }
        
        public IsIllegalComputerResponse(string results) {
            this.results = results;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerExRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerKey;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
        public string computerID;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
        public string computerName;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string qlmVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public bool autoActivate;
        
        public IsIllegalComputerExRequest() {
        }
        
        public IsIllegalComputerExRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerKey = computerKey;
            this.computerID = computerID;
            this.computerName = computerName;
            this.qlmVersion = qlmVersion;
            this.autoActivate = autoActivate;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerExResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public IsIllegalComputerExResponse() {
        }
        
        public IsIllegalComputerExResponse(string results) {
            this.results = results;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerEx2Request {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerKey;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
        public string computerID;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
        public string computerName;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string qlmVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public bool autoActivate;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public int computerType;
        
        public IsIllegalComputerEx2Request() {
        }
        
        public IsIllegalComputerEx2Request(QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, int computerType) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerKey = computerKey;
            this.computerID = computerID;
            this.computerName = computerName;
            this.qlmVersion = qlmVersion;
            this.autoActivate = autoActivate;
            this.computerType = computerType;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerEx2Response {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public IsIllegalComputerEx2Response() {
        }
        
        public IsIllegalComputerEx2Response(string results) {
            this.results = results;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerEx3", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerEx3Request {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string computerKey;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 2)]
        public string computerID;

        [MessageBodyMemberAttribute(Namespace = "http://www.licensing-vendor.example/qlmweb", Order = 3)]
        public string computerName;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string qlmVersion;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public bool autoActivate;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public int computerType;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=7)]
        public string applicationVersion;
        
        public IsIllegalComputerEx3Request() {
        }
        
        public IsIllegalComputerEx3Request(QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, int computerType, string applicationVersion) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.computerKey = computerKey;
            this.computerID = computerID;
            this.computerName = computerName;
            this.qlmVersion = qlmVersion;
            this.autoActivate = autoActivate;
            this.computerType = computerType;
            this.applicationVersion = applicationVersion;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="IsIllegalComputerEx3Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class IsIllegalComputerEx3Response {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public IsIllegalComputerEx3Response() {
        }
        
        public IsIllegalComputerEx3Response(string results) {
            this.results = results;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="UsesAdminEncryption", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UsesAdminEncryptionRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eMethodName;
        
        public UsesAdminEncryptionRequest() {
        }
        
        public UsesAdminEncryptionRequest(QlmSoapHeader QlmSoapHeader, string eMethodName) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eMethodName = eMethodName;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="UsesAdminEncryptionResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class UsesAdminEncryptionResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string results;
        
        public UsesAdminEncryptionResponse() {
        }
        
        public UsesAdminEncryptionResponse(string results) {
            this.results = results;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetFloatingLicenseLocation", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetFloatingLicenseLocationRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        public GetFloatingLicenseLocationRequest() {
        }
        
        public GetFloatingLicenseLocationRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="GetFloatingLicenseLocationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class GetFloatingLicenseLocationResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetFloatingLicenseLocationResponse() {
        }
        
        public GetFloatingLicenseLocationResponse(string result) {
            this.result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="SetFloatingLicenseLocation", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class SetFloatingLicenseLocationRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKey;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string location;
        
        public SetFloatingLicenseLocationRequest() {
        }
        
        public SetFloatingLicenseLocationRequest(QlmSoapHeader QlmSoapHeader, string eActivationKey, string location) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKey = eActivationKey;
            this.location = location;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="SetFloatingLicenseLocationResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class SetFloatingLicenseLocationResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public SetFloatingLicenseLocationResponse() {
        }
        
        public SetFloatingLicenseLocationResponse(string result) {
            this.result = result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContractAttribute(WrapperName="ArchiveLicenses", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public class ArchiveLicensesRequest {
        
        [MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmSoapHeader QlmSoapHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eActivationKeys;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public bool revoked;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public bool expiredTrials;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int expiredDays;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public System.DateTime from;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public System.DateTime to;
        
        [MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=6)]
        public bool simulate;
        
        public ArchiveLicensesRequest() {
        }
        
        public ArchiveLicensesRequest(QlmSoapHeader QlmSoapHeader, string eActivationKeys, bool revoked, bool expiredTrials, int expiredDays, System.DateTime from, System.DateTime to, bool simulate) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eActivationKeys = eActivationKeys;
            this.revoked = revoked;
            this.expiredTrials = expiredTrials;
            this.expiredDays = expiredDays;
            this.from = from;
            this.to = to;
            this.simulate = simulate;
        }
    }
}
