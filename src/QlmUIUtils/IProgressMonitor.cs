namespace QlmUIUtils
{
    /// <summary>Receives the scheduled-task manager's progress (ScheduledTasksMgr.ProgressMonitor).</summary>
    public interface IProgressMonitor
    {
    }
}
