namespace QlmAuthentication.Facebook
{
    /// <summary>
    /// Profile of a Facebook sign-in (Graph API "me") and the access token that was used for it.
    /// </summary>
    public class FacebookResponse
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Mail { get; set; }
        public string Codecompany { get; set; }
        public string AccessToken { get; set; }
    }
}
