/*
 * Writes log messages through System.Diagnostics.Trace and, once an EventLog is open, to the
 * Windows event log. The constructors store the file name, the log name and a bit-flag level, and
 * the LogLevel setter turns those flags into the TraceSwitch that every public Write method checks
 * before calling WriteEntry. Errors are not thrown: they set IsError and Error, and the write
 * methods return false. The text file listener joins the shared Trace.Listeners collection only
 * when LogToFile is set to true, and ClearLog works on that listener and its path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.IO;
namespace PelreBex;

public class IsEventLog : IDisposable
{
    private string strErrorMessage;
    private bool bError;


    /// <summary>
    /// Raw combination of ELogLevel bit flags as passed in; the effective filter is
    /// LogSwitch.Level.
    /// </summary>
    private int logLevel;
    private string strEventLogName="";
    private string strLogFileName;
    private string strAssemblyName;

    private EventLog? eventLog;

    bool bLogToNTEventLog=true;
    bool bLogToFile=false;
    bool bClearLogFile=true;
    /// <summary>
    /// Size limit in kilobytes; ClearLog multiplies it by 1024 before comparing it with the file
    /// length.
    /// </summary>
    int logFileMaxSize=1;
    /// <summary>
    /// Created in SetFileLoggingOptions and read by every public Write method, so it must exist
    /// before LogLevel is assigned.
    /// </summary>
    TraceSwitch LogSwitch;    
    /// <summary>
    /// Registered in the global Trace.Listeners collection, so every Trace.WriteLine in the process
    /// also reaches this file while it is attached.
    /// </summary>
    private TextWriterTraceListener? cListenerLog;
    private EventLogTraceListener? cListener;
    private const string strLogFile = @"C:\pb2.log";

    /// <summary>
    /// Full path of the file the current listener writes to; it stays empty until LogToFile is
    /// first set to true.
    /// </summary>
    private string logFilePath = string.Empty;


    public string Error
    {
        get { return strErrorMessage; }
        set { strErrorMessage = value; }
    }

    public bool IsError
    {
        get { return bError; }
        set { bError = value; }
    }

    /// <summary>
    /// Later checks overwrite earlier ones, so the highest flag set wins: 3 (Error|Warning) gives
    /// Warning, 5 gives Verbose, 0 gives Off. Information maps to Verbose, not Info.
    /// </summary>
    public int LogLevel
    {
        get { return logLevel; }
        set 
        { 
            logLevel = value;
            LogSwitch.Level = TraceLevel.Off;

            if (IsFlagSet(logLevel, ELogLevel.Error))
            {
                 LogSwitch.Level = TraceLevel.Error;
            }
            if (IsFlagSet(logLevel, ELogLevel.Warning))
            {
                LogSwitch.Level = TraceLevel.Warning;
            }
            if (IsFlagSet(logLevel, ELogLevel.Information))
            {
                LogSwitch.Level = TraceLevel.Verbose;
            }
        }
    }

    /// <summary>
    /// LogSwitch is created before LogLevel is assigned because the setter writes to it. Any
    /// exception is swallowed, which can leave later fields such as strAssemblyName unset.
    /// </summary>
    private void SetFileLoggingOptions(string eventLogFileName, string eventLogName , int nLogLevel)
    {
        Assembly? exeAssembly = default;
        try
        {
            strEventLogName = eventLogName;
            strLogFileName = eventLogFileName;
            LogSwitch = new TraceSwitch(eventLogName, eventLogName);
            LogLevel = nLogLevel;

            // The entry assembly can be null, for example when the code is loaded from unmanaged
            // code, so the executing assembly is used instead; its name prefixes the module in
            // each entry.
            exeAssembly = Assembly.GetEntryAssembly();
            if (exeAssembly == null)
            {
                exeAssembly = Assembly.GetExecutingAssembly();
            }

            strAssemblyName = exeAssembly.GetName().Name!;
        }
        catch
        {
        }
    }
    public IsEventLog(string eventLogFileName, string eventLogName, int nLogLevel)
    {
        
        SetFileLoggingOptions(eventLogFileName, eventLogName, nLogLevel);
    }
    public IsEventLog(string eventLogFileName, string eventLogName, int nLogLevel,bool clear)
    {

        SetFileLoggingOptions(eventLogFileName, eventLogName, nLogLevel);
        if (clear)
        {
            // The log is cleared only after the options are set (ClearLog(true) clears it whatever
            // its size).
            ClearLog(true);
        }
    }

    /// <summary>
    /// Only the file listener is detached and closed; the EventLog object in eventLog is left as it
    /// is.
    /// </summary>
    public void Dispose()
    {
        if (cListenerLog != null )
        {
            Trace.Listeners.Remove(cListenerLog);
            cListenerLog.Close();
        }
    }

    /// <summary>
    /// Shorthand that uses event ID 0 and no module.
    /// </summary>
    private bool WriteEntry(string entry, System.Diagnostics.EventLogEntryType eventType)
    {
        return WriteEntry(entry, eventType, 0, string.Empty);
    }
    /// <summary>
    /// IsError is reset first, so after the call it describes only this write. For example,
    /// Warning, "disk low", ID 7 and module "Sync" in assembly "App" trace as "Warning &lt;now&gt;
    /// disk low:7  App.Sync".
    /// </summary>
    private bool WriteEntry(string entry, System.Diagnostics.EventLogEntryType eventType, int eventID, string module)
    {
        IsError = false;

        try
        {
            string strFormat = "{0} {1} {2}:{3}  {4}";

            //-------------------
            // Write to text file
            //-------------------

            string str = string.Format(strFormat, eventType, DateTime.Now.ToString(), entry, eventID.ToString(), strAssemblyName + "." + module);
            // Trace.WriteLine reaches every registered listener, including the file listener when
            // LogToFile is on.
            Trace.WriteLine(str);

            //----------------------
            // Write to Event Viewer
            //----------------------
            if (this.eventLog != null)
            {
                // The event log text gets the module suffix only when a module is given; the event
                // ID goes in as a separate argument.
                if (!string.IsNullOrEmpty(module))
                {
                    entry = entry + " " + strAssemblyName + "." + module;
                }
                this.eventLog.WriteEntry(entry, eventType, eventID);
            }
        }
        catch (System.ArgumentException e)
        {
            // The catch clauses run from the most derived type down to Exception; each one records
            // a message and lets the method fall through to return false.
            IsError = true;
            Error = "Unable to write event log entry. Caught exception: System.ArgumentException: " + e.Message;
        }
        catch (System.InvalidOperationException)
        {
            IsError = true;
            Error = "Unable to write event log entry. Caught exception: System.InvalidOperationException";
        }
        catch (Win32Exception e)
        {
            IsError = true;
            Error = "Unable to write event log entry. Caught exception: System.ComponentModel.Win32Exception: " + e.Message;
        }
        catch (SystemException)
        {
            IsError = true;
            Error = "Unable to write event log entry. Caught exception: System.SystemException ";
        }
        catch (Exception)
        {
            IsError = true;
            Error = "Unable to write event log entry. Caught exception: System.Exception ";
        }

        if (IsError)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// TraceInfo is also true at Verbose, and the LogLevel setter only produces Verbose for
    /// Information, so both checks cover the same case. A filtered-out call returns true, so false
    /// only ever means a failed write.
    /// </summary>
    public bool WriteInformation(string information)
    {
        //--------------------------------------
        // Verbose allows information, warnings,
        // and errors.
        //--------------------------------------
        if (LogSwitch!.TraceVerbose || LogSwitch.TraceInfo)
        {
            return WriteEntry(information, System.Diagnostics.EventLogEntryType.Information);
        }
        return true;
    }

    /// <summary>
    /// Same filtering as the string overload, but the text is built from the exception by
    /// WriteExceptionEvent.
    /// </summary>
    public bool WriteInformation(System.Exception e, string strComment)
    {
        //--------------------------------------
        // Verbose allows information, warnings,
        // and errors.
        //--------------------------------------
        if (LogSwitch!.TraceVerbose || LogSwitch.TraceInfo)
        {
            return WriteExceptionEvent(e, strComment, System.Diagnostics.EventLogEntryType.Information);
        }
        return true;
    }
    /// <summary>
    /// TraceWarning is also true at Verbose, so a level of 4 (Information alone) still lets
    /// warnings through even though the Warning flag is not set.
    /// </summary>
    public bool WriteWarning(string warning)
    {
        if (!LogSwitch!.TraceWarning)
        {
            return true;
        }

        return WriteEntry(warning, System.Diagnostics.EventLogEntryType.Warning);
    }

    public bool WriteWarning(Exception e, string strComment)
    {
        if (!LogSwitch!.TraceWarning)
        {
            return true;
        }

        return WriteExceptionEvent(e, strComment, System.Diagnostics.EventLogEntryType.Warning);
    }

    public bool WriteWarning(Exception e)
    {
        if (!LogSwitch!.TraceWarning)
        {
            return true;
        }

        return WriteExceptionEvent(e, "", System.Diagnostics.EventLogEntryType.Warning);
    }

    /// <summary>
    /// TraceError is true for Error, Warning and Verbose, so any nonzero combination of the three
    /// flags enables errors.
    /// </summary>
    public bool WriteError(string error)
    {
        if (!LogSwitch!.TraceError)
        {
            return true;
        }

        return WriteEntry(error, System.Diagnostics.EventLogEntryType.Error);
    }

    public bool WriteException(Exception e, string strComment)
    {
        if (!LogSwitch!.TraceError)
        {
            return true;
        }

        return WriteExceptionEvent(e, strComment, System.Diagnostics.EventLogEntryType.Error);
    }

    public bool WriteException(Exception e)
    {
        if (!LogSwitch!.TraceError)
        {
            return true;
        }

        return WriteExceptionEvent(e, "", System.Diagnostics.EventLogEntryType.Error);
    }

    /// <summary>
    /// Public and not gated by LogSwitch, so a direct call writes whatever the level. The comment
    /// is followed by CRLF, then Message, Source and StackTrace are joined with no separator
    /// between them.
    /// </summary>
    public bool WriteExceptionEvent(Exception e, string strComment, System.Diagnostics.EventLogEntryType eType)
    {
        StringBuilder strBuf = new();

        if (!string.IsNullOrEmpty(strComment))
        {
            _ = strBuf.Append(strComment);
            _ = strBuf.Append("\r\n");
        }

        _ = strBuf.Append(e.Message);

        _ = strBuf.Append(e.Source);

        _ = strBuf.Append(e.StackTrace);

        return WriteEntry(strBuf.ToString(), eType);
    }

    /// <summary>
    /// Same level check as the shorter overload; the event ID and module are passed on to
    /// WriteEntry.
    /// </summary>
    public bool WriteInformation(string information, int eventID, string module)
    {
        //--------------------------------------
        // Verbose allows information, warnings,
        // and errors.
        //--------------------------------------
        if (LogSwitch!.TraceVerbose || LogSwitch.TraceInfo)
        {
            return WriteEntry(information, System.Diagnostics.EventLogEntryType.Information, eventID, module);
        }
        return true;
    }

    /// <summary>
    /// Information-level exception entry with an event ID and module; it returns true without
    /// writing when Information is filtered out.
    /// </summary>
    public bool WriteInformation(System.Exception e, string strComment, int eventID, string module)
    {
        //--------------------------------------
        // Verbose allows information, warnings,
        // and errors.
        //--------------------------------------
        if (LogSwitch!.TraceVerbose || LogSwitch.TraceInfo)
        {
            return WriteExceptionEvent(e, strComment, System.Diagnostics.EventLogEntryType.Information, eventID, module);
        }
        return true;
    }
    /// <summary>
    /// Writes only when TraceWarning is on and passes the event ID and module to WriteEntry.
    /// </summary>
    public bool WriteWarning(string warning, int eventID, string module)
    {
        if (!LogSwitch!.TraceWarning)
        {
            return true;
        }

        return WriteEntry(warning, System.Diagnostics.EventLogEntryType.Warning, eventID, module);
    }

    /// <summary>
    /// Warning-level exception entry with comment, event ID and module.
    /// </summary>
    public bool WriteWarning(Exception e, string strComment, int eventID, string module)
    {
        if (!LogSwitch!.TraceWarning)
        {
            return true;
        }

        return WriteExceptionEvent(e, strComment, System.Diagnostics.EventLogEntryType.Warning, eventID, module);
    }

    /// <summary>
    /// Same as the overload with a comment, with the comment left empty so no comment line is
    /// added.
    /// </summary>
    public bool WriteWarning(Exception e, int eventID, string module)
    {
        if (!LogSwitch!.TraceWarning)
        {
            return true;
        }

        return WriteExceptionEvent(e, "", System.Diagnostics.EventLogEntryType.Warning, eventID, module);
    }

    /// <summary>
    /// Writes only when TraceError is on and passes the event ID and module to WriteEntry.
    /// </summary>
    public bool WriteError(string error, int eventID, string module)
    {
        if (!LogSwitch!.TraceError)
        {
            return true;
        }

        return WriteEntry(error, System.Diagnostics.EventLogEntryType.Error, eventID, module);
    }

    /// <summary>
    /// Error-level exception entry with comment, event ID and module.
    /// </summary>
    public bool WriteException(Exception e, string strComment, int eventID, string module)
    {
        if (!LogSwitch!.TraceError)
        {
            return true;
        }

        return WriteExceptionEvent(e, strComment, System.Diagnostics.EventLogEntryType.Error, eventID, module);
    }

    /// <summary>
    /// Same as the overload with a comment, with the comment left empty.
    /// </summary>
    public bool WriteException(Exception e, int eventID, string module)
    {
        if (!LogSwitch!.TraceError)
        {
            return true;
        }

        return WriteExceptionEvent(e, "", System.Diagnostics.EventLogEntryType.Error, eventID, module);
    }

    /// <summary>
    /// Builds the text the same way as the overload without an ID, then adds the event ID and
    /// module.
    /// </summary>
    public bool WriteExceptionEvent(Exception e, string strComment, System.Diagnostics.EventLogEntryType eType, int eventID, string module)
    {
        StringBuilder strBuf = new();

        if (!string.IsNullOrEmpty(strComment))
        {
            _ = strBuf.Append(strComment);
            _ = strBuf.Append("\r\n");
        }

        _ = strBuf.Append(e.Message);

        _ = strBuf.Append(e.Source);

        _ = strBuf.Append(e.StackTrace);

        return WriteEntry(strBuf.ToString(), eType, eventID, module);
    }

    /// <summary>
    /// Clears IsError and then returns true in every case; no log is touched.
    /// </summary>
    public bool ClearIsEventLog()
    {
        IsError = false;

        if (IsError == true)
        {
            return false;
        }
        return true;
    }

    
    /// <summary>
    /// Like ClearIsEventLog, it only clears IsError and returns true.
    /// </summary>
    public bool DeleteIsEventLog()
    {
        IsError = false;

        if (IsError == true)
        {
            return false;
        }

        return true;
    }

    private bool IsFlagSet(int level,ELogLevel flag)
    {
        // This is true only when every bit of the flag is set in level. For None (0) it is always
        // true.
        if ((level & (int)flag) == (int)flag)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Bit flags combined into the int level; for example, 6 is Warning|Information.
    /// </summary>
    public enum ELogLevel
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Information = 4,
    }

	/// <summary>
	/// Setting it to true covers three cases: no listener yet creates one; an existing listener
	/// that is not registered is added again; a registered listener whose full path differs,
	/// compared without regard to case, is replaced. Errors are shown in a Windows Forms message
	/// box.
	/// </summary>
	public bool LogToFile
	{
        get { return bLogToFile; }
        set 
        {
            try
            {
                // Turn on logging...
                bLogToFile = value;

                if (value == true)
                {
                    // A relative file name is resolved against the process's current directory.
                    string newLogFilePath = Path.GetFullPath(strLogFileName);

                    if (cListenerLog == null)
                    {
                        cListenerLog = new TextWriterTraceListener(newLogFilePath);
                        logFilePath = newLogFilePath;
                        Trace.Listeners.Add(cListenerLog);
                    }
                    else if (!Trace.Listeners.Contains(cListenerLog))
                    {
                        Trace.Listeners.Add(cListenerLog);
                    }
                    else if (string.Compare(newLogFilePath, logFilePath, true) != 0)
                    {
                        Trace.Listeners.Remove(cListenerLog);
                        cListenerLog.Close();
                        cListenerLog = new TextWriterTraceListener(newLogFilePath);
                        logFilePath = newLogFilePath;
                        Trace.Listeners.Add(cListenerLog);
                    }
                }
                else
                {
                    // The closed listener stays in the field, so a later true takes the re-add
                    // branch and does not create a new one.
                    if (cListenerLog != null)
                    {
                        Trace.Listeners.Remove(cListenerLog);
                        cListenerLog.Close();
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        
        }
	}

    /// <summary>
    /// The constructors never call this setter, so eventLog stays null until it is set to true, and
    /// until then WriteEntry skips the event log. Setting it to false only stores the flag. Each
    /// true creates a new EventLog named after strEventLogName.
    /// </summary>
    public bool LogToNTEventLog
    {
        get { return bLogToNTEventLog; }
        set
        {
            bLogToNTEventLog = value;

            if (value == true)
            {
                eventLog = new EventLog(strEventLogName);

                bool bSourceExists;
                try
                {
                    // If this check throws, for example for lack of rights, the setter returns
                    // with eventLog assigned but no Source set.
                    bSourceExists = EventLog.SourceExists(strEventLogName);
                }
                catch (Exception)
                {
                    IsError = true;
                    Error = "Fatal error on event log " + strEventLogName;
                    return;
                }

                if (bSourceExists == false)
                {
                    try
                    {
                        // The same name is used as both the source and the log name; registering a
                        // source usually needs administrative rights.
                        EventLog.CreateEventSource(strEventLogName, strEventLogName);
                        eventLog.Source = strEventLogName;
                    }
                    catch (System.ArgumentException)
                    {
                        IsError = true;
                        Error = "Argument Exception+ Seieros event log";
                    }
                    catch (Exception)
                    {
                        IsError = true;
                        Error = "Fatal error on event log " + strEventLogName;
                    }
                }
                else
                {
                    eventLog.Source = strEventLogName;
                }
            }
        }
    }

	/// <summary>
	/// A new name takes effect only at the next LogToFile = true, which compares full paths.
	/// </summary>
	public string LogFilename
	{
        get { return strLogFileName; }
        set { strLogFileName = value; }
	}

    public bool ClearLogFile
    {
        get { return bClearLogFile; }
        set
        {
            bClearLogFile = value;

            // Setting this calls ClearLog(false) no matter which value is assigned.
            ClearLog(false);
        }
    }

	/// <summary>
	/// Kilobytes: 1 means files of 1024 bytes or more are cleared by an unforced ClearLog.
	/// </summary>
	public int MaxLogSize
	{
        get { return logFileMaxSize; }
        set { logFileMaxSize = value; }
	}

    /// <summary>
    /// Replacing this changes the log that WriteEntry and GetEventLogEntries use.
    /// </summary>
    public EventLog? WindowsEventLog
    {
        get { return eventLog; }
        set { eventLog = value; }
    }
	
	/// <summary>
	/// Unforced, it clears only when logFilePath is set, the file exists and its length is at least
	/// MaxLogSize*1024. With MaxLogSize 1, a 1500-byte file is cleared and a 900-byte file is kept.
	/// Exceptions are swallowed.
	/// </summary>
	public void ClearLog(bool bForce)
    {
        try
        {
            bool bForceClear= false;

            if (bForce == false)
            {
                if (!string.IsNullOrEmpty(logFilePath) && File.Exists(logFilePath))
                {
                    FileInfo logFileInfo = new FileInfo(logFilePath);
                    int maxSize = logFileMaxSize * 1024;
                    if (logFileInfo.Length >= maxSize)
                    {
                        bForceClear = true;
                    }
                }
            }
            else
            {
                bForceClear = true;
            }

            if (bForceClear == true)
            {
                // The listener is detached and closed before the delete so the file is not held
                // open, then a new listener at the same path is registered.
                Trace.Listeners.Remove(cListenerLog);
                cListenerLog!.Close();
                File.Delete(logFilePath);
                cListenerLog = new TextWriterTraceListener(logFilePath);
                Trace.Listeners.Add(cListenerLog);
            }
        }
        catch
        {
        }
    }

	/// <summary>
	/// maxEntries of -1 means no limit and 0 gives an empty string. Each entry becomes "type - time
	/// message instanceId" followed by CRLF, in the order the collection enumerates them. Because
	/// the result is assigned only after the loop, an exception returns an empty string.
	/// </summary>
	public string GetEventLogEntries(int maxEntries)
    {
        string strLogValues = string.Empty;
        try
        {
            if (eventLog != null)
            {
                string strLog = "";

                // Log Entries retrieved
                int count;
                count = 0;

                foreach (EventLogEntry logEntry in eventLog!.Entries)
                {
                    if (maxEntries != -1 && count >= maxEntries)
                    {
                        break;
                    }

                    strLog = strLog + logEntry.EntryType + " - " + logEntry.TimeWritten + " " + logEntry.Message + " " + logEntry.InstanceId + " \r\n";
                    count++;
                }

                strLogValues = strLog;
            }
            else
            {
                // With no event log open, one is opened (LogToNTEventLog) and an empty string is
                // returned.
                LogToNTEventLog = true;
            }
        }
        catch
        {

        }
        return strLogValues;
    }
    

}
