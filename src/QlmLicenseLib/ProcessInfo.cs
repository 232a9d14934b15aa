namespace QlmLicenseLib
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// This class encapsulates process information and implements a couple methods to
    /// retrieve process information.
    /// </summary>
    public class ProcessInfo
    {
        /// <summary>
        /// All fields are set once in the constructor and only exposed through read-only
        /// properties.
        /// </summary>
        int pid;
        int sessionId;
        string pName;
        string owner;
        string domain;
        string sidType;

        /// <summary>
        /// The account, domain and type strings come from the SID lookup and are empty when it
        /// resolved nothing.
        /// </summary>
        public ProcessInfo(int pid, int sessionid, string processname, string account, string domain, string sidtype)
        {
            this.pid = pid;
            this.sessionId = sessionid;
            this.pName = processname;
            this.owner = account;
            this.domain = domain;
            this.sidType = sidtype;
        }

        /// <summary>
        /// Process ID of the current process.
        /// </summary>
        [Description("Processus ID.")]
        public int Pid { get { return pid; } }

        /// <summary>
        /// ID of the user session in which the process is running.
        /// </summary>
        [Description("ID de la session.")]
        public int SessionId { get { return sessionId; } }

        /// <summary>
        /// Module name of the process.
        /// </summary>
        [Description("Nom du processus.")]
        public string ProcessName { get { return pName; } }

        /// <summary>
        /// Login of the user account that launched the process.
        /// </summary>
        [Description("Compte parent.")]
        public string Account { get { return owner; } }

        /// <summary>
        /// Name of the domain used by the user to login.
        /// </summary>
        [Description("Domaine parent.")]
        public string Domain { get { return domain; } }

        /// <summary>
        /// Type of account being used.
        /// </summary>
        [Description("Type du SID.")]
        public string SIDType { get { return sidType; } }
    }
}
