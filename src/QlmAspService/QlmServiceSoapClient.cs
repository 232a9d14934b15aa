using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.ServiceModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using QlmLicenseLib;


namespace QlmAspService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmServiceSoap>, QlmServiceSoap {
      
        public QlmServiceSoapClient(EndpointConfiguration endpointConfiguration) : 
                base(QlmServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), QlmServiceSoapClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public QlmServiceSoapClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(QlmServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public QlmServiceSoapClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(QlmServiceSoapClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public QlmServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Threading.Tasks.Task<string> MobileAppLogoutAsync(string eUserName, string deviceId, string sessionToken) {
            return base.Channel.MobileAppLogoutAsync(eUserName, deviceId, sessionToken);
        }
        
        public System.Threading.Tasks.Task<string> MobileAppResetSessionsAsync(string eUserName) {
            return base.Channel.MobileAppResetSessionsAsync(eUserName);
        }

        public System.Threading.Tasks.Task PingHttpAsync() {
            return base.Channel.PingHttpAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PingResponse> QlmAspService.QlmServiceSoap.PingAsync(PingRequest request) {
            return base.Channel.PingAsync(request);
        }
        
        public System.Threading.Tasks.Task<PingResponse> PingAsync(QlmSoapHeader QlmSoapHeader) {
            PingRequest inValue = new PingRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmAspService.QlmServiceSoap)(this)).PingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsIllegalComputerResponse> QlmAspService.QlmServiceSoap.IsIllegalComputerAsync(IsIllegalComputerRequest request) {
            return base.Channel.IsIllegalComputerAsync(request);
        }
        
        public System.Threading.Tasks.Task<IsIllegalComputerResponse> IsIllegalComputerAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string computerKey, 
                    string computerID, 
                    string computerName, 
                    string qlmVersion) {
            IsIllegalComputerRequest inValue = new IsIllegalComputerRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerKey = computerKey;
            inValue.computerID = computerID;
            inValue.computerName = computerName;
            inValue.qlmVersion = qlmVersion;
            return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsIllegalComputerExResponse> QlmAspService.QlmServiceSoap.IsIllegalComputerExAsync(IsIllegalComputerExRequest request) {
            return base.Channel.IsIllegalComputerExAsync(request);
        }
        
        public System.Threading.Tasks.Task<IsIllegalComputerExResponse> IsIllegalComputerExAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string computerKey, 
                    string computerID, 
                    string computerName, 
                    string qlmVersion, 
                    bool autoActivate) {
            IsIllegalComputerExRequest inValue = new IsIllegalComputerExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerKey = computerKey;
            inValue.computerID = computerID;
            inValue.computerName = computerName;
            inValue.qlmVersion = qlmVersion;
            inValue.autoActivate = autoActivate;
            return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsIllegalComputerEx2Response> QlmAspService.QlmServiceSoap.IsIllegalComputerEx2Async(IsIllegalComputerEx2Request request) {
            return base.Channel.IsIllegalComputerEx2Async(request);
        }
        
        public System.Threading.Tasks.Task<IsIllegalComputerEx2Response> IsIllegalComputerEx2Async(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string computerKey, 
                    string computerID, 
                    string computerName, 
                    string qlmVersion, 
                    bool autoActivate, 
                    int computerType) {
            IsIllegalComputerEx2Request inValue = new IsIllegalComputerEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerKey = computerKey;
            inValue.computerID = computerID;
            inValue.computerName = computerName;
            inValue.qlmVersion = qlmVersion;
            inValue.autoActivate = autoActivate;
            inValue.computerType = computerType;
            return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerEx2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsIllegalComputerEx3Response> QlmAspService.QlmServiceSoap.IsIllegalComputerEx3Async(IsIllegalComputerEx3Request request) {
            return base.Channel.IsIllegalComputerEx3Async(request);
        }
        
        public System.Threading.Tasks.Task<IsIllegalComputerEx3Response> IsIllegalComputerEx3Async(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string computerKey, 
                    string computerID, 
                    string computerName, 
                    string qlmVersion, 
                    bool autoActivate, 
                    int computerType, 
                    string applicationVersion) {
            IsIllegalComputerEx3Request inValue = new IsIllegalComputerEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerKey = computerKey;
            inValue.computerID = computerID;
            inValue.computerName = computerName;
            inValue.qlmVersion = qlmVersion;
            inValue.autoActivate = autoActivate;
            inValue.computerType = computerType;
            inValue.applicationVersion = applicationVersion;
            return ((QlmAspService.QlmServiceSoap)(this)).IsIllegalComputerEx3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UsesAdminEncryptionResponse> QlmAspService.QlmServiceSoap.UsesAdminEncryptionAsync(UsesAdminEncryptionRequest request) {
            return base.Channel.UsesAdminEncryptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<UsesAdminEncryptionResponse> UsesAdminEncryptionAsync(QlmSoapHeader QlmSoapHeader, string eMethodName) {
            UsesAdminEncryptionRequest inValue = new UsesAdminEncryptionRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eMethodName = eMethodName;
            return ((QlmAspService.QlmServiceSoap)(this)).UsesAdminEncryptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetFloatingLicenseLocationResponse> QlmAspService.QlmServiceSoap.GetFloatingLicenseLocationAsync(GetFloatingLicenseLocationRequest request) {
            return base.Channel.GetFloatingLicenseLocationAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetFloatingLicenseLocationResponse> GetFloatingLicenseLocationAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            GetFloatingLicenseLocationRequest inValue = new GetFloatingLicenseLocationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            return ((QlmAspService.QlmServiceSoap)(this)).GetFloatingLicenseLocationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetFloatingLicenseLocationResponse> QlmAspService.QlmServiceSoap.SetFloatingLicenseLocationAsync(SetFloatingLicenseLocationRequest request) {
            return base.Channel.SetFloatingLicenseLocationAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetFloatingLicenseLocationResponse> SetFloatingLicenseLocationAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string location) {
            SetFloatingLicenseLocationRequest inValue = new SetFloatingLicenseLocationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.location = location;
            return ((QlmAspService.QlmServiceSoap)(this)).SetFloatingLicenseLocationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ArchiveLicensesResponse> QlmAspService.QlmServiceSoap.ArchiveLicensesAsync(ArchiveLicensesRequest request) {
            return base.Channel.ArchiveLicensesAsync(request);
        }
        
        public System.Threading.Tasks.Task<ArchiveLicensesResponse> ArchiveLicensesAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKeys, 
                    bool revoked, 
                    bool expiredTrials, 
                    int expiredDays, 
                    System.DateTime from, 
                    System.DateTime to, 
                    bool simulate) {
            ArchiveLicensesRequest inValue = new ArchiveLicensesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKeys = eActivationKeys;
            inValue.revoked = revoked;
            inValue.expiredTrials = expiredTrials;
            inValue.expiredDays = expiredDays;
            inValue.from = from;
            inValue.to = to;
            inValue.simulate = simulate;
            return ((QlmAspService.QlmServiceSoap)(this)).ArchiveLicensesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UnacrhiveLicensesResponse> QlmAspService.QlmServiceSoap.UnacrhiveLicensesAsync(UnacrhiveLicensesRequest request) {
            return base.Channel.UnacrhiveLicensesAsync(request);
        }
        
        public System.Threading.Tasks.Task<UnacrhiveLicensesResponse> UnacrhiveLicensesAsync(QlmSoapHeader QlmSoapHeader, string eActivationKeys) {
            UnacrhiveLicensesRequest inValue = new UnacrhiveLicensesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKeys = eActivationKeys;
            return ((QlmAspService.QlmServiceSoap)(this)).UnacrhiveLicensesAsync(inValue);
        }

        public System.Threading.Tasks.Task<DownloadComputerPropertiesResponse> DownloadComputerPropertiesAsync(DownloadComputerPropertiesRequest request) {
            return base.Channel.DownloadComputerPropertiesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadComputerPropertiesResponse> QlmAspService.QlmServiceSoap.UploadComputerPropertiesAsync(UploadComputerPropertiesRequest request) {
            return base.Channel.UploadComputerPropertiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadComputerPropertiesResponse> UploadComputerPropertiesAsync(QlmSoapHeader QlmSoapHeader, string ePropertiesXml) {
            UploadComputerPropertiesRequest inValue = new UploadComputerPropertiesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePropertiesXml = ePropertiesXml;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadComputerPropertiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNonInstalledOrdersCountResponse> QlmAspService.QlmServiceSoap.GetNonInstalledOrdersCountAsync(GetNonInstalledOrdersCountRequest request) {
            return base.Channel.GetNonInstalledOrdersCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetNonInstalledOrdersCountResponse> GetNonInstalledOrdersCountAsync(
                    QlmSoapHeader QlmSoapHeader,
                    ELicenseModel licenseModel, 
                    System.DateTime minDate, 
                    System.DateTime maxDate) {
            GetNonInstalledOrdersCountRequest inValue = new GetNonInstalledOrdersCountRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.licenseModel = licenseModel;
            inValue.minDate = minDate;
            inValue.maxDate = maxDate;
            return ((QlmAspService.QlmServiceSoap)(this)).GetNonInstalledOrdersCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetNonInstalledOrdersCountExResponse> QlmAspService.QlmServiceSoap.GetNonInstalledOrdersCountExAsync(GetNonInstalledOrdersCountExRequest request) {
            return base.Channel.GetNonInstalledOrdersCountExAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetNonInstalledOrdersCountExResponse> GetNonInstalledOrdersCountExAsync(QlmSoapHeader QlmSoapHeader, string eFilter) {
            GetNonInstalledOrdersCountExRequest inValue = new GetNonInstalledOrdersCountExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmAspService.QlmServiceSoap)(this)).GetNonInstalledOrdersCountExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CheckOutForOfflineUsageResponse> QlmAspService.QlmServiceSoap.CheckOutForOfflineUsageAsync(CheckOutForOfflineUsageRequest request) {
            return base.Channel.CheckOutForOfflineUsageAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckOutForOfflineUsageResponse> CheckOutForOfflineUsageAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string computerID, 
                    System.DateTime offlineExpiryDate) {
            CheckOutForOfflineUsageRequest inValue = new CheckOutForOfflineUsageRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerID = computerID;
            inValue.offlineExpiryDate = offlineExpiryDate;
            return ((QlmAspService.QlmServiceSoap)(this)).CheckOutForOfflineUsageAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LogToAuditTrailResponse> QlmAspService.QlmServiceSoap.LogToAuditTrailAsync(LogToAuditTrailRequest request) {
            return base.Channel.LogToAuditTrailAsync(request);
        }
        
        public System.Threading.Tasks.Task<LogToAuditTrailResponse> LogToAuditTrailAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eEventCategory, 
                    string eventDescription, 
                    string eventOwner, 
                    int eventID) {
            LogToAuditTrailRequest inValue = new LogToAuditTrailRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEventCategory = eEventCategory;
            inValue.eventDescription = eventDescription;
            inValue.eventOwner = eventOwner;
            inValue.eventID = eventID;
            return ((QlmAspService.QlmServiceSoap)(this)).LogToAuditTrailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddLicenseSettingsTemplateResponse> QlmAspService.QlmServiceSoap.AddLicenseSettingsTemplateAsync(AddLicenseSettingsTemplateRequest request) {
            return base.Channel.AddLicenseSettingsTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddLicenseSettingsTemplateResponse> AddLicenseSettingsTemplateAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eTemplateName, 
                    string templateCategory, 
                    string licenseInfoXml) {
            AddLicenseSettingsTemplateRequest inValue = new AddLicenseSettingsTemplateRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eTemplateName = eTemplateName;
            inValue.templateCategory = templateCategory;
            inValue.licenseInfoXml = licenseInfoXml;
            return ((QlmAspService.QlmServiceSoap)(this)).AddLicenseSettingsTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteLicenseSettingsTemplateResponse> QlmAspService.QlmServiceSoap.DeleteLicenseSettingsTemplateAsync(DeleteLicenseSettingsTemplateRequest request) {
            return base.Channel.DeleteLicenseSettingsTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<DeleteLicenseSettingsTemplateResponse> DeleteLicenseSettingsTemplateAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eTemplateName, 
                    int templateID) {
            DeleteLicenseSettingsTemplateRequest inValue = new DeleteLicenseSettingsTemplateRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eTemplateName = eTemplateName;
            inValue.templateID = templateID;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseSettingsTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateLicenseSettingsTemplateResponse> QlmAspService.QlmServiceSoap.UpdateLicenseSettingsTemplateAsync(UpdateLicenseSettingsTemplateRequest request) {
            return base.Channel.UpdateLicenseSettingsTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateLicenseSettingsTemplateResponse> UpdateLicenseSettingsTemplateAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eTemplateName, 
                    int templateID, 
                    string templateCategory, 
                    string licenseInfoXml) {
            UpdateLicenseSettingsTemplateRequest inValue = new UpdateLicenseSettingsTemplateRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eTemplateName = eTemplateName;
            inValue.templateID = templateID;
            inValue.templateCategory = templateCategory;
            inValue.licenseInfoXml = licenseInfoXml;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateLicenseSettingsTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsOperationEnabledResponse> QlmAspService.QlmServiceSoap.IsOperationEnabledAsync(IsOperationEnabledRequest request) {
            return base.Channel.IsOperationEnabledAsync(request);
        }
        
        public System.Threading.Tasks.Task<IsOperationEnabledResponse> IsOperationEnabledAsync(QlmSoapHeader QlmSoapHeader, string eFeature) {
            IsOperationEnabledRequest inValue = new IsOperationEnabledRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFeature = eFeature;
            return ((QlmAspService.QlmServiceSoap)(this)).IsOperationEnabledAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateLicenseInfoResponse> QlmAspService.QlmServiceSoap.UpdateLicenseInfoAsync(UpdateLicenseInfoRequest request) {
            return base.Channel.UpdateLicenseInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateLicenseInfoResponse> UpdateLicenseInfoAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string xmlData, 
                    string tableName, 
                    string filter) {
            UpdateLicenseInfoRequest inValue = new UpdateLicenseInfoRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.xmlData = xmlData;
            inValue.tableName = tableName;
            inValue.filter = filter;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateLicenseInfoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateLicenseInfoExResponse> QlmAspService.QlmServiceSoap.UpdateLicenseInfoExAsync(UpdateLicenseInfoExRequest request) {
            return base.Channel.UpdateLicenseInfoExAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateLicenseInfoExResponse> UpdateLicenseInfoExAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    string xmlData, 
                    string tableName, 
                    string filter, 
                    string qlmVersion) {
            UpdateLicenseInfoExRequest inValue = new UpdateLicenseInfoExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.xmlData = xmlData;
            inValue.tableName = tableName;
            inValue.filter = filter;
            inValue.qlmVersion = qlmVersion;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateLicenseInfoExAsync(inValue);
        }

        public System.Threading.Tasks.Task<UpdateLicenseInfoEx2Response> UpdateLicenseInfoEx2Async(UpdateLicenseInfoEx2Request request) {
            return base.Channel.UpdateLicenseInfoEx2Async(request);
        }
        
        public System.Threading.Tasks.Task<GetMaintenancePlanRenewalDateResponse> GetMaintenancePlanRenewalDateAsync(GetMaintenancePlanRenewalDateRequest request) {
            return base.Channel.GetMaintenancePlanRenewalDateAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetMaintenancePlanRenewalDateByComputerKeyResponse> GetMaintenancePlanRenewalDateByComputerKeyAsync(GetMaintenancePlanRenewalDateByComputerKeyRequest request) {
            return base.Channel.GetMaintenancePlanRenewalDateByComputerKeyAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetMaintenancePlanRenewalDateResponse> QlmAspService.QlmServiceSoap.SetMaintenancePlanRenewalDateAsync(SetMaintenancePlanRenewalDateRequest request) {
            return base.Channel.SetMaintenancePlanRenewalDateAsync(request);
        }
        
        public System.Threading.Tasks.Task<SetMaintenancePlanRenewalDateResponse> SetMaintenancePlanRenewalDateAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eActivationKey, 
                    System.DateTime maintenanceRenewalDate) {
            SetMaintenancePlanRenewalDateRequest inValue = new SetMaintenancePlanRenewalDateRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.maintenanceRenewalDate = maintenanceRenewalDate;
            return ((QlmAspService.QlmServiceSoap)(this)).SetMaintenancePlanRenewalDateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelMaintenancePlanResponse> QlmAspService.QlmServiceSoap.CancelMaintenancePlanAsync(CancelMaintenancePlanRequest request) {
            return base.Channel.CancelMaintenancePlanAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelMaintenancePlanResponse> CancelMaintenancePlanAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            CancelMaintenancePlanRequest inValue = new CancelMaintenancePlanRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            return ((QlmAspService.QlmServiceSoap)(this)).CancelMaintenancePlanAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelMaintenancePlanByFilterResponse> QlmAspService.QlmServiceSoap.CancelMaintenancePlanByFilterAsync(CancelMaintenancePlanByFilterRequest request) {
            return base.Channel.CancelMaintenancePlanByFilterAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelMaintenancePlanByFilterResponse> CancelMaintenancePlanByFilterAsync(QlmSoapHeader QlmSoapHeader, string eFilter) {
            CancelMaintenancePlanByFilterRequest inValue = new CancelMaintenancePlanByFilterRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmAspService.QlmServiceSoap)(this)).CancelMaintenancePlanByFilterAsync(inValue);
        }
        
        public System.Threading.Tasks.Task<GetSubscriptionExpiryDateResponse> GetSubscriptionExpiryDateAsync(GetSubscriptionExpiryDateRequest request) {
            return base.Channel.GetSubscriptionExpiryDateAsync(request);
        }
        
        public System.Threading.Tasks.Task<DownloadProductsResponse> DownloadProductsAsync(DownloadProductsRequest request) {
            return base.Channel.DownloadProductsAsync(request);
        }
        
        public System.Threading.Tasks.Task<DownloadAffiliatesResponse> DownloadAffiliatesAsync(DownloadAffiliatesRequest request) {
            return base.Channel.DownloadAffiliatesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUserGroupResponse> GetUserGroupAsync(GetUserGroupRequest request) {
            return base.Channel.GetUserGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<DownloadOrganizationsResponse> DownloadOrganizationsAsync(DownloadOrganizationsRequest request) {
            return base.Channel.DownloadOrganizationsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrganizationsResponse> GetOrganizationsAsync(GetOrganizationsRequest request) {
            return base.Channel.GetOrganizationsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateCustomersOrganizationByDomainResponse> QlmAspService.QlmServiceSoap.UpdateCustomersOrganizationByDomainAsync(UpdateCustomersOrganizationByDomainRequest request) {
            return base.Channel.UpdateCustomersOrganizationByDomainAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateCustomersOrganizationByDomainResponse> UpdateCustomersOrganizationByDomainAsync(QlmSoapHeader QlmSoapHeader, string eOrganization) {
            UpdateCustomersOrganizationByDomainRequest inValue = new UpdateCustomersOrganizationByDomainRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eOrganization = eOrganization;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateCustomersOrganizationByDomainAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateCustomerOrganizationResponse> QlmAspService.QlmServiceSoap.UpdateCustomerOrganizationAsync(UpdateCustomerOrganizationRequest request) {
            return base.Channel.UpdateCustomerOrganizationAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateCustomerOrganizationResponse> UpdateCustomerOrganizationAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eOrganization, 
                    string customerEmail) {
            UpdateCustomerOrganizationRequest inValue = new UpdateCustomerOrganizationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eOrganization = eOrganization;
            inValue.customerEmail = customerEmail;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateCustomerOrganizationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateOrganizationContactsResponse> QlmAspService.QlmServiceSoap.UpdateOrganizationContactsAsync(UpdateOrganizationContactsRequest request) {
            return base.Channel.UpdateOrganizationContactsAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateOrganizationContactsResponse> UpdateOrganizationContactsAsync(
                    QlmSoapHeader QlmSoapHeader,
                    string eOrganization, 
                    int primaryContactID, 
                    int secondaryContactID) {
            UpdateOrganizationContactsRequest inValue = new UpdateOrganizationContactsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eOrganization = eOrganization;
            inValue.primaryContactID = primaryContactID;
            inValue.secondaryContactID = secondaryContactID;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateOrganizationContactsAsync(inValue);
        }
        
        public System.Threading.Tasks.Task<DownloadUserAccountsResponse> DownloadUserAccountsAsync(DownloadUserAccountsRequest request) {
            return base.Channel.DownloadUserAccountsAsync(request);
        }
        
        public System.Threading.Tasks.Task<DownloadQueriesResponse> DownloadQueriesAsync(DownloadQueriesRequest request) {
            return base.Channel.DownloadQueriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<DownloadQueriesExResponse> DownloadQueriesExAsync(DownloadQueriesExRequest request) {
            return base.Channel.DownloadQueriesExAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVendorIDResponse> QlmAspService.QlmServiceSoap.GetVendorIDAsync(GetVendorIDRequest request) {
            return base.Channel.GetVendorIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVendorIDResponse> GetVendorIDAsync(QlmSoapHeader QlmSoapHeader, string user) {
            GetVendorIDRequest inValue = new GetVendorIDRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.user = user;
            return ((QlmAspService.QlmServiceSoap)(this)).GetVendorIDAsync(inValue);
        }
        
        public System.Threading.Tasks.Task<GetServerPropertyResponse> GetServerPropertyAsync(GetServerPropertyRequest request) {
            return base.Channel.GetServerPropertyAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetServerPropertyExResponse> GetServerPropertyExAsync(GetServerPropertyExRequest request) {
            return base.Channel.GetServerPropertyExAsync(request);
        }
        
        public System.Threading.Tasks.Task<DownloadVendorsResponse> DownloadVendorsAsync(DownloadVendorsRequest request) {
            return base.Channel.DownloadVendorsAsync(request);
        }
    
        public System.Threading.Tasks.Task<DownloadECommerceProvidersResponse> DownloadECommerceProvidersAsync(DownloadECommerceProvidersRequest request) {
            return base.Channel.DownloadECommerceProvidersAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateProductLatestVersionInformationResponse> QlmAspService.QlmServiceSoap.UpdateProductLatestVersionInformationAsync(UpdateProductLatestVersionInformationRequest request) {
            return base.Channel.UpdateProductLatestVersionInformationAsync(request);
        }
    }
}
