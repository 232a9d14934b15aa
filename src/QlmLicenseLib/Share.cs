/*
 * Describes one network share by server, share name, local path, type flags and remark, all fixed
 * at construction. The type flags decide whether the share counts as file-system storage, and that
 * decision gates both Root and MatchesPath. ToString builds the UNC name that Root falls back to
 * when no local path applies.
 */
using System;
using System.IO;
using static System.Net.Mime.MediaTypeNames;

namespace QlmLicenseLib {
    public class Share {
        private readonly string m_Server;
        private readonly string m_NetName;
        private readonly string m_Path;
        private readonly ShareType m_ShareType;
        private readonly string m_Remark;

        /// <summary>
        /// A share typed only as Special and named exactly IPC$ (case-sensitive) also gets the IPC
        /// flag, which later makes IsFileSystem false for it.
        /// </summary>
        public Share(string server, string netName, string path, ShareType shareType, string remark) {
            if (ShareType.Special == shareType && string.Compare("IPC$", netName) == 0) {
                shareType |= ShareType.IPC;
            }
            this.m_Server = server;
            this.m_NetName = netName;
            this.m_Path = path;
            this.m_ShareType = shareType;
            this.m_Remark = remark;
        }

        public string Server => m_Server;

        public string NetName => m_NetName;

        public string Path => m_Path;

        public ShareType ShareType => m_ShareType;

        public string Remark => m_Remark;

        /// <summary>
        /// The Device, IPC and Printer flags each rule a share out. Special passes only when it is
        /// the sole flag and the name is non-empty: Special alone with the name C$ yields true,
        /// while Special combined with any other flag yields false. A share with none of these
        /// flags counts as file system.
        /// </summary>
        public bool IsFileSystem {
            get {
                if ((this.m_ShareType & ShareType.Device) != 0) {
                    return false;
                }
                if ((this.m_ShareType & ShareType.IPC) != 0) {
                    return false;
                }

                if ((this.m_ShareType & ShareType.Printer) != 0) {
                    return false;
                }

                if ((this.m_ShareType & ShareType.Special) != 0) {
                    if (ShareType.Special == this.m_ShareType) {
                        if (this.m_NetName != null && this.m_NetName != "") {
                            return true;
                        }
                    }
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// Returns null for shares that are not file system. A share with no server and a non-empty
        /// path opens its local path; otherwise the UNC name from ToString is used, so server FS1
        /// and name docs give \\FS1\docs.
        /// </summary>
        public DirectoryInfo Root {
            get {
                if (this.IsFileSystem) {
                    if (this.m_Server == "" || this.m_Server == null) {
                        if (this.m_Path == "" || m_Path == null) {
                            return new DirectoryInfo(this.ToString());
                        } else {
                            return new DirectoryInfo(this.m_Path);
                        }
                    } else {
                        return new DirectoryInfo(this.ToString());
                    }
                } else {
                    return null;
                }
            }
        }
        /// <summary>
        /// An empty or null server stands for this machine, so Environment.MachineName fills the
        /// server part.
        /// </summary>
        public override string ToString() {
            if (this.m_Server == "" || this.m_Server == null) {
                return string.Format(@"\\{0}\{1}", Environment.MachineName, this.m_NetName);
            } else {
                return string.Format(@"\\{0}\{1}", this.m_Server, this.m_NetName);
            }
        }

        /// <summary>
        /// Does a case-insensitive prefix test against the share's local path by upper-casing both
        /// strings. An empty or null path matches any file-system share, and a share without a
        /// local path matches no non-empty path. For example, local path C:\Data matches
        /// c:\data\reports.
        /// </summary>
        public bool MatchesPath(string path) {
            if (!this.IsFileSystem) {
                return false;
            }
            if (path == "" || path == null) {
                return true;
            }
            return m_Path != null && path.ToUpper().StartsWith(m_Path.ToUpper());
        }
    }
}
