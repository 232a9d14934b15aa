namespace QlmLicenseLib
{
    /// <summary>
    /// Kind of an event written to the server's event log, with the values of
    /// QlmServerUtils.QlmApp.EventType.
    /// </summary>
    public enum QlmEventType
    {
        Error = System.Diagnostics.EventLogEntryType.Error,
        Warning = System.Diagnostics.EventLogEntryType.Warning,
        Information = System.Diagnostics.EventLogEntryType.Information,
        Verbose = System.Diagnostics.EventLogEntryType.SuccessAudit,
    }
}
