using System.Threading.Tasks;

namespace QlmAspService
{
    /// <summary>
    /// Builds the requests of the operations that the licence library sends as a prepared request,
    /// and sends them through the service client.
    /// </summary>
    public static class QlmSimpleService
    {
        /// <summary>
        /// Arguments go into the request unchanged: nothing is encoded, checked or converted to UTC
        /// here, so callers must pass values already in the form the service expects.
        /// </summary>
        public static DownloadProductsRequest BuildDownloadProductsRequest(QlmSoapHeader header, string eRequest, System.DateTime lastProductUpdate, string eDataSet) =>
            new DownloadProductsRequest(header, eRequest, lastProductUpdate, eDataSet);

        /// <summary>
        /// Returns the client's task without awaiting it, so failures of the call surface only
        /// where the caller awaits.
        /// </summary>
        public static Task<DownloadProductsResponse> DownloadProducts(QlmServiceSoapClient service, DownloadProductsRequest request) => service.DownloadProductsAsync(request);

        public static DownloadAffiliatesRequest BuildDownloadAffiliatesRequest(QlmSoapHeader header, string eRequest, System.DateTime lastAffiliateUpdate, string eDataSet) =>
            new DownloadAffiliatesRequest(header, eRequest, lastAffiliateUpdate, eDataSet);

        public static Task<DownloadAffiliatesResponse> DownloadAffiliates(QlmServiceSoapClient service, DownloadAffiliatesRequest request) => service.DownloadAffiliatesAsync(request);

        public static GetUserGroupRequest BuildGetUserGroupRequest(QlmSoapHeader header, string eUsername, string eDataSet) =>
            new GetUserGroupRequest(header, eUsername, eDataSet);

        public static Task<GetUserGroupResponse> GetUserGroup(QlmServiceSoapClient service, GetUserGroupRequest request) => service.GetUserGroupAsync(request);

        public static DownloadComputerPropertiesRequest BuildDownloadComputerPropertiesRequest(QlmSoapHeader header, string eActivationKey, string eDataSet) =>
            new DownloadComputerPropertiesRequest(header, eActivationKey, eDataSet);

        public static Task<DownloadComputerPropertiesResponse> DownloadComputerProperties(QlmServiceSoapClient service, DownloadComputerPropertiesRequest request) =>
            service.DownloadComputerPropertiesAsync(request);

        /// <summary>
        /// The overload that takes overwrite calls the Ex2 operation; the one without it calls the
        /// Ex operation, so adding or dropping that argument changes which server operation is
        /// called.
        /// </summary>
        public static Task<UploadProductsEx2Response> UploadProducts(QlmServiceSoapClient service, QlmSoapHeader header, string eVersion, string productsXml, System.DateTime updatedUtcDate, bool overwrite) =>
            service.UploadProductsEx2Async(header, eVersion, productsXml, updatedUtcDate, overwrite);

        public static Task<UploadProductsExResponse> UploadProducts(QlmServiceSoapClient service, QlmSoapHeader header, string eVersion, string productsXml, System.DateTime updatedUtcDate) =>
            service.UploadProductsExAsync(header, eVersion, productsXml, updatedUtcDate);

        /// <summary>
        /// Takes the header and values directly, with no prepared request object.
        /// </summary>
        public static Task<UpdateProductLatestVersionInformationResponse> UpdateProductLatestVersionInformation(QlmServiceSoapClient service, QlmSoapHeader header, string eXmlVersionInformation, int productID, int majorVersion, int minorVersion) =>
            service.UpdateProductLatestVersionInformationAsync(header, eXmlVersionInformation, productID, majorVersion, minorVersion);
    }
}
