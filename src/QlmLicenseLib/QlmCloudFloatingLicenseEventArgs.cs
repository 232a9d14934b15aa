/*
 * Carries an error message and error code for cloud floating license events, exposed to COM under
 * a fixed ProgId and GUID and hidden from designers and the toolbox.
 */
using System;

namespace QlmLicenseLib
{
    [System.Runtime.InteropServices.ProgId("Bratelor.QlmCloudFloatingLicenseEventArgs")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("613BACDE-539A-4E2E-96F5-68A6783059D5")]
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public class QlmCloudFloatingLicenseEventArgs : EventArgs, IQlmCloudFloatingLicenseEventArgs
    {
        /// <summary>
        /// These defaults give a parameterless instance an empty message and the Undefined code,
        /// not null.
        /// </summary>
        private string errorMessage = string.Empty;
        private QlmCloudFloatingLicenseErrorCode errorCode = QlmCloudFloatingLicenseErrorCode.Undefined;

        public QlmCloudFloatingLicenseEventArgs()
        {
        }

        public QlmCloudFloatingLicenseEventArgs(string errorMessage, QlmCloudFloatingLicenseErrorCode errorCode)
        {
            // Both values are stored as given, so a null message passed here stays null.
            this.errorMessage = errorMessage;
            this.errorCode = errorCode;
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public QlmCloudFloatingLicenseErrorCode ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }
}
