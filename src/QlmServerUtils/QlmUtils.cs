namespace QlmServerUtils
{
    /// <summary>
    /// The files of the scheduled tasks (kept in TelroNex.UserDir: the tasks, the log of the tasks run in the background and the
    /// log of those run from the console) and the web service profiles they run against.
    /// </summary>
    public static class QlmUtils
    {
        public static string m_taskFileName = "QlmScheduledTasks.xml";
        public static string m_taskLogsFileName = "QlmScheduledTasksLog.xml";
        public static string m_taskLogsUIFileName = "QlmScheduledTasksLogUI.xml";

        public static WebServiceProfileMgr getNewWebServiceProfileMgr()
        {
            WebServiceProfileMgr webServiceProfileMgr = new WebServiceProfileMgr();
            webServiceProfileMgr.Load();
            return webServiceProfileMgr;
        }
    }
}
