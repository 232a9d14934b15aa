using System.ComponentModel;
using System.Threading;

namespace QlmUIUtils
{
    /// <summary>
    /// A BackgroundWorker whose running DoWork can be aborted (QlmDataConnection drops a customers
    /// retrieval that did not finish in time and starts a new worker).
    /// </summary>
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true;
                Thread.ResetAbort();
            }
            finally
            {
                workerThread = null;
            }
        }

        public void Abort()
        {
            Thread thread = workerThread;
            if (thread != null)
            {
                thread.Abort();
            }
        }
    }
}
