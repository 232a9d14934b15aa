using System.Diagnostics;

namespace QlmControls.v10
{
    public partial class QlmWizardControl
    {
        // The wizard's trace output: its pieces call these and none declared them.
        private void LogMessage(string message)
        {
            Trace.WriteLine(message, nameof(QlmWizardControl));
        }

        private void LogInfo(string message)
        {
            Trace.TraceInformation(message);
        }
    }
}
