/*
 * Holds one node's record as plain get/set properties over private fields: names, activation and
 * expiration dates, an offline flag with start date and duration, and one user data string.
 * Nothing validates or links values, so callers keep them consistent.
 */
using System;

namespace QlmLicenseLib
{
    public class NodeInfo
    {
        private string nodeName;
        private string computerName;
        /// <summary>
        /// Unset DateTime fields stay DateTime.MinValue, easily mistaken for a real date.
        /// </summary>
        private DateTime activationDate;
        private bool offline;
        private DateTime offlineStartDate;
        /// <summary>
        /// Defaults to zero and is not tied to Offline.
        /// </summary>
        private int offlineDuration;
        private string userData1;
        private DateTime expirationDate;
        public string NodeName { get => nodeName; set => nodeName = value; }
        public string ComputerName { get => computerName; set => computerName = value; }
        public DateTime ActivationDate { get => activationDate; set => activationDate = value; }
        public bool Offline { get => offline; set => offline = value; }
        public DateTime OfflineStartDate { get => offlineStartDate; set => offlineStartDate = value; }
        public int OfflineDuration { get => offlineDuration; set => offlineDuration = value; }
        public string UserData1 { get => userData1; set => userData1 = value; }
        public DateTime ExpirationDate { get => expirationDate; set => expirationDate = value; }
    }
}
