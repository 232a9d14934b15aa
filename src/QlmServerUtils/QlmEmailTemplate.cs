namespace QlmServerUtils
{
    /// <summary>
    /// One email template: an html file of the templates folder, with the subject read from the
    /// .subject file beside it.
    /// </summary>
    public class QlmEmailTemplate
    {
        public string Name { get; set; } = string.Empty;
        public string Filename { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        public string HtmlContent { get; set; } = string.Empty;
        public bool Selected { get; set; }
    }
}
