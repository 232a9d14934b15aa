namespace QlmLicenseLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// This class detects whether the assembly running on a terminal server or not
    /// and returns the session id of the terminal client. You can also retrieve the
    /// id of the domain used by users to login to terminal server.
    /// </summary>
    public static class IsTerminalServer
    {
        private const Int32 WTS_CURRENT_SERVER_HANDLE = 0;

        /// <summary>Returns a flag value that specifies whether the current session is a terminal server session or not.</summary>
        /// <remarks>A terminal server session is a session that is managed by terminal services.</remarks>
        /// <returns>A flag value that specifies whether the current session is a terminal server session or not.<br />A value of "True" indicates a terminal server session.</returns>
        public static bool IsRunningOnTerminalServer()
        {
            // Initialize Terminal Server API Enumeration to -1
            Int32 WTS_CURRENT_SERVER_HANDLE = -1;

            UInt32 terminalProtocol;

            // Must give address to a null pointer (thus the extra IntPtr declaration)
            IntPtr ppTerminalProtocol = IntPtr.Zero;

            // Check to see if we are on a Terminal Server Session
            WTSQuerySessionInformation(IntPtr.Zero, WTS_CURRENT_SERVER_HANDLE, WtsInfoClass.WTSClientProtocolType, out ppTerminalProtocol, out terminalProtocol);

            // Get the Value if one is returned
            Int32 pTerminalProtocol = Marshal.ReadInt32(ppTerminalProtocol);

            // The protocol type read here is 0 for a console session; 1 and 2 are the remote
            // client protocols, so any non-zero known value means the process runs in a remote
            // desktop session.
            switch (pTerminalProtocol)
            {
                case 1:
                    return true;

                case 2:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>Gets the ID of the terminal services session in which the current process is running.</summary>
        /// <remarks>Each user who connects to the computer running terminal services establishes a session.</remarks>
        /// <returns>The session ID.</returns>
        public static int GetTerminalServerSessionID()
        {
            IntPtr ppSessionID = IntPtr.Zero;
            uint bytes;

            // WTS_CURRENT_SESSION_ID is -1, which asks the API about the session of the calling
            // process instead of a fixed session number.
            WTSQuerySessionInformation(IntPtr.Zero, WTS_CURRENT_SESSION_ID, WtsInfoClass.WTSSessionId, out ppSessionID, out bytes);

            // The returned buffer holds one 32-bit session id, so only the first four bytes are
            // read.
            return Marshal.ReadInt32(ppSessionID);
        }

        /// <summary>Retrieves the client name associated with the current terminal server session.</summary>
        /// <remarks>The function returns a blank string if a Microsoft Terminal Server is not running on this machine.</remarks>
        /// <returns>The client name.</returns>
        public static string GetTerminalServerClientNameWTSAPI()
        {
            IntPtr ppName = IntPtr.Zero;
            uint bytes;

            // Starts as an empty string so the method returns a string rather than null when
            // nothing is read.
            string clientName = "";

            try
            {
                // Session -1 again means the caller's own session; the name comes back as a
                // null-terminated ANSI string.
                WTSQuerySessionInformation(IntPtr.Zero, -1, WtsInfoClass.WTSClientName, out ppName, out bytes);
                clientName = Marshal.PtrToStringAnsi(ppName);
            }
            finally
            {
                ppName = IntPtr.Zero;
            }

            return clientName;
        }

        /// <summary>Gets the number of application instances.</summary>
        /// <remarks>On a Windows Terminal Server, the number of instances includes only the instances on the local server, after they have connected to the server.</remarks>
        /// <returns>The number of instances for the specified application.</returns>
        public static int GetNumberOfInstances(out Hashtable appInstances)
        {
            ProcessInfo inst;
            appInstances = new Hashtable();

            // Only the file name part of the launch path is kept, so it can be compared with the
            // bare process names the enumeration returns.
            string processname = Path.GetFileName(Environment.GetCommandLineArgs()[0]);

            // A file name of just ".exe" cannot match a real process name, so the current process
            // alone is counted.
            if (string.Compare(processname, ".exe", true) == 0)
                return 1;

            // Get all processes
            ProcessInfo[] processes = GetAllAccountProcesses();

            for (int i = 0; i < processes.Length; i++)
            {
                // Names are compared without regard to case, so "App.exe" and "APP.EXE" count as
                // the same program.
                if (processes[i].ProcessName.ToLower() != processname.ToLower()) continue;

                inst = processes[i];
                // The key joins account and session, for example "User1-2", so several copies run
                // by one user in one session count once.
                string keyname = string.Format("{0}-{1}", inst.Account, inst.SessionId);

                // The first process seen for a key is kept; later duplicates are ignored instead
                // of throwing from Hashtable.Add.
                if (!appInstances.Contains(keyname))
                    appInstances.Add(keyname, inst);
            }

            // The result is the number of distinct account and session pairs, not the raw number
            // of matching processes.
            return appInstances.Count;
        }

        /// <summary>Gets all active process information on the terminal server.</summary>
        /// <returns>An array of process information.</returns>
        [System.Security.SecuritySafeCritical]
        public static ProcessInfo[] GetAllAccountProcesses()
        {
            IntPtr serverHandle = IntPtr.Zero;
            int processCount = -1;

            List<ProcessInfo> appInstances = new List<ProcessInfo>();

            IntPtr processInfo = IntPtr.Zero;

            try
            {
                // Try to retrieve the processes in the server passed as parameter
                bool enumerated = WTSEnumerateProcesses(IntPtr.Zero, 0, 1, ref serverHandle, ref processCount);
                // The start of the buffer is saved because serverHandle is advanced inside the
                // loop, and the memory must be freed from its first address.
                processInfo = serverHandle;
                if (enumerated)
                {
                    // We can start to interpret the values returned in the "pointer"
                    for (int i = 0; i < processCount; i++)
                    {
                        // Each record is copied from unmanaged memory; the field order of
                        // ProcessInfoRecord decides how the bytes are read.
                        ProcessInfoRecord wtspi = (ProcessInfoRecord)Marshal.PtrToStructure(serverHandle, typeof(ProcessInfoRecord));
                        int processId = wtspi.ProcessId;
                        int sessionId = wtspi.SessionId;
                        string accountName = "";
                        string domainName = "";
                        SID_NAME_USE ownerType = 0;
                        string processName = Marshal.PtrToStringUni(wtspi.ProcessNamePointer);
                        GetAccountFromSID(wtspi.UserSidPointer, ref accountName, ref domainName, ref ownerType);
                        // Moves to the next record; on a 64-bit process the stride is 4 + 4 + 8 +
                        // 8 = 24 bytes.
                        serverHandle = serverHandle + Marshal.SizeOf(typeof(ProcessInfoRecord));
                        appInstances.Add(new ProcessInfo(processId, sessionId, processName, accountName, domainName, ownerType.ToString()));
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Frees the whole array that the enumeration allocated, once, from its saved
                // start.
                if (processInfo != IntPtr.Zero) { WTSFreeMemory(processInfo); }
                // The cache is filled and marked as set even after a failure, so later lookups
                // reuse whatever was gathered, which may be an empty list.
                _totalInstances = appInstances;
                _runningOnTS_set = true;
            }

            return appInstances.ToArray();
        }

        /// <summary>Retrieve process information from the specified process name.</summary>
        /// <param name="processname">The process name for which you need the information.</param>
        /// <returns>Detailed ProcessInformation object representing the process retrieved.</returns>
        public static ProcessInfo RetrieveProcessInfo(string processname)
        {
            // The process list is built only on first use; later calls search the cached snapshot,
            // not the live process table.
            if (!_runningOnTS_set) GetAllAccountProcesses();

            // The search value goes into a static field read by the predicate, so concurrent calls
            // can overwrite each other's search value.
            _processName = processname;
            // List.Find returns null when no process has this exact, case-sensitive name.
            return _totalInstances.Find(new Predicate<ProcessInfo>(FindProcessFromName));
        }

        /// <summary>Retrieve process information from the specified process ID.</summary>
        /// <param name="pid">The process ID of the process that needs to be retrieved.</param>
        /// <returns>Detailed ProcessInformation object representing the process retrieved.</returns>
        public static ProcessInfo RetrieveProcessInfo(int pid)
        {
            // Same lazy fill as the name lookup; a process started after the snapshot is not
            // found.
            if (!_runningOnTS_set) GetAllAccountProcesses();

            _pid = pid;
            return _totalInstances.Find(new Predicate<ProcessInfo>(FindProcessFromPID));
        }

        #region internal functions
        /// <summary>
        /// Flag that checks if the list of processes has already been initialized
        /// </summary>
        static bool _runningOnTS_set = false;

        /// <summary>
        /// -1 is the value the session API takes to mean the current session.
        /// </summary>
        static int WTS_CURRENT_SESSION_ID = -1;

        /// <summary>
        /// Name of the process we are looking for
        /// </summary>
        static string _processName;

        /// <summary>
        /// Process ID of the process we are looking for
        /// </summary>
        static int _pid;

        /// <summary>
        /// List containing all the process retrieved from the computer
        /// </summary>
        static List<ProcessInfo> _totalInstances = new List<ProcessInfo>();

        /// <summary>
        /// Function used to search the list of running processes based on the process name.
        /// </summary>
        /// <param name="a">Process information that will be compared.</param>
        /// <returns>True if the element has been found, false otherwise.</returns>
        static private bool FindProcessFromName(ProcessInfo a)
        {
            if (a.ProcessName == _processName)
                return true;

            return false;
        }

        /// <summary>
        /// Function used to search the list of running processes based on the process ID.
        /// </summary>
        /// <param name="a">Process information that will be compared.</param>
        /// <returns>True if the element has been found, false otherwise.</returns>
        static private bool FindProcessFromPID(ProcessInfo a)
        {
            Int32 p = a.Pid;
            if (Int32.Equals(p, _pid))
                return true;

            return false;
        }

        [System.Security.SecuritySafeCritical]
        private static void GetAccountFromSID(IntPtr SID, ref string account, ref string domain, ref SID_NAME_USE SIDType)
        {
            // The first lookup passes zero lengths only to learn the required buffer sizes.
            StringBuilder name = new StringBuilder();
            int cchName = 0;
            int cchRefDomain = 0;
            SID_NAME_USE sidType = 0;

            StringBuilder refDomain = new StringBuilder();

            LookupAccountSid(null, SID, name, ref cchName, refDomain, ref cchRefDomain, out sidType);

            // The buffers are rebuilt with the sizes the first call reported, so the second call
            // has room for both names.
            name = new StringBuilder(cchName);
            refDomain = new StringBuilder(cchRefDomain);

            LookupAccountSid(null, SID, name, ref cchName, refDomain, ref cchRefDomain, out sidType);

            account = name.ToString();
            domain = refDomain.ToString();
            SIDType = sidType;
        }

        #region SID_NAME_USE enum

        /// <summary>
        /// The values must match the native account type numbers, since the API writes them
        /// directly into this enum.
        /// </summary>
        internal enum SID_NAME_USE
        {
            SidTypeUser = 1,
            SidTypeGroup = 2,
            SidTypeDomain = 3,
            SidTypeAlias = 4,
            SidTypeWellKnownGroup = 5,
            SidTypeDeletedAccount = 6,
            SidTypeInvalid = 7,
            SidTypeUnknown = 8,
            SidTypeComputer = 9
        }

        /// <summary>
        /// Field order and sizes must match the native process record layout, or every record after
        /// the first is read from the wrong offset.
        /// </summary>
        struct ProcessInfoRecord
        {
            public Int32 SessionId;
            public Int32 ProcessId;
            public IntPtr ProcessNamePointer;
            public IntPtr UserSidPointer;
        }
        #endregion

        #region WtsInfoClass enum
        /// <summary>
        /// The native call uses the member's position as its number, starting at 0, so members must
        /// not be reordered or inserted.
        /// </summary>
        internal enum WtsInfoClass
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }
        #endregion

        #region WTSAPI
        /// <summary>
        /// Retrieve the list of services running on Windows Terminal Server
        /// </summary>
        /// <param name="hServer">Server ID for which we want the list of services.</param>
        /// <param name="Reserved">Reserved value that need to be set to zero.</param>
        /// <param name="Version">Version must be one in this implementation.</param>
        /// <param name="ppProcessInfo">Process information recevied.</param>
        /// <param name="pCount">Number of processes contained in ppProcessInfo</param>
        /// <returns>True if the function executed correctly, false otherwise.</returns>
        [DllImport("wtsapi32.dll", EntryPoint = "WTSEnumerateProcessesW", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool WTSEnumerateProcesses(System.IntPtr hServer, int Reserved, int Version, ref IntPtr ppProcessInfo, ref int pCount);

        /// <summary>
        /// Free the memory allocated by other Terminal Server API functions.
        /// </summary>
        /// <param name="pMemory">Pointer to the memory buffer that need to be released.</param>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        static extern void WTSFreeMemory(
            System.IntPtr pMemory
            );

        [DllImport("advapi32.dll", EntryPoint = "LookupAccountSidW", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool LookupAccountSid(
            string lpSystemName,
            System.IntPtr lpSid,
            System.Text.StringBuilder lpName,
            ref int cchName,
            System.Text.StringBuilder lpReferencedDomainName,
            ref int cchReferencedDomainName,
            out SID_NAME_USE peUse);

        /// <summary>
        /// The returned buffer is owned by the API; its format depends on the information class
        /// asked for.
        /// </summary>
        [DllImport("Wtsapi32.dll", SetLastError = true)]
        static extern bool WTSQuerySessionInformation(System.IntPtr hServer, int sessionId, WtsInfoClass wtsInfoClass, out IntPtr ppBuffer, out uint pBytesReturned);
        #endregion
        #endregion internal functions
    }
}
