using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// Handler of QlmFloatingBase.OnFloatingLicenseViolation.
    /// </summary>
    public delegate void QlmFloatingLicenseEventHandler(object sender, QlmFloatingLicenseViolationEventArgs e);

    /// <summary>
    /// Handler of QlmCloudFloatingLicenseHelper.OnCloudFloatingLicenseEvent.
    /// </summary>
    public delegate void QlmCloudFloatingLicenseEventHandler(object sender, ref IQlmCloudFloatingLicenseEventArgs e);

    /// <summary>
    /// Native callback set through QlmCloudFloatingLicenseHelper.SetCloudFloatingLicenseCallback.
    /// </summary>
    public delegate void QlmCloudFloatingLicenseCallback(ref IQlmCloudFloatingLicenseEventArgs e);

    /// <summary>
    /// The status and message of a floating node whose seat was lost or came back.
    /// </summary>
    public class QlmFloatingLicenseViolationEventArgs : EventArgs
    {
        public QlmFloatingLicenseViolationEventArgs(QlmActivationStatus activationStatus, string information)
        {
            ActivationStatus = activationStatus;
            Information = information;
        }

        public QlmActivationStatus ActivationStatus { get; private set; }

        public string Information { get; private set; }
    }
}
