using QlmServerUtils;
using QlmWeb;

namespace DrameTix
{
    /// <summary>The console's login messages.</summary>
    internal static class QlmLogin
    {
        /// <summary>
        /// After a failed login, tells the user why: the named profile (else the current one) is
        /// pinged again and, when showError is set, the server's error is shown by the ping itself.
        /// Returns the connection state.
        /// </summary>
        internal static bool DisplayConnectionMessage(QlmWebUtils webUtils, string profileName, bool showError, bool validateConnectivity)
        {
            if (!validateConnectivity)
            {
                return webUtils.ConnectionOk;
            }
            WebServiceProfile wsp = webUtils.WebServiceProfileManager?.Find(profileName) ?? webUtils.CurrentWebServiceProfile;
            return webUtils.Ping(wsp, showError, out _);
        }
    }
}
