/*
 * Holds an error message, an integer offline period and a server error code as plain read-write
 * properties for event handlers to read.
 */
namespace QlmLicenseLib
{
	public class OfflinePeriodExceeded_EventArgs : IOfflinePeriodExceeded_EventArgs
	{
        private string m_ErrorMessage;
		private int m_OfflinePeriod;
		private EServerErrorCode m_ErrorCode;

		public string ErrorMessage
		{
			get { return m_ErrorMessage; }
			set { m_ErrorMessage = value; }
		}

		public int OfflinePeriod
		{
			get { return m_OfflinePeriod; }
			set { m_OfflinePeriod = value; }
		}

		public EServerErrorCode ErrorCode
		{
			get { return m_ErrorCode; }
			set { m_ErrorCode = value; }
		}
    }
}
