/*
 * Three event-argument classes report the outcome of an activation, a deactivation or a
 * floating-license registration through public fields: the keys, the computer ID, a status and a
 * message.
 */
using System;

namespace QlmControls.v10
{
    public class ActivateEventArgs : EventArgs
    {
        public string activationKey;
        public string computerKey;
        public string computerID;
        /// <summary>
        /// Only this class carries a license-status value as its status; the other two use a bool.
        /// </summary>
        public QlmLicenseLib.ELicenseStatus status;
        public string message;
    }
    public class DeactivateEventArgs : EventArgs
    {
        public string activationKey;
        public string computerKey;
        public string computerID;
        public bool status;
        public string message;
    }
    public class RegisterFloatingLicenseEventArgs : EventArgs
    {
        public string activationKey;
        public string computerKey;
        public string computerID;
        public bool status;
        public string message;
    }
}
