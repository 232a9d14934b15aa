namespace QlmAuthentication.Google
{
    /// <summary>
    /// Result of a Google sign-in: the account's e-mail, whether Google verified it, and the
    /// access token (the field names of Google's user-info answer).
    /// </summary>
    public class GoogleResponse
    {
        public string email { get; set; }
        public bool email_verified { get; set; }
        public string access_token { get; set; }
    }
}
