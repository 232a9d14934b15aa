namespace QlmAspService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplatesNames", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DownloadEmailTemplatesNamesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string emailTemplatesNames;
        
        public DownloadEmailTemplatesNamesRequest() {
        }
        
        public DownloadEmailTemplatesNamesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVersion, string emailTemplatesNames) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eVersion = eVersion;
            this.emailTemplatesNames = emailTemplatesNames;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadEmailTemplatesNamesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class DownloadEmailTemplatesNamesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string emailTemplatesNames;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public DownloadEmailTemplatesNamesResponse() {
        }
        
        public DownloadEmailTemplatesNamesResponse(string emailTemplatesNames, string result) {
            this.emailTemplatesNames = emailTemplatesNames;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMail", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SendMailRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eEmail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string emailTemplateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string activationKey;
        
        public SendMailRequest() {
        }
        
        public SendMailRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eEmail, string emailTemplateName, string activationKey) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eEmail = eEmail;
            this.emailTemplateName = emailTemplateName;
            this.activationKey = activationKey;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMailResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class SendMailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public SendMailResponse() {
        }
        
        public SendMailResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSet", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCompressedDataSetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        public GetCompressedDataSetRequest() {
        }
        
        public GetCompressedDataSetRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter, byte[] compressedDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
            this.compressedDataSet = compressedDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSetResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCompressedDataSetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCompressedDataSetResponse() {
        }
        
        public GetCompressedDataSetResponse(byte[] compressedDataSet, string result) {
            this.compressedDataSet = compressedDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSetEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCompressedDataSetExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int maxRecords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        public GetCompressedDataSetExRequest() {
        }
        
        public GetCompressedDataSetExRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter, int maxRecords, byte[] compressedDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
            this.maxRecords = maxRecords;
            this.compressedDataSet = compressedDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCompressedDataSetExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetCompressedDataSetExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetCompressedDataSetExResponse() {
        }
        
        public GetCompressedDataSetExResponse(byte[] compressedDataSet, string result) {
            this.compressedDataSet = compressedDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTableDataForBackup", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetTableDataForBackupRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int maxRecords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        public GetTableDataForBackupRequest() {
        }
        
        public GetTableDataForBackupRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter, int maxRecords, byte[] compressedDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
            this.maxRecords = maxRecords;
            this.compressedDataSet = compressedDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTableDataForBackupResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetTableDataForBackupResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetTableDataForBackupResponse() {
        }
        
        public GetTableDataForBackupResponse(byte[] compressedDataSet, string result) {
            this.compressedDataSet = compressedDataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetFromFeatures", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetFromFeaturesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eFeatures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string licenseInfoXml;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string featureOperator;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string dataSet;
        
        public GetDataSetFromFeaturesRequest() {
        }
        
        public GetDataSetFromFeaturesRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFeatures, string licenseInfoXml, string featureOperator, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eFeatures = eFeatures;
            this.licenseInfoXml = licenseInfoXml;
            this.featureOperator = featureOperator;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetFromFeaturesResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetFromFeaturesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetDataSetFromFeaturesResponse() {
        }
        
        public GetDataSetFromFeaturesResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSet", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public string dataSet;
        
        public GetDataSetRequest() {
        }
        
        public GetDataSetRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetDataSetResponse() {
        }
        
        public GetDataSetResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int maxRecords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string dataSet;
        
        public GetDataSetExRequest() {
        }
        
        public GetDataSetExRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter, int maxRecords, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
            this.maxRecords = maxRecords;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetExResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetDataSetExResponse() {
        }
        
        public GetDataSetExResponse(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetEx2", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetEx2Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string filter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int maxRecords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string distinctFieldValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=4)]
        public string uniqueIDField;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=5)]
        public string dataSet;
        
        public GetDataSetEx2Request() {
        }
        
        public GetDataSetEx2Request(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, string dataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.filter = filter;
            this.maxRecords = maxRecords;
            this.distinctFieldValue = distinctFieldValue;
            this.uniqueIDField = uniqueIDField;
            this.dataSet = dataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataSetEx2Response", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetDataSetEx2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string dataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public string result;
        
        public GetDataSetEx2Response() {
        }
        
        public GetDataSetEx2Response(string dataSet, string result) {
            this.dataSet = dataSet;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductByVendorProductID", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetProductByVendorProductIDRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string vendorProductID;
        
        public GetProductByVendorProductIDRequest() {
        }
        
        public GetProductByVendorProductIDRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string vendorProductID) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.vendorProductID = vendorProductID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductByVendorProductIDResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetProductByVendorProductIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public int productID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int minor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public string result;
        
        public GetProductByVendorProductIDResponse() {
        }
        
        public GetProductByVendorProductIDResponse(int productID, int major, int minor, string result) {
            this.productID = productID;
            this.major = major;
            this.minor = minor;
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductInfo", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetProductInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eProductName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        public int productID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public int major;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=3)]
        public int minor;
        
        public GetProductInfoRequest() {
        }
        
        public GetProductInfoRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eProductName, int productID, int major, int minor) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eProductName = eProductName;
            this.productID = productID;
            this.major = major;
            this.minor = minor;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProductInfoResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class GetProductInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public GetProductInfoResponse() {
        }
        
        public GetProductInfoResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDataSet", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateDataSetRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        public UpdateDataSetRequest() {
        }
        
        public UpdateDataSetRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, byte[] compressedDataSet) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.compressedDataSet = compressedDataSet;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDataSetResponse", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateDataSetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string result;
        
        public UpdateDataSetResponse() {
        }
        
        public UpdateDataSetResponse(string result) {
            this.result = result;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateDataSetEx", WrapperNamespace="http://www.licensing-vendor.example/qlmweb", IsWrapped=true)]
    public partial class UpdateDataSetExRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.licensing-vendor.example/qlmweb")]
        public QlmAspService.QlmSoapHeader QlmSoapHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=0)]
        public string eTable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] compressedDataSet;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.licensing-vendor.example/qlmweb", Order=2)]
        public bool append;
        
        public UpdateDataSetExRequest() {
        }
        
        public UpdateDataSetExRequest(QlmAspService.QlmSoapHeader QlmSoapHeader, string eTable, byte[] compressedDataSet, bool append) {
            this.QlmSoapHeader = QlmSoapHeader;
            this.eTable = eTable;
            this.compressedDataSet = compressedDataSet;
            this.append = append;
        }
    }
}
