// Stand-in for the licence server's daily special task, which ScheduledTasksMgr.ProcessSpecialDailyTasks
// calls through the admin client: neither AdminLicenseClient nor the server's operations (QlmAspService)
// hold such a task, so, like every stand-in for the licence server, it always refuses.
namespace QlmUIUtils
{
    internal static class AdminLicenseClientSpecialTask
    {
        public static bool ProcessSpecialTask(this QlmLicenseLib.AdminLicenseClient client, string webServiceUrl, string query, ref string response)
        {
            response = "The license server has no special task operation.";
            return false;
        }
    }
}
