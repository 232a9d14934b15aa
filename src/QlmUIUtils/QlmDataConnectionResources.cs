// Stand-in for the message resources QlmDataConnection reads (BaseUI and StringManager resources),
// which are not in the repo: each string returns its own resource name.
namespace BaseUI.Resources
{
    public static class Resources
    {
        public static string strWebServiceCallFailedCmdMessage { get { return nameof(strWebServiceCallFailedCmdMessage); } }
    }
}

namespace StringManager
{
    public static class Resources
    {
        public static string WebServiceCallFailedCmdMessage { get { return nameof(WebServiceCallFailedCmdMessage); } }
        public static string NoServerErrorMessage { get { return nameof(NoServerErrorMessage); } }
        public static string DatabaseNeedsUpgrade { get { return nameof(DatabaseNeedsUpgrade); } }
        public static string InstalledVersionOlderMessage { get { return nameof(InstalledVersionOlderMessage); } }
        public static string ServerLicenseExpiredMessage { get { return nameof(ServerLicenseExpiredMessage); } }
    }
}
