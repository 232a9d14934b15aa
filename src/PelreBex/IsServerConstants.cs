namespace PelreBex
{
    /// <summary>Values the server-side code stores and matches in its tables.</summary>
    public static class IsServerConstants
    {
        /// <summary>The providers an authorization code row (AuthTempCodes.AuthValue) belongs to.</summary>
        public static class AuthProviderTypes
        {
            /// <summary>The console's own authenticator: the value QlmMultiFactorAuthentication matches its rows by.</summary>
            public const string QLM_Authenticator = "QlmLM";
        }
    }
}
