namespace QlmLicenseLib
{
    /// <summary>
    /// Credentials a client sends to the license server: Windows (Domain\UserName) or forms
    /// (UserName/Password in the SOAP header) authentication, or none.
    /// </summary>
    public class WebServiceCredentials
    {
        public WebServiceCredentials()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public WebServiceCredentials(WebServiceCredentials source)
        {
            UserName = source.UserName;
            Password = source.Password;
            Domain = source.Domain;
            SecretKey = source.SecretKey;
            Authentication = source.Authentication;
        }

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string Domain { get; set; } = string.Empty;

        /// <summary>Secret key of the web service account.</summary>
        public string SecretKey { get; set; } = string.Empty;

        public EWebAuthentication Authentication { get; set; } = EWebAuthentication.EAnonymous;
    }
}
