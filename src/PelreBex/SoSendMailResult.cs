namespace PelreBex
{
    /// <summary>
    /// Outcome of sending a mail: result is true when the mail was sent, else errorMessage tells why.
    /// </summary>
    public class SoSendMailResult
    {
        public bool result;
        public string errorMessage = string.Empty;
        /// <summary>The conversation with the mail server, where the sender records one.</summary>
        public string protocolLog = string.Empty;
    }

    /// <summary>
    /// Service the server sends its mail through.
    /// </summary>
    public enum EmailAccountProvider
    {
        Smtp = 0,
        MicrosoftGraphApi = 1,
        GmailApi = 2
    }

    /// <summary>
    /// How the images of an HTML mail body are sent: as attachments named by content id, or
    /// inline as Base64 data. 1 (InlineContentId) is the stored default.
    /// </summary>
    public enum ImagesEmbedding
    {
        InlineBase64 = 0,
        InlineContentId = 1
    }
}
