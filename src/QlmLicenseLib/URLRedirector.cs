namespace QlmLicenseLib
{
    /// <summary>
    /// Disaster-recovery redirection: the redirector server named in the settings answers the
    /// address of the web service to use instead of the configured one.
    /// </summary>
    internal class URLRedirector
    {
        /// <summary>
        /// The address the redirector sends the web service to, or an empty string when there is
        /// no redirector or it redirects nowhere.
        /// </summary>
        public string RedirectUrlForWebServices(string redirectorUrl, string webServiceUrl, bool isAspService, bool useCaching)
        {
            if (string.IsNullOrEmpty(redirectorUrl) || string.IsNullOrEmpty(webServiceUrl))
                return string.Empty;
            string redirectUrl = string.Empty;
            if (QlmWebServiceUtils.RedirectUrl(redirectorUrl, null, useCaching, ref redirectUrl, out string errorMessage))
                return redirectUrl;
            return string.Empty;
        }
    }
}
