using DevExpress.Office.Utils;
using DevExpress.Office.Services;

namespace IsOutlook
{
public class CustomUriProvider : IUriProvider
{
    /// <summary>
    /// All three inputs are ignored.
    /// </summary>
    public string CreateCssUri(string rootUri, string styleText, string relativeUri)
    {
        return "";
    }
    /// <summary>
    /// Each image's address is a data URI holding the image; rootUri and relativeUri are ignored.
    /// </summary>
    public string CreateImageUri(string rootUri, OfficeImage image, string relativeUri)
    {
        return new DevExpress.Office.Services.Implementation.DataStringUriProvider().CreateImageUri(rootUri, image, relativeUri);
    }
}
}
