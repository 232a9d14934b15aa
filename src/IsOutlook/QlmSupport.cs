using System.Diagnostics;
using System.Windows.Forms;

namespace IsOutlook
{
    /// <summary>
    /// Opens the chosen e-mail template in the console's HTML editor (EmailForm's key handler: the body of a
    /// template file is read-only on the form, so typing in it hands the file to the editor instead).
    /// </summary>
    internal static class QlmSupport
    {
        public static void PrintApp(IWin32Window owner, string templateFile, string htmlEditorName, bool useTemplateFile)
        {
            if (!useTemplateFile || string.IsNullOrEmpty(templateFile) || string.IsNullOrEmpty(htmlEditorName))
            {
                return;
            }
            Process.Start(htmlEditorName, "\"" + templateFile + "\"");
        }
    }
}
