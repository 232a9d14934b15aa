namespace QlmServerUtils
{
    // The settings of the server's plug-ins (SMS provider, admin hook ...) as QlmUtils.QlmMultiFactorAuthentication reads
    // them: server properties of the plug-in's category, each with the caller's default.
    public static class QlmOptionsMgr
    {
        public static string GetPluginValueString(QlmServerPropertyMgr serverPropertyMgr, string callingUser, string category, string name, string defaultValue)
        {
            if (serverPropertyMgr == null)
                return defaultValue;
            return serverPropertyMgr.GetServerProperty(callingUser, category, name, defaultValue);
        }

        /// <summary>
        /// How long a sign-in code of the provider stays valid. No setting in this code names the window, so it is 0:
        /// a code expires at once (fail-closed) until one does.
        /// </summary>
        public static int GetAuthTempCodeExpireMinutes(QlmServerPropertyMgr serverPropertyMgr, string authProvider)
        {
            return 0;
        }
    }
}
