namespace QlmAspService
{
    using System;
    
    
    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
    {
        
        /// <summary>
        /// Public overloads like this one pack loose arguments into a request message. They then
        /// call the interface member, because a member implemented explicitly is reachable only
        /// through the interface type.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.SendMailResponse> SendMailAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eEmail, string emailTemplateName, string activationKey)
        {
            QlmAspService.SendMailRequest inValue = new QlmAspService.SendMailRequest();
            // The header is attached to the request as given. The client adds nothing to it and
            // does not check it for null.
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.emailTemplateName = emailTemplateName;
            inValue.activationKey = activationKey;
            return ((QlmAspService.QlmServiceSoap)(this)).SendMailAsync(inValue);
        }
        
        /// <summary>
        /// Methods that already take a request object go straight to the channel with no local
        /// checks. The caller builds the whole request, header included, and a null request is
        /// passed through as is.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetCompressedDataSetResponse> GetCompressedDataSetAsync(QlmAspService.GetCompressedDataSetRequest request)
        {
            return base.Channel.GetCompressedDataSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetCompressedDataSetExResponse> GetCompressedDataSetExAsync(QlmAspService.GetCompressedDataSetExRequest request)
        {
            return base.Channel.GetCompressedDataSetExAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetTableDataForBackupResponse> GetTableDataForBackupAsync(QlmAspService.GetTableDataForBackupRequest request)
        {
            return base.Channel.GetTableDataForBackupAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetDataSetFromFeaturesResponse> GetDataSetFromFeaturesAsync(QlmAspService.GetDataSetFromFeaturesRequest request)
        {
            return base.Channel.GetDataSetFromFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetDataSetResponse> GetDataSetAsync(QlmAspService.GetDataSetRequest request)
        {
            return base.Channel.GetDataSetAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetDataSetExResponse> GetDataSetExAsync(QlmAspService.GetDataSetExRequest request)
        {
            return base.Channel.GetDataSetExAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetDataSetEx2Response> GetDataSetEx2Async(QlmAspService.GetDataSetEx2Request request)
        {
            return base.Channel.GetDataSetEx2Async(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetProductByVendorProductIDResponse> GetProductByVendorProductIDAsync(QlmAspService.GetProductByVendorProductIDRequest request)
        {
            return base.Channel.GetProductByVendorProductIDAsync(request);
        }
        
        /// <summary>
        /// Explicit implementations are hidden from IntelliSense by the Advanced browsable state.
        /// Callers normally use the public overload below, which builds the request for them.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.GetProductInfoResponse> QlmAspService.QlmServiceSoap.GetProductInfoAsync(QlmAspService.GetProductInfoRequest request)
        {
            return base.Channel.GetProductInfoAsync(request);
        }
        
        /// <summary>
        /// The product name, ID and version numbers are sent exactly as given. The client does no
        /// range or consistency check on major and minor.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetProductInfoResponse> GetProductInfoAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eProductName, int productID, int major, int minor)
        {
            QlmAspService.GetProductInfoRequest inValue = new QlmAspService.GetProductInfoRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eProductName = eProductName;
            inValue.productID = productID;
            inValue.major = major;
            inValue.minor = minor;
            // Casting to the interface is the only way to reach the explicit member above from
            // inside this class. Dropping the cast leaves no overload that accepts the request
            // object.
            return ((QlmAspService.QlmServiceSoap)(this)).GetProductInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpdateDataSetResponse> QlmAspService.QlmServiceSoap.UpdateDataSetAsync(QlmAspService.UpdateDataSetRequest request)
        {
            return base.Channel.UpdateDataSetAsync(request);
        }
        
        /// <summary>
        /// The byte array is forwarded as supplied. This client neither compresses nor inspects it,
        /// so the caller must already have produced the form the service expects.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpdateDataSetResponse> UpdateDataSetAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, byte[] compressedDataSet)
        {
            QlmAspService.UpdateDataSetRequest inValue = new QlmAspService.UpdateDataSetRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eTable = eTable;
            inValue.compressedDataSet = compressedDataSet;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateDataSetAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpdateDataSetExResponse> QlmAspService.QlmServiceSoap.UpdateDataSetExAsync(QlmAspService.UpdateDataSetExRequest request)
        {
            return base.Channel.UpdateDataSetExAsync(request);
        }
        
        /// <summary>
        /// This has the same shape as UpdateDataSetAsync plus the append flag, which is copied into
        /// the request unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpdateDataSetExResponse> UpdateDataSetExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, byte[] compressedDataSet, bool append)
        {
            QlmAspService.UpdateDataSetExRequest inValue = new QlmAspService.UpdateDataSetExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eTable = eTable;
            inValue.compressedDataSet = compressedDataSet;
            inValue.append = append;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateDataSetExAsync(inValue);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetCustomersEmailsResponse> GetCustomersEmailsAsync(QlmAspService.GetCustomersEmailsRequest request)
        {
            return base.Channel.GetCustomersEmailsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.GetDashboardInfoResponse> QlmAspService.QlmServiceSoap.GetDashboardInfoAsync(QlmAspService.GetDashboardInfoRequest request)
        {
            return base.Channel.GetDashboardInfoAsync(request);
        }
        
        /// <summary>
        /// Both period arguments are sent as raw integers. The client attaches no unit and no
        /// bounds check, so zero or negative values reach the service unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetDashboardInfoResponse> GetDashboardInfoAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eCustomSearch, int recentOrdersPeriod, int upcomingRenewalsPeriod)
        {
            QlmAspService.GetDashboardInfoRequest inValue = new QlmAspService.GetDashboardInfoRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCustomSearch = eCustomSearch;
            inValue.recentOrdersPeriod = recentOrdersPeriod;
            inValue.upcomingRenewalsPeriod = upcomingRenewalsPeriod;
            return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.GetDashboardInfoExResponse> QlmAspService.QlmServiceSoap.GetDashboardInfoExAsync(QlmAspService.GetDashboardInfoExRequest request)
        {
            return base.Channel.GetDashboardInfoExAsync(request);
        }
        
        /// <summary>
        /// The Ex variant adds affiliateID to the same fields as GetDashboardInfoAsync. It is a
        /// separate service operation with its own request type, not an optional parameter.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetDashboardInfoExResponse> GetDashboardInfoExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eCustomSearch, int recentOrdersPeriod, int upcomingRenewalsPeriod, string affiliateID)
        {
            QlmAspService.GetDashboardInfoExRequest inValue = new QlmAspService.GetDashboardInfoExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCustomSearch = eCustomSearch;
            inValue.recentOrdersPeriod = recentOrdersPeriod;
            inValue.upcomingRenewalsPeriod = upcomingRenewalsPeriod;
            inValue.affiliateID = affiliateID;
            return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardInfoExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.GetDashboardLicenseInfoResponse> QlmAspService.QlmServiceSoap.GetDashboardLicenseInfoAsync(QlmAspService.GetDashboardLicenseInfoRequest request)
        {
            return base.Channel.GetDashboardLicenseInfoAsync(request);
        }
        
        /// <summary>
        /// The activation key, computer key and computer ID are three independent strings. Nothing
        /// here checks that they belong together.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetDashboardLicenseInfoResponse> GetDashboardLicenseInfoAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID)
        {
            QlmAspService.GetDashboardLicenseInfoRequest inValue = new QlmAspService.GetDashboardLicenseInfoRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerKey = computerKey;
            inValue.computerID = computerID;
            return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardLicenseInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.GetDashboardLicenseInfoExResponse> QlmAspService.QlmServiceSoap.GetDashboardLicenseInfoExAsync(QlmAspService.GetDashboardLicenseInfoExRequest request)
        {
            return base.Channel.GetDashboardLicenseInfoExAsync(request);
        }
        
        /// <summary>
        /// This matches GetDashboardLicenseInfoAsync plus affiliateID, and the two cannot be
        /// swapped for each other at the call site.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetDashboardLicenseInfoExResponse> GetDashboardLicenseInfoExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerKey, string computerID, string affiliateID)
        {
            QlmAspService.GetDashboardLicenseInfoExRequest inValue = new QlmAspService.GetDashboardLicenseInfoExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerKey = computerKey;
            inValue.computerID = computerID;
            inValue.affiliateID = affiliateID;
            return ((QlmAspService.QlmServiceSoap)(this)).GetDashboardLicenseInfoExAsync(inValue);
        }
        
        /// <summary>
        /// The schema calls take a prebuilt request and forward it untouched, so every field,
        /// including the header, is the caller's responsibility.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetLicenseInfoSchemaResponse> GetLicenseInfoSchemaAsync(QlmAspService.GetLicenseInfoSchemaRequest request)
        {
            return base.Channel.GetLicenseInfoSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetCustomersSchemaResponse> GetCustomersSchemaAsync(QlmAspService.GetCustomersSchemaRequest request)
        {
            return base.Channel.GetCustomersSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetActivationAttemptsSchemaResponse> GetActivationAttemptsSchemaAsync(QlmAspService.GetActivationAttemptsSchemaRequest request)
        {
            return base.Channel.GetActivationAttemptsSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetActivationLogSchemaResponse> GetActivationLogSchemaAsync(QlmAspService.GetActivationLogSchemaRequest request)
        {
            return base.Channel.GetActivationLogSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetAuditTrailSchemaResponse> GetAuditTrailSchemaAsync(QlmAspService.GetAuditTrailSchemaRequest request)
        {
            return base.Channel.GetAuditTrailSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetLicenseHistoryInfoSchemaResponse> GetLicenseHistoryInfoSchemaAsync(QlmAspService.GetLicenseHistoryInfoSchemaRequest request)
        {
            return base.Channel.GetLicenseHistoryInfoSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetIllegalComputersSchemaResponse> GetIllegalComputersSchemaAsync(QlmAspService.GetIllegalComputersSchemaRequest request)
        {
            return base.Channel.GetIllegalComputersSchemaAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetAnalyticsInstallsSchemaResponse> GetAnalyticsInstallsSchemaAsync(QlmAspService.GetAnalyticsInstallsSchemaRequest request)
        {
            return base.Channel.GetAnalyticsInstallsSchemaAsync(request);
        }
        
        /// <summary>
        /// This general schema call is distinct from the per-table schema calls above, each of
        /// which has its own request and response types.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetDataSetSchemaResponse> GetDataSetSchemaAsync(QlmAspService.GetDataSetSchemaRequest request)
        {
            return base.Channel.GetDataSetSchemaAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ValidateDbConnectionResponse> QlmAspService.QlmServiceSoap.ValidateDbConnectionAsync(QlmAspService.ValidateDbConnectionRequest request)
        {
            return base.Channel.ValidateDbConnectionAsync(request);
        }
        
        /// <summary>
        /// The request body holds only the header. Whatever the service uses to validate must
        /// therefore already be in that header.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ValidateDbConnectionResponse> ValidateDbConnectionAsync(QlmAspService.QlmSoapHeader QlmSoapHeader)
        {
            QlmAspService.ValidateDbConnectionRequest inValue = new QlmAspService.ValidateDbConnectionRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmAspService.QlmServiceSoap)(this)).ValidateDbConnectionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ValidateQlmDllResponse> QlmAspService.QlmServiceSoap.ValidateQlmDllAsync(QlmAspService.ValidateQlmDllRequest request)
        {
            return base.Channel.ValidateQlmDllAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.ValidateQlmDllResponse> ValidateQlmDllAsync(QlmAspService.QlmSoapHeader QlmSoapHeader)
        {
            QlmAspService.ValidateQlmDllRequest inValue = new QlmAspService.ValidateQlmDllRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmAspService.QlmServiceSoap)(this)).ValidateQlmDllAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ValidateProductsXmlResponse> QlmAspService.QlmServiceSoap.ValidateProductsXmlAsync(QlmAspService.ValidateProductsXmlRequest request)
        {
            return base.Channel.ValidateProductsXmlAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.ValidateProductsXmlResponse> ValidateProductsXmlAsync(QlmAspService.QlmSoapHeader QlmSoapHeader)
        {
            QlmAspService.ValidateProductsXmlRequest inValue = new QlmAspService.ValidateProductsXmlRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmAspService.QlmServiceSoap)(this)).ValidateProductsXmlAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ValidateQlmProvidersResponse> QlmAspService.QlmServiceSoap.ValidateQlmProvidersAsync(QlmAspService.ValidateQlmProvidersRequest request)
        {
            return base.Channel.ValidateQlmProvidersAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.ValidateQlmProvidersResponse> ValidateQlmProvidersAsync(QlmAspService.QlmSoapHeader QlmSoapHeader)
        {
            QlmAspService.ValidateQlmProvidersRequest inValue = new QlmAspService.ValidateQlmProvidersRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmAspService.QlmServiceSoap)(this)).ValidateQlmProvidersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ValidateEncryptionResponse> QlmAspService.QlmServiceSoap.ValidateEncryptionAsync(QlmAspService.ValidateEncryptionRequest request)
        {
            return base.Channel.ValidateEncryptionAsync(request);
        }
        
        /// <summary>
        /// Both keys are sent as given, and the client does not validate them before the call. A
        /// mismatch only shows up in the service's response.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ValidateEncryptionResponse> ValidateEncryptionAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eCommunicationEncryptionKey, string eAdminEncryptionKey)
        {
            QlmAspService.ValidateEncryptionRequest inValue = new QlmAspService.ValidateEncryptionRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCommunicationEncryptionKey = eCommunicationEncryptionKey;
            inValue.eAdminEncryptionKey = eAdminEncryptionKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ValidateEncryptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpgradeDatabaseResponse> QlmAspService.QlmServiceSoap.UpgradeDatabaseAsync(QlmAspService.UpgradeDatabaseRequest request)
        {
            return base.Channel.UpgradeDatabaseAsync(request);
        }
        
        /// <summary>
        /// The version string is copied into the request unchanged, with no client-side format
        /// check.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpgradeDatabaseResponse> UpgradeDatabaseAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string qlmVersion)
        {
            QlmAspService.UpgradeDatabaseRequest inValue = new QlmAspService.UpgradeDatabaseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.qlmVersion = qlmVersion;
            return ((QlmAspService.QlmServiceSoap)(this)).UpgradeDatabaseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpgradeDatabaseExResponse> QlmAspService.QlmServiceSoap.UpgradeDatabaseExAsync(QlmAspService.UpgradeDatabaseExRequest request)
        {
            return base.Channel.UpgradeDatabaseExAsync(request);
        }
        
        /// <summary>
        /// repairOptions is forwarded as a plain integer. The client does not interpret or mask it.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpgradeDatabaseExResponse> UpgradeDatabaseExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string qlmVersion, int repairOptions)
        {
            QlmAspService.UpgradeDatabaseExRequest inValue = new QlmAspService.UpgradeDatabaseExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.qlmVersion = qlmVersion;
            inValue.repairOptions = repairOptions;
            return ((QlmAspService.QlmServiceSoap)(this)).UpgradeDatabaseExAsync(inValue);
        }
        
        /// <summary>
        /// Each numbered server-info variant is a separate service operation with its own request
        /// and response types. They are not interchangeable, and moving between them means changing
        /// both types at the call site.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetServerInfoResponse> GetServerInfoAsync(QlmAspService.GetServerInfoRequest request)
        {
            return base.Channel.GetServerInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetServerInfoExResponse> GetServerInfoExAsync(QlmAspService.GetServerInfoExRequest request)
        {
            return base.Channel.GetServerInfoExAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetServerInfoEx2Response> GetServerInfoEx2Async(QlmAspService.GetServerInfoEx2Request request)
        {
            return base.Channel.GetServerInfoEx2Async(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetServerInfoEx3Response> GetServerInfoEx3Async(QlmAspService.GetServerInfoEx3Request request)
        {
            return base.Channel.GetServerInfoEx3Async(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetServerInfoEx4Response> GetServerInfoEx4Async(QlmAspService.GetServerInfoEx4Request request)
        {
            return base.Channel.GetServerInfoEx4Async(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.GetServerInfoEx5Response> GetServerInfoEx5Async(QlmAspService.GetServerInfoEx5Request request)
        {
            return base.Channel.GetServerInfoEx5Async(request);
        }
        
        /// <summary>
        /// This is a pass-through like the others. The count comes back inside the response type,
        /// not as a bare integer.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetNumberOfPortalCALsResponse> GetNumberOfPortalCALsAsync(QlmAspService.GetNumberOfPortalCALsRequest request)
        {
            return base.Channel.GetNumberOfPortalCALsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ActivateExtensionLicenseResponse> QlmAspService.QlmServiceSoap.ActivateExtensionLicenseAsync(QlmAspService.ActivateExtensionLicenseRequest request)
        {
            return base.Channel.ActivateExtensionLicenseAsync(request);
        }
        
        /// <summary>
        /// This has the same parameter list as ValidateExtensionLicenseAsync, so only the method
        /// name chooses which service operation runs. A wrong call still compiles.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ActivateExtensionLicenseResponse> ActivateExtensionLicenseAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eLicenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey)
        {
            QlmAspService.ActivateExtensionLicenseRequest inValue = new QlmAspService.ActivateExtensionLicenseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eLicenseKey = eLicenseKey;
            inValue.extensionName = extensionName;
            // productID, majorVersion and minorVersion are adjacent integers matched by position
            // only. Swapping two of them at the call site compiles silently.
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.publicKey = publicKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ActivateExtensionLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ValidateExtensionLicenseResponse> QlmAspService.QlmServiceSoap.ValidateExtensionLicenseAsync(QlmAspService.ValidateExtensionLicenseRequest request)
        {
            return base.Channel.ValidateExtensionLicenseAsync(request);
        }
        
        /// <summary>
        /// This mirrors ActivateExtensionLicenseAsync field for field. Any field added to one
        /// request type has to be added here separately.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ValidateExtensionLicenseResponse> ValidateExtensionLicenseAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eLicenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey)
        {
            QlmAspService.ValidateExtensionLicenseRequest inValue = new QlmAspService.ValidateExtensionLicenseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eLicenseKey = eLicenseKey;
            inValue.extensionName = extensionName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.publicKey = publicKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ValidateExtensionLicenseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ActivatePortalLicenseKeyResponse> QlmAspService.QlmServiceSoap.ActivatePortalLicenseKeyAsync(QlmAspService.ActivatePortalLicenseKeyRequest request)
        {
            return base.Channel.ActivatePortalLicenseKeyAsync(request);
        }
        
        /// <summary>
        /// Activate and Release take the same single key argument and differ only in the operation
        /// they call.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ActivatePortalLicenseKeyResponse> ActivatePortalLicenseKeyAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePortalLicenseKey)
        {
            QlmAspService.ActivatePortalLicenseKeyRequest inValue = new QlmAspService.ActivatePortalLicenseKeyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePortalLicenseKey = ePortalLicenseKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ActivatePortalLicenseKeyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ReleasePortalLicenseKeyResponse> QlmAspService.QlmServiceSoap.ReleasePortalLicenseKeyAsync(QlmAspService.ReleasePortalLicenseKeyRequest request)
        {
            return base.Channel.ReleasePortalLicenseKeyAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.ReleasePortalLicenseKeyResponse> ReleasePortalLicenseKeyAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePortalLicenseKey)
        {
            QlmAspService.ReleasePortalLicenseKeyRequest inValue = new QlmAspService.ReleasePortalLicenseKeyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePortalLicenseKey = ePortalLicenseKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ReleasePortalLicenseKeyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ActivatePortalCALsResponse> QlmAspService.QlmServiceSoap.ActivatePortalCALsAsync(QlmAspService.ActivatePortalCALsRequest request)
        {
            return base.Channel.ActivatePortalCALsAsync(request);
        }
        
        /// <summary>
        /// Several keys travel in one string. The client neither splits nor joins them, so the
        /// caller must supply them already in the service's format.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ActivatePortalCALsResponse> ActivatePortalCALsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePortalLicenseKeys)
        {
            QlmAspService.ActivatePortalCALsRequest inValue = new QlmAspService.ActivatePortalCALsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePortalLicenseKeys = ePortalLicenseKeys;
            return ((QlmAspService.QlmServiceSoap)(this)).ActivatePortalCALsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ReleasePortalCALResponse> QlmAspService.QlmServiceSoap.ReleasePortalCALAsync(QlmAspService.ReleasePortalCALRequest request)
        {
            return base.Channel.ReleasePortalCALAsync(request);
        }
        
        public System.Threading.Tasks.Task<QlmAspService.ReleasePortalCALResponse> ReleasePortalCALAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePortalLicenseKey)
        {
            QlmAspService.ReleasePortalCALRequest inValue = new QlmAspService.ReleasePortalCALRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePortalLicenseKey = ePortalLicenseKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ReleasePortalCALAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpdateLoggingLevelResponse> QlmAspService.QlmServiceSoap.UpdateLoggingLevelAsync(QlmAspService.UpdateLoggingLevelRequest request)
        {
            return base.Channel.UpdateLoggingLevelAsync(request);
        }
        
        /// <summary>
        /// The level is sent as a raw integer, with no client-side range check.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpdateLoggingLevelResponse> UpdateLoggingLevelAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, int loggingLevel)
        {
            QlmAspService.UpdateLoggingLevelRequest inValue = new QlmAspService.UpdateLoggingLevelRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.loggingLevel = loggingLevel;
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateLoggingLevelAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteEventsResponse> QlmAspService.QlmServiceSoap.DeleteEventsAsync(QlmAspService.DeleteEventsRequest request)
        {
            return base.Channel.DeleteEventsAsync(request);
        }
        
        /// <summary>
        /// The filter is forwarded verbatim with no client-side check, so the caller alone decides
        /// what the delete request covers.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteEventsResponse> DeleteEventsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter)
        {
            QlmAspService.DeleteEventsRequest inValue = new QlmAspService.DeleteEventsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteEventsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteAuditTrailResponse> QlmAspService.QlmServiceSoap.DeleteAuditTrailAsync(QlmAspService.DeleteAuditTrailRequest request)
        {
            return base.Channel.DeleteAuditTrailAsync(request);
        }
        
        /// <summary>
        /// Like DeleteEventsAsync, this sends the filter as given. Nothing on the client limits
        /// what it matches.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteAuditTrailResponse> DeleteAuditTrailAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter)
        {
            QlmAspService.DeleteAuditTrailRequest inValue = new QlmAspService.DeleteAuditTrailRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteAuditTrailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteActivationAttemptsResponse> QlmAspService.QlmServiceSoap.DeleteActivationAttemptsAsync(QlmAspService.DeleteActivationAttemptsRequest request)
        {
            return base.Channel.DeleteActivationAttemptsAsync(request);
        }
        
        /// <summary>
        /// This plural delete takes a filter, while the singular DeleteActivationAttemptAsync below
        /// takes an ID. Mixing up the two sends a different kind of criterion.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteActivationAttemptsResponse> DeleteActivationAttemptsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter)
        {
            QlmAspService.DeleteActivationAttemptsRequest inValue = new QlmAspService.DeleteActivationAttemptsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteActivationAttemptsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteActivationAttemptResponse> QlmAspService.QlmServiceSoap.DeleteActivationAttemptAsync(QlmAspService.DeleteActivationAttemptRequest request)
        {
            return base.Channel.DeleteActivationAttemptAsync(request);
        }
        
        /// <summary>
        /// The ID is passed as a string and is not parsed or checked here.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteActivationAttemptResponse> DeleteActivationAttemptAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eID)
        {
            QlmAspService.DeleteActivationAttemptRequest inValue = new QlmAspService.DeleteActivationAttemptRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eID = eID;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteActivationAttemptAsync(inValue);
        }
        
        /// <summary>
        /// Login calls use plain parameters instead of a request message and have no header
        /// argument. The reply comes back as a bare string task.
        /// </summary>
        public System.Threading.Tasks.Task<string> LogInAsync(string userName, string ePassword)
        {
            return base.Channel.LogInAsync(userName, ePassword);
        }
        
        /// <summary>
        /// forceLogin is forwarded unchanged. Any effect it has happens on the service side, not in
        /// this client.
        /// </summary>
        public System.Threading.Tasks.Task<string> MobileAppLoginAsync(string userName, string ePassword, string deviceId, string deviceName, bool forceLogin)
        {
            return base.Channel.MobileAppLoginAsync(userName, ePassword, deviceId, deviceName, forceLogin);
        }
        
        public System.Threading.Tasks.Task<string> MobileAppVerifySessionAsync(string userName, string ePassword, string deviceId)
        {
            return base.Channel.MobileAppVerifySessionAsync(userName, ePassword, deviceId);
        }
        
        /// <summary>
        /// This is the Ex variant of MobileAppVerifySessionAsync with deviceName added. It is a
        /// separate operation, not an overload of the same one.
        /// </summary>
        public System.Threading.Tasks.Task<string> MobileAppVerifySessionExAsync(string userName, string ePassword, string deviceId, string deviceName)
        {
            return base.Channel.MobileAppVerifySessionExAsync(userName, ePassword, deviceId, deviceName);
        }
        
        /// <summary>
        /// These operations return a non-generic Task, so the caller learns only completion or
        /// fault and never gets a result value.
        /// </summary>
        public System.Threading.Tasks.Task GetActivationKeyAsync()
        {
            return base.Channel.GetActivationKeyAsync();
        }
        
        public System.Threading.Tasks.Task GetActivationKeyWithExpiryDateAsync()
        {
            return base.Channel.GetActivationKeyWithExpiryDateAsync();
        }
        
        public System.Threading.Tasks.Task RequestAuthorizationCodeForActivationHttpAsync()
        {
            return base.Channel.RequestAuthorizationCodeForActivationHttpAsync();
        }
        
        public System.Threading.Tasks.Task ActivateKeyByAuthorizationCodeHttpAsync()
        {
            return base.Channel.ActivateKeyByAuthorizationCodeHttpAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.IssueActivationKeyResponse> QlmAspService.QlmServiceSoap.IssueActivationKeyAsync(QlmAspService.IssueActivationKeyRequest request)
        {
            return base.Channel.IssueActivationKeyAsync(request);
        }
        
        /// <summary>
        /// Fifteen values are copied one to one into the request. Several integers and booleans sit
        /// side by side, so swapping productId, majorVersion, minorVersion or the three flags still
        /// compiles and sends wrong data.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.IssueActivationKeyResponse> IssueActivationKeyAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int quantity, bool maintenance, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration)
        {
            QlmAspService.IssueActivationKeyRequest inValue = new QlmAspService.IssueActivationKeyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productId = productId;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.quantity = quantity;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            inValue.multipleActivationsKey = multipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            // The features array is stored by reference, not copied.
            inValue.features = features;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            // Both expiryDate and expiryDuration are always sent. The client does not pick one
            // over the other or check that they agree.
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            return ((QlmAspService.QlmServiceSoap)(this)).IssueActivationKeyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.IssueActivationKeyExResponse> QlmAspService.QlmServiceSoap.IssueActivationKeyExAsync(QlmAspService.IssueActivationKeyExRequest request)
        {
            // This is the explicit member for the Ex variant, reached only through a cast to the
            // interface or via the channel directly.
            return base.Channel.IssueActivationKeyExAsync(request);
        }
    }
}
