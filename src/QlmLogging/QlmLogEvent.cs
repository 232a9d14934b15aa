/*
 * Writes timestamped event lines to a single shared log file through one static writer that every
 * caller uses under a lock. The first LogEvent call after the path is set, or after Dispose, opens
 * the file for appending and first writes header lines naming the logging module and the
 * assemblies in use. If opening fails, it retries under numbered file names. All errors are
 * swallowed, so logging never throws to the caller.
 */
using System.Diagnostics;
using System.Reflection;

namespace QlmLogging
{
    /// <summary>
    /// Log QLM event.
    /// </summary>
    public class QlmLogEvent : IDisposable
    {
        /// <summary>
        /// Changing this path only matters when the writer is next opened; a writer that is already
        /// open keeps writing to its old file until Dispose clears it.
        /// </summary>
        private static string logFile = string.Empty;

        private static StreamWriter? writer = null;

        /// <summary>
        /// Guards both the writer and logFile, since LogEvent can rewrite the path while it
        /// retries.
        /// </summary>
        private static readonly object writerLock = new object();

        /// <summary>
        /// QLM log file.
        /// </summary>
        public static string QlmLogFile
        {
            get
            {
                return logFile;
            }
            set
            {
                logFile = value;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public virtual void Dispose()
        {
            // Closes the writer shared by all instances, so the next LogEvent reopens the file at
            // the current logFile path.
            lock (writerLock)
            {
                if (writer != null)
                {
                    try
                    {
                        writer?.Close();
                    }
                    catch
                    {
                    }
                    writer = null;
                }
            }
        }

        /// <summary>
        /// Log an event.
        /// </summary>
        /// <param name="eType">event type</param>
        /// <param name="eventID">event ID</param>
        /// <param name="module">module</param>
        /// <param name="msg">message</param>
        public static void LogEvent(EventLogEntryType eType, int eventID, string module, string msg)
        {
            string? folder;
            string name;
            string ext;
            int numTries = 0;

            lock (writerLock)
            {
                try
                {
                    // An empty path turns logging off, and the call returns without writing
                    // anything.
                    if (!string.IsNullOrEmpty(logFile))
                    {
                        if (writer == null)
                        {
                            // The name parts come from the path before any retry, so retry names
                            // are not stacked on each other.
                            folder = Path.GetDirectoryName(logFile);
                            name = Path.GetFileNameWithoutExtension(logFile);
                            ext = Path.GetExtension(logFile);
                            numTries = 0;
                            while (numTries < 100)
                            {
                                try
                                {
                                    writer = new StreamWriter(Path.GetFullPath(logFile), true);
                                    writer.AutoFlush = true;
                                    Assembly exeAssembly = Assembly.GetExecutingAssembly();
                                    Assembly? entryAssembly = Assembly.GetEntryAssembly();
                                    if (exeAssembly != null)
                                    {
                                        // The header uses event ID "0" and records the assembly's
                                        // name, version and file location. A second line is
                                        // written only when the entry assembly differs.
                                        string exeData = string.Format("{0} (I) :: {1} :: {2} :: {3} :: Version: {5} ({4}) [{6}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EventLogEntryType.Information.ToString(), "0", module, exeAssembly.GetName().Name, exeAssembly.GetName().Version?.ToString(), exeAssembly.Location);
                                        writer.WriteLine(exeData);
                                    }
                                    if (entryAssembly != null && entryAssembly != exeAssembly)
                                    {
                                        string entryData = string.Format("{0} (I) :: {1} :: {2} :: {3} :: Version: {5} ({4}) [{6}]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EventLogEntryType.Information.ToString(), "0", module, entryAssembly.GetName().Name, entryAssembly.GetName().Version?.ToString(), entryAssembly.Location);
                                        writer.WriteLine(entryData);
                                    }
                                    break;
                                }
                                catch
                                {
                                    // The retry number is the count before it is incremented. For
                                    // example, "logs/app.txt" becomes "logs/app.0.txt", then
                                    // "logs/app.1.txt", and so on, up to 100 tries.
                                    logFile = Path.Combine(folder ?? string.Empty, name + "." + numTries + ext);
                                }
                                numTries++;
                            }
                        }
                        // If all 100 tries fail, the writer stays null and this message is
                        // dropped.
                        if (writer != null)
                        {
                            string log = string.Format("{0} (I) :: {1} :: {2} :: {3} :: {4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), eType.ToString(), eventID.ToString(), module, msg);
                            writer.WriteLine(log);
                        }
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
