using System.Drawing;

namespace QlmWeb
{
    /// <summary>
    /// The status-bar images of the console, read from the QlmWeb resources (a blank placeholder
    /// when the image is not embedded).
    /// </summary>
    internal static class QlmWebImages
    {
        private static Image Get(string name) => (Image)Properties.Resources.Manager.GetObject(name, Properties.Resources.Culture);

        internal static Image errorImage() => Get("errorImage");
        internal static Image failedTasks() => Get("failedTasks");
        internal static Image failedTasksPopup() => Get("failedTasksPopup");
        internal static Image infoImage() => Get("infoImage");
        internal static Image noFailedTasks() => Get("noFailedTasks");
        internal static Image warningImage() => Get("warningImage");
        internal static Image qlm_error_24() => Get("qlm_error_24");
        internal static Image qlm_ok_24() => Get("qlm_ok_24");
    }
}
