using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace QlmLicenseLib
{
	/// <summary>
	/// Represents the .NET base object for floating licensing.
	/// </summary>
	[ProgId("Bratelor.QlmFloatingBase")]
	[Guid("4BE11A35-F988-46FF-A3CE-D77B28AC463D")]
	[ComVisible(true), ToolboxItem(false), DesignTimeVisible(false)]
	public class QlmFloatingBase : IQlmFloatingLicenseMgr
	{
		/// <summary>
		/// Raised when floating node license has been invalidated.
		/// </summary>
		public event QlmFloatingLicenseEventHandler QlmFloatingLicenseViolationEvent = null;
		/// <summary>
		/// Raised when floating node license has been invalidated.
		/// </summary>
		public event QlmFloatingLicenseEventHandler OnFloatingLicenseViolation
		{
			add
			{
				// The first subscriber is added without a lock, because there is no delegate yet
				// to lock on.
				if (QlmFloatingLicenseViolationEvent == null)
				{
					QlmFloatingLicenseViolationEvent += value;
				}
				else //make the += thread-safe
				{
					// The current delegate instance is used as the lock object. Adding a handler
					// makes a new delegate, so later callers lock on a different object than
					// earlier ones.
					var handler = QlmFloatingLicenseViolationEvent;
					bool locked = false;
					try
					{
						Monitor.Enter(handler, ref locked);
						// Under the lock, the handler is added only if the event has become null
						// in the meantime.
						if (QlmFloatingLicenseViolationEvent == null)
						{
							QlmFloatingLicenseViolationEvent += value;
						}
					}
					finally
					{
						if (locked) Monitor.Exit(handler);
					}
				}
			}
			remove
			{
				// Removing from a null event does nothing, so the lock is taken only when there is
				// a delegate to remove from.
				if (QlmFloatingLicenseViolationEvent != null)
				{
					var handler = QlmFloatingLicenseViolationEvent;
					bool locked = false;
					try
					{
						Monitor.Enter(handler, ref locked);
						QlmFloatingLicenseViolationEvent -= value;
					}
					finally
					{
						if (locked) Monitor.Exit(handler);
					}
				}
			}
		}

		#region File Version

		/// <summary>
		/// FILE_VERSION holds the class name.
		/// </summary>
		const string FILE_VERSION = "QlmFloatingBase";

		#endregion File Version

		private System.Timers.Timer m_ValidationTimer;

		/// <summary>
		/// VF_ values run from 0 for an error up to 4, each comment giving the meaning.
		/// </summary>
		const int VF_EXPIRED_LICENSE_NO_GRACE = 4; // expired license with no grace period
		const int VF_NO_LICENSE = 3; // no valid license
		const int VF_VALID_WITH_GRACE_PERIOD = 2; // valid license, but with grace period
		const int VF_VALID = 1;
		const int VF_ERROR = 0;

		private const string PUBLIC_KEY = "YOUR_RSA_KEY_XML";

		//RSA Public Key for C# and Java
		private const string PUBLIC_KEY_JAVA = @"<RSAKeyValue><Modulus>upjybG5w9jD/gbfuQhXUXuQD8MsuJPadj+cpa6QM6TL8+Li0Ew+iJvIq8o2h5UCYRlg9kZoorHLJ3HItz1YSLTfoXk1aUOHJPY7O4GlMJYsaGAQ83kyE/+7jp37qr0bevgpC8g813GdK4oleUOKZoUNcuEbw3++B1GO4RCOsvi0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		protected QlmFloatingLicenseValidator licenseValidator;

		/// <summary>
		/// Separator and timestamp format for user data strings.
		/// </summary>
		protected const string USERDATA_SEPARATOR = "::";
		protected const string USERDATA_DATEFORMAT = "yyyy-MM-dd HH:mm:ss";
		/// <summary>
		/// Same pattern that SetOfflineModeEx writes in slot 2. The offline start time only parses
		/// back if both stay identical, including the invariant culture and the 12-hour clock with
		/// AM/PM.
		/// </summary>
		protected const string DATE_FORMAT = "yyyy/MM/dd hh:mm:ss.fff tt";

		private bool m_OrigValidationTimerEnabled = true;
		private QlmWebServiceUtils webServiceUtils = new QlmWebServiceUtils();

		protected string activationKey = string.Empty;
		protected string computerKey = string.Empty;
		protected string computerID = string.Empty;
		protected int majorVersion = -1;
		protected int minorVersion = -1;
		protected string dbPath = string.Empty;
		protected string computerName = string.Empty;
		protected string _nodeName = string.Empty;

		#region Properties

		/// <summary>
		/// Gets or sets the license object.
		/// </summary>
		/// <value>The license object.</value>
		public virtual IQlmLicense QlmLicenseObject
		{
			get { return licenseValidator.License; }
			// The setter casts, so only a QlmLicense instance can be assigned. Any other
			// IQlmLicense throws InvalidCastException.
			set { licenseValidator.License = (QlmLicense)value; }
		}

		/// <summary>
		/// Gets or sets the settings file used by the underlying library when not running in .NET
		/// </summary>
		/// <value>The settings file.</value>
		public virtual string SettingsFile
		{
			// The setter ignores its value.
			set { }
		}



		/// <summary>
		/// Gets or sets the name of the node.  In LAN mode, this is the computer name.
		/// </summary>
		/// <value>The name of the node.</value>
		public virtual string NodeName
		{
			get { return _nodeName; }
			set { _nodeName = value; }
		}

		/// <summary>
		/// Gets the name of the node.  In LAN mode, this is the computer name.
		/// </summary>
		/// <returns></returns>
		public virtual string GetFloatingNodeName()
		{
			return _nodeName;
		}

		/// <summary>
		///  Sets the name of the node.
		/// </summary>
		/// <param name="nn"></param>
		public virtual void SetFloatingNodeName(string nn)
		{
			_nodeName = nn;
		}


		/// <summary>
		/// Gets or sets a value indicating whether the periodic license validation timer is enabled. The default value is true.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [validation timer enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool ValidationTimerEnabled
		{
			get { return m_ValidationTimer.Enabled; }
			set
			{
				if (value)
				{
					m_ValidationTimer.Start();
				}
				else
				{
					m_ValidationTimer.Enabled = false;
					m_ValidationTimer.Stop();
				}
			}
		}

		/// <summary>
		/// Gets or sets the validation timer interval in seconds.  The default is 20 seconds.
		/// </summary>
		/// <value>The validation timer interval in seconds.</value>
		public double ValidationTimerInterval
		{
			// The Timer works in milliseconds and this property in seconds. For example, 20000 ms
			// reads as 20 and a value of 30 is stored as 30000.
			get { return m_ValidationTimer.Interval / 1000; }
			set { m_ValidationTimer.Interval = value * 1000; }
		}

		/// <summary>
		/// Gets or sets the concurrent access maximum retries.  The default is 5.
		/// </summary>
		/// <value>The concurrent access retries.</value>
		public int ConcurrentAccessRetries { get; set; } = 5;

		/// <summary>
		/// Gets or sets a value indicating whether [enable automatic registration] occurs
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [enable automatic registration]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableAutomaticRegistration { get; set; } = true;

		/// <summary>
		/// Gets or sets the wait in ms between retries.  The default is 50 ms
		/// </summary>
		/// <value>The wait between retries.</value>
		public int WaitBetweenRetries { get; set; } = 50;

		/// <summary>
		/// Gets or sets the remove node timeout.  In other words, how many minutes of inactivity before the license is freed.
		/// </summary>
		/// <value>The remove node timeout.</value>
		public int RemoveNodeTimeout { get; set; } = -1;

		/// <summary>
		/// Gets or sets the database provider.
		/// </summary>
		/// <value>The database provider.</value>
		public string DbProvider { get; set; } = string.Empty;

		/// <summary>
		/// Gets the database provider.
		/// </summary>
		/// <returns></returns>
		public string GetFloatingDBProvider()
		{
			return DbProvider;
		}

		/// <summary>
		/// Sets the database provider.
		/// </summary>
		/// <param name="dbp"></param>
		public void SetFloatingDbProvider(string dbp)
		{
			DbProvider = dbp;
		}

		/// <summary>
		/// Gets or sets a value indicating whether different versions are allowed.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if different versions are allowed; otherwise, <c>false</c>.
		/// </value>
		public bool AllowDifferentVersions
		{
			// With no validator, this reads as false and assignments are dropped.
			get { return licenseValidator != null && licenseValidator.AllowDifferentVersions; }
			set { if (licenseValidator != null) licenseValidator.AllowDifferentVersions = value; }
		}
		#endregion Properties

		/// <summary>
		/// The timer starts at 20 s and is enabled here in the constructor, so ticks can begin
		/// before licenseValidator is assigned. An exception on such a tick is logged, and the
		/// timer is re-armed.
		/// </summary>
		internal QlmFloatingBase()
		{
			m_ValidationTimer = new System.Timers.Timer();
			m_ValidationTimer.Interval = 20000d;
			m_ValidationTimer.Elapsed += ValidationTimerTick;
			m_ValidationTimer.Enabled = true;
		}

		private void ValidationTimerTick(object source, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				// The timer is stopped for the whole tick so a slow check is never re-entered by
				// the next Elapsed event. The finally block always restarts it, even on an early
				// return.
				m_ValidationTimer.Enabled = false;
				m_ValidationTimer.Stop();

				bool wasOffline;
				string offlineMessage;
				string message;

				QlmFloatingLicenseViolationEventArgs violationEventArgs = null;

				// While the node is validly offline, no seat check is made. The tick ends here,
				// and the finally block re-arms the timer.
				if (IsNodeOffline(out wasOffline, out offlineMessage))
					return; //this node is offline - so stop

				// With automatic registration off, an online node is never re-activated by the
				// timer. Only a node coming back from offline mode goes on to the checks below.
				if (!EnableAutomaticRegistration && !wasOffline)
					return;

				//check if it is already activated
				QlmActivationStatus status = IsFloatingLicenseActivated(_nodeName, out message);
				if (status == QlmActivationStatus.Activated || status == QlmActivationStatus.AlreadyActivated)
				{
					// Activated while still marked offline means the offline period can end.
					// Offline mode is cleared and the status is raised through the violation
					// event, so listeners learn the node is online again.
					if (wasOffline)
					{
						//the offline period is over - switch back to online mode
						SetOfflineModeEx(false, -1, out message);
						violationEventArgs = new QlmFloatingLicenseViolationEventArgs(status, message);
						OnQlmFloatingLicenseViolation(violationEventArgs);
					}
					return;
				}

				// These statuses mean the store itself is missing, mismatched or invalid, so
				// activating again cannot succeed. Only the other statuses are worth one
				// activation attempt.
				if (status != QlmActivationStatus.DbNoLicense && status != QlmActivationStatus.DbNotFound &&
					status != QlmActivationStatus.DbPathMismatch && status != QlmActivationStatus.InvalidLicense)
				{
					//try activating it.
					status = ActivateFloatingLicense(_nodeName, out message);
					if (status == QlmActivationStatus.Activated || status == QlmActivationStatus.AlreadyActivated)
						return;

					violationEventArgs = new QlmFloatingLicenseViolationEventArgs(status, message);
				}
				else
				{
					// An offline node whose store is unusable is reported as an expired offline
					// licence, with the message from the offline check, rather than the store
					// status.
					if (wasOffline)
					{
						message = offlineMessage;
						status = QlmActivationStatus.OfflineLicenseExpired;
					}

					violationEventArgs = new QlmFloatingLicenseViolationEventArgs(status, message);
				}

				OnQlmFloatingLicenseViolation(violationEventArgs);
			}
			catch (Exception ex)
			{
				Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, nameof(ValidationTimerTick), Utils.GetExMessage(ex));
			}
			finally
			{
				// Setting Enabled and calling Start do the same thing for System.Timers.Timer.
				// Either one re-arms the timer after every tick, whatever the outcome.
				m_ValidationTimer.Enabled = true;
				m_ValidationTimer.Start();
			}
		}

		/// <summary>
		/// Called to fire off the OnFloatingLicenseViolation event.
		/// </summary>
		/// <param name="e">The e.</param>
		protected virtual void OnQlmFloatingLicenseViolation(QlmFloatingLicenseViolationEventArgs e)
		{
			if (QlmFloatingLicenseViolationEvent != null)
			{
				// The handlers receive a fresh args object with the same status and information,
				// not the instance that was passed in.
				QlmFloatingLicenseViolationEvent(
					this,
						new QlmFloatingLicenseViolationEventArgs(
							e.ActivationStatus,
							e.Information));
			}
		}

		#region IQlmFloatingLicenseMgr Implementation

		/// <summary>
		/// Retrieves the activation key for the registered floating license.
		/// </summary>
		/// <returns>System.String.</returns>
		public virtual string GetActivationKey()
		{
			return activationKey;
		}

		/// <summary>
		/// Retrieves the computer key for the registered floating license.
		/// </summary>
		/// <returns>System.String.</returns>
		public virtual string GetComputerKey()
		{
			return computerKey;
		}

		/// <summary>
		/// Retrieves the computer ID for the registered floating license.
		/// </summary>
		/// <returns>System.String.</returns>
		public virtual string GetComputerID()
		{
			return computerID;
		}

		/// <summary>
		/// Returns the major version number for the floating license
		/// </summary>
		/// <returns></returns>
		public int GetMajorVersion()
		{
			return majorVersion;
		}

		/// <summary>
		/// Returns the minor version number for the floating license
		/// </summary>
		/// <returns></returns>
		public int GetMinorVersion()
		{
			return minorVersion;
		}

		/// <summary>
		/// Validates the floating license.
		/// </summary>
		/// <param name="totalNumLicenses">The total num licenses.</param>
		/// <param name="numActiveLicenses">The num active licenses.</param>
		/// <param name="errorMsg">The error MSG.</param>
		/// <returns><c>true</c> if the license is valid, <c>false</c> otherwise.</returns>
		public virtual bool ValidateLicense(out int totalNumLicenses, out int numActiveLicenses, out string errorMsg)
		{
			totalNumLicenses = -1;
			numActiveLicenses = -1;
			errorMsg = string.Empty;
			return false;
		}

		/// <summary>
		/// Gets the type of the database.
		/// </summary>
		/// <value>The type of the database.</value>
		public virtual FloatingDbType DbType
		{
			get { return FloatingDbType.DbXml; }
		}

		/// <summary>
		/// Gets the db provider for the DB Type specified.
		/// </summary>
		/// <param name="dbType">Type of the database.</param>
		/// <returns></returns>
		public static string GetDbProvider(FloatingDbType dbType)
		{
			// Provider names exist only for the Access and SQL types. Any other type gets an empty
			// string.
			string providerStr = string.Empty;
			switch (dbType)
			{
				case FloatingDbType.DbMsAccess:
				case FloatingDbType.DbMsAccess32:
					providerStr = "MSDASQL.1";
					break;

				case FloatingDbType.DbMsAccess64:
					providerStr = "Microsoft.ACE.OLEDB.12.0";
					break;
				case FloatingDbType.DbSql:
					providerStr = "System.Data.SqlClient";
					break;
			}
			return providerStr;
		}

		/// <summary>
		/// Initializes the db to be used in floating mode.
		/// </summary>
		/// <param name="dbPath">The db path.</param>
		/// <param name="dbPassword">The db password.</param>
		/// <param name="registerDb">It True, store path in Isolated storage.</param>
		/// <param name="licenseRegistered">The license registered.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool InitializeDb(string dbPath, string dbPassword, bool registerDb, out bool licenseRegistered, out string errorMessage)
		{
			errorMessage = string.Empty;
			licenseRegistered = false;
			return false;
		}

		/// <summary>
		/// Registers the license for floating use.
		/// </summary>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="computerKey">The computer key.</param>
		/// <param name="computerID">The computer ID.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		public virtual bool RegisterLicense(string activationKey, string computerKey, string computerID)
		{
			return false;
		}

		/// <summary>
		/// Unregisters the license floating use.
		/// </summary>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		public virtual bool UnregisterLicense()
		{
			return false;
		}

		/// <summary>
		/// Activates the floating license for a specified node.  
		/// A grace period is the amount of time the license is valid after ActivateFloatingLicense is executed and returned a status of GracePeriod.
		/// </summary>
		/// <param name="nodeName">Name of the node.</param>
		/// <param name="message">The message.</param>
		/// <returns>Returns one of QlmActivationStatus values.</returns>
		public virtual QlmActivationStatus ActivateFloatingLicense(string nodeName, out string message)
		{
			message = string.Empty;
			return QlmActivationStatus.Undefined;
		}

		/// <summary>
		/// Releases the floating license.
		/// </summary>
		/// <param name="nodeName">Name of the node.</param>
		/// <param name="message">The message.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		public virtual bool ReleaseFloatingLicense(string nodeName, out string message)
		{
			message = string.Empty;
			return false;
		}

		/// <summary>
		/// Specifies whether a floating license has been activated
		/// </summary>
		/// <param name="nodeName">Name of the node.</param>
		/// <param name="message">The message.</param>
		/// <returns>QlmActivationStatus.</returns>
		public virtual QlmActivationStatus IsFloatingLicenseActivated(string nodeName, out string message)
		{
			message = string.Empty;
			return QlmActivationStatus.Undefined;
		}

		/// <summary>
		/// Returns the number of registered nodes.
		/// </summary>
		/// <returns>Returns -1 if the activation key given is invalid.</returns>
		public virtual int GetNumberOfRegisteredNodes()
		{
			return -1;
		}

		/// <summary>
		/// Retrieves all currently activated license information.  
		/// The information that is being returned would be the actual name of the computer.
		/// </summary>
		/// <returns>System.String.</returns>
		public virtual string GetActivatedLicenses(out string message)
		{
			message = string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// Determines whether the floating license db file is valid
		/// </summary>
		/// <param name="dbFile"></param>
		/// <returns><c>true</c> if the specified db file is valid; otherwise, <c>false</c>.</returns>
		public virtual bool IsDbFileValid(string dbFile)
		{
			return false;
		}

		/// <summary>
		/// Publishes the floating license location to be shared by all users.
		/// </summary>
		/// <param name="webServiceUrl">The web service URL.</param>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="location">The location.</param>
		/// <returns>true if successful, false otherwise</returns>
		public bool PublishFloatingLicenseLocation(string webServiceUrl, string activationKey, string location)
		{
			if (licenseValidator != null && licenseValidator.License != null)
			{
				string errorMessage = string.Empty;
				// The error message from the library is discarded in this overload.
				return licenseValidator.License.SetFloatingLicenseLocation(webServiceUrl, activationKey, location, out errorMessage);
			}
			else
				return false;
		}

		/// <summary>
		/// Publishes the floating license location to be shared by all users.
		/// </summary>
		/// <param name="webServiceUrl">The web service URL.</param>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="location">The location.</param>
		/// <param name="errorMessage">if an error occured, it will be filled in with an error message.</param>
		/// <returns>true if successful, false otherwise</returns>
		public bool PublishFloatingLicenseLocation(string webServiceUrl, string activationKey, string location, out string errorMessage)
		{
			ILicenseInfo floatingLicenseInfo = null;
			var ret = false;
			errorMessage = string.Empty;

			if (licenseValidator != null && licenseValidator.License != null)
			{
				var CUSDB_data = string.Empty;

				ret = licenseValidator.License.SetFloatingLicenseLocation(webServiceUrl, activationKey, location, out CUSDB_data);
				floatingLicenseInfo = new LicenseInfo();
				// The data returned by the publish call is parsed into a local LicenseInfo and
				// then not kept. Only errorMessage from parsing reaches the caller, and it
				// replaces any error from the publish step.
				licenseValidator.License.ParseResults(CUSDB_data, ref floatingLicenseInfo, ref errorMessage);
			}
			return ret;
		}

		/// <summary>
		/// Gets the floating license location.
		/// </summary>
		/// <param name="webServiceUrl">The web service URL.</param>
		/// <param name="location">The location of the shared floating license CUSTOMER.DB db file.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns>Returns one of the following:
		/// <list type="bullet">
		///		<item>NotActivated if the activation key is empty</item>
		///		<item>Activated if a floating license location has been found on the server</item>
		///		<item>InvalidLicense if no floating license location could be retrieved</item>
		///		<item>Undefined if the license object is not set</item>
		///	</list>
		/// </returns>
		public QlmActivationStatus GetFloatingLicenseLocation(string webServiceUrl, out string location, out string errorMessage)

		{
			var iRetVal = QlmActivationStatus.Undefined; // Set default value of the return evaluation variable
			errorMessage = string.Empty;
			location = string.Empty;

			if (licenseValidator != null && licenseValidator.License != null)
			{
				var actKey = GetActivationKey();
				// With no activation key, the server is not asked at all.
				if (string.IsNullOrEmpty(actKey))
				{
					errorMessage = "The activation key is not specified.";
					return QlmActivationStatus.NotActivated;
				}

				if (licenseValidator.License.GetFloatingLicenseLocation(webServiceUrl, actKey, out location,
					out errorMessage))
				{
					iRetVal = QlmActivationStatus.Activated;
				}
				else //Service replied, but without a positive result
				{
					iRetVal = QlmActivationStatus.InvalidLicense;
				}
				// The location is trimmed so the path comparisons in ValidateLicenseLocation are
				// not upset by surrounding spaces.
				location = location.Trim();
			}
			return iRetVal;
		}

		/// <summary>
		/// Gets the db useful data.
		/// </summary>
		/// <param name="dbPathInDb">The db path in db.</param>
		/// <param name="dbDecryptedPathInDb">The db decrypted path in db.</param>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="computerKey">The computer key.</param>
		/// <param name="computerID">The computer ID.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool GetDbData(out string dbPathInDb, out string dbDecryptedPathInDb, out string activationKey,
			out string computerKey, out string computerID, out string errorMessage)
		{
			dbPathInDb = string.Empty;
			activationKey = string.Empty;
			computerID = string.Empty;
			dbDecryptedPathInDb = string.Empty;
			errorMessage = "This function only valid for XML format DBs. Please use GetDbDataEx(out DbPathInDb, out DbDecryptedPathInDb, out ActivationKey, out ComputerKey, out ComputerID, out MajorVersion, out MinorVersion, out errorMessage)";
			computerKey = string.Empty;
			// These assignments set the protected fields, not out parameters, so calling this
			// resets the stored version to -1.
			majorVersion = -1;
			minorVersion = -1;

			return false;
		}

		/// <summary>
		/// Gets the db useful data.
		/// </summary>
		/// <param name="dbPathInDb">The db path in db.</param>
		/// <param name="dbDecryptedPathInDb">The db decrypted path in db.</param>
		/// <param name="activationKey">The activation key.</param>
		/// <param name="computerKey">The computer key.</param>
		/// <param name="computerID">The computer ID.</param>
		/// <param name="majorVersion">The major version.</param>
		/// <param name="minorVersion">The minor version.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool GetDbDataEx1(out string dbPathInDb, out string dbDecryptedPathInDb, out string activationKey,
			out string computerKey, out string computerID, out int majorVersion, out int minorVersion, out string errorMessage)
		{
			dbPathInDb = string.Empty;
			activationKey = string.Empty;
			computerID = string.Empty;
			dbDecryptedPathInDb = string.Empty;
			errorMessage = string.Empty;
			computerKey = string.Empty;
			majorVersion = -1;
			minorVersion = -1;
			return false;
		}

		/// <summary>
		/// Ensures that the license location is valid.
		/// If it is not valid, it will contact the license server to fetch a valid license location.
		/// </summary>
		/// <param name="dbLocation">The license database location on this server.</param>
		/// <param name="skipValidationIfNoInternet">If true, skip the validation of the license location if no internet connection.</param>
		/// <param name="activationStatus"></param>
		/// <param name="errorMessage"></param>
		/// <returns>true if validation is successful; otherwise, false.</returns>
		public bool ValidateLicenseLocation(string dbLocation, bool skipValidationIfNoInternet,
			out QlmActivationStatus activationStatus, out string errorMessage)
		{
			bool ret = false;
			string serverResponse;
			DateTime serverDate;

			activationStatus = QlmActivationStatus.Undefined;
			errorMessage = string.Empty;

			// Server reachability decides the outcome. With no connection, the result is simply
			// skipValidationIfNoInternet. The local path check below can still force false.
			if (licenseValidator.License.PingEx(string.Empty, out serverResponse, out serverDate))
			{
				var floatingLicenseDbPath = string.Empty;
				activationStatus = GetFloatingLicenseLocation(string.Empty, out floatingLicenseDbPath,
					out errorMessage);

				if (activationStatus == QlmActivationStatus.NotActivated)
				{
					return false;
				}

				if (activationStatus == QlmActivationStatus.Activated)
				{
					if (string.IsNullOrEmpty(floatingLicenseDbPath))
					{
						errorMessage = QlmSDK.CUST_DB + " is not accessible.";
						ret = false;
					}
					else if (
						string.Compare(floatingLicenseDbPath, dbLocation, true) == 0)
					{
						ret = true;
					}
					else
					{
						string floatingLicenseDbDirPath = Path.GetDirectoryName(floatingLicenseDbPath);
						string dbDirPath = Path.GetDirectoryName(dbLocation);

						if (string.Compare(floatingLicenseDbDirPath, dbDirPath, true) == 0)
						{
							ret = true;
						}
						else
						{
							errorMessage =
								string.Format("Floating license file is stored on {0} but this server is pointing to {1} which is incorrect. ", floatingLicenseDbPath, dbLocation) + errorMessage;
							ret = false;
						}
					}
				}
				else if (activationStatus == QlmActivationStatus.InvalidLicense)
				{
					errorMessage = "Invalid license. " + errorMessage;
					ret = false;
				}
			}
			else
				ret = skipValidationIfNoInternet;

			// For file-based stores that are not on a reachable network path, the computer ID
			// derived from the node name must still equal the registered one. If it differs, the
			// result becomes DbPathMismatch whatever the server said.
			if (DbType != FloatingDbType.DbSql && !IsNetworkPathValid(dbLocation))
			{
				//check to see if the license path has changed..
				string dbComputerID = licenseValidator.License.GuessComputerID(NodeName.ToUpper());

				if (string.Compare(dbComputerID, computerID, false) != 0)
				{
					ret = false;
					activationStatus = QlmActivationStatus.DbPathMismatch;
					errorMessage = string.Format("Database path {0} & {1}", computerID, dbComputerID);
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns a value indicating whether a network path is accessible.
		/// Note: Does not work if the calling application is a Windows Service and using pass through authentication.
		/// </summary>
		/// <param name="path">The directory to check.</param>
		/// <returns>True if successful; False otherwise.</returns>
		internal static bool IsNetworkPathValid(string path)
		{
			if (string.IsNullOrEmpty(path))
				return false;

			// new Uri throws on a relative path, and so does DriveInfo on a path without a drive
			// root.
			Uri pathUri = new Uri(path);
			if (pathUri.IsUnc)
				return IsUncPathAccessible(pathUri);
			else if (new DriveInfo(path).DriveType == DriveType.Network)
			{
				var getUnc = QlmUtils.GetUnc(path);

				// An empty result from GetUnc is treated as accessible.
				return string.IsNullOrEmpty(getUnc) || IsUncPathAccessible(new Uri(getUnc));
			}
			else
				return false;
		}

		private static bool IsUncPathAccessible(System.Uri uncPath)
		{
			try
			{
				// A UNC host that equals this machine's name, or the shared data path, counts as
				// not a network location and returns false. Any other host returns true, and so
				// does an exception.
				if (string.Compare(uncPath.Host, $"{QlmSDK.COMMON_APDATA_PATH}\\{QlmSDK.QLDIR}", true) == 0 ||
					string.Compare(uncPath.Host, Environment.MachineName, true) == 0)
				{
					Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, nameof(IsUncPathAccessible),
						$"Access to {uncPath} is not available.");
					return false;
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, nameof(IsUncPathAccessible),
					$"Access to {uncPath} is not available. {Utils.GetExMessage(ex)}");
			}

			return true;
		}

		/// <summary>
		/// Guess the floating db type based on the file
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public FloatingDbType GuessFloatingDbType(string path)
		{
			// Lower-casing first makes the SQL prefix test case-insensitive. Any extension other
			// than .mdb or .accdb, including none, is treated as XML.
			path = path.ToLower().Trim();
			if (path.StartsWith("data source="))
				return FloatingDbType.DbSql;

			string ext = Path.GetExtension(path);
			if (string.Compare(ext, ".mdb", StringComparison.InvariantCultureIgnoreCase) != 0 &&
				string.Compare(ext, ".accdb", StringComparison.InvariantCultureIgnoreCase) != 0)
			{
				return FloatingDbType.DbXml;
			}
			else
				return FloatingDbType.DbMsAccess;
		}

		/// <summary>
		/// Stores the floating license location in an isolated storage on this computer.
		/// </summary>
		/// <param name="floatingLicenseDbPath">The floating license db path.</param>
		/// <param name="userLevelResult">If successful, returns the results of storing at the user level.</param>
		/// <param name="machineLevelResult">If successful, returns the results of storing at the machine level.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if it successful, <c>false</c> otherwise.</returns>
		public virtual bool StoreFloatingLicenseLocation(string floatingLicenseDbPath, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
		{
			// Slot 0 of the floating licence key holds the db path. Slots 1 to 4 hold the offline
			// state.
			return WriteFloatingLicenseLocation(floatingLicenseDbPath, 0, out userLevelResult, out machineLevelResult, out errorMessage);
		}

		/// <summary>
		/// Sets the state of the node license to offline which allows the user to run in standalone mode
		/// as long as the license is permitted for the number of offline days specified when the license key was created.
		/// NOTE:  This function requires internet access!
		/// </summary>
		/// <param name="offline">True to set this node to be in offline mode; False otherwise</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if successful; <c>false</c> otherwise.</returns>
		public virtual bool SetOfflineMode(bool offline, out string errorMessage)
		{
			return SetOfflineModeEx(offline, licenseValidator.License.FloatingLicenseMaxOfflineDuration, out errorMessage);
		}

		/// <summary>
		/// Sets the node offline.
		/// </summary>
		/// <param name="offline">The offline.</param>
		/// <param name="offlineDuration">The offline duration.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if successful; <c>false</c> otherwise.</returns>
		public virtual bool SetOfflineModeEx(bool offline, int offlineDuration, out string errorMessage)
		{
			bool ret = true;
			bool userLevelResult, machineLevelResult;
			QlmActivationStatus activationStatus = QlmActivationStatus.Undefined;

			activationStatus = IsFloatingLicenseActivated(_nodeName, out errorMessage);
			// Offline mode can only be set or cleared while this node holds a seat. Otherwise
			// nothing is written.
			if (activationStatus != QlmActivationStatus.Activated && activationStatus != QlmActivationStatus.AlreadyActivated)
				return false;

			if (offline)
			{
				// The requested duration is capped at the licence's offlineDays. For example, a
				// request of 10 against a licence value of 7 stores 7. Values below the cap,
				// including -1, are kept.
				if (offlineDuration > licenseValidator.License.FloatingLicenseMaxOfflineDuration) //Fit to given range
					offlineDuration = licenseValidator.License.FloatingLicenseMaxOfflineDuration;

				// The current timer state is saved before the timer is stopped, so returning
				// online restores it rather than forcing it on.
				m_OrigValidationTimerEnabled = ValidationTimerEnabled;
				ValidationTimerEnabled = false;
				// Slot layout: 1 is the offline flag, 2 is the start time in DATE_FORMAT, 3 is the
				// duration, 4 is the computer ID. IsNodeOffline reads them back by the same
				// indices. Each write or store call overwrites errorMessage, so only the last
				// error remains.
				ret &= WriteFloatingLicenseLocation(offline.ToString(), 1, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= WriteFloatingLicenseLocation(DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss.fff tt", CultureInfo.InvariantCulture), 2, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= WriteFloatingLicenseLocation(offlineDuration.ToString(), 3, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= WriteFloatingLicenseLocation(computerID, 4, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= licenseValidator.License.StoreKeysEx(activationKey, computerKey, out userLevelResult, out machineLevelResult, out errorMessage);
				if (ret)
					errorMessage = string.Empty;
			}
			else
			{
				// Going online clears slots 2 to 4 with empty strings. ReadFloatingLicenseLocation
				// treats an empty slot as absent.
				ValidationTimerEnabled = m_OrigValidationTimerEnabled;
				ret &= WriteFloatingLicenseLocation(offline.ToString(), 1, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= WriteFloatingLicenseLocation(string.Empty, 2, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= WriteFloatingLicenseLocation(string.Empty, 3, out userLevelResult, out machineLevelResult, out errorMessage);
				ret &= WriteFloatingLicenseLocation(string.Empty, 4, out userLevelResult, out machineLevelResult, out errorMessage);
				if (ret)
					errorMessage = string.Empty;
			}
			return ret;
		}

		/// <summary>
		/// Determines whether this node is considered to be in offline mode.
		/// If in offline mode, no validation is performed.
		/// </summary>
		/// <param name="wasOffline">if set to <c>true</c> node is currently offline.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if it successful; <c>false</c> otherwise.</returns>
		public virtual bool IsOffline(out bool wasOffline, out string errorMessage)
		{
			return IsNodeOffline(out wasOffline, out errorMessage);
		}

		/// <summary>
		/// Determines whether this node is considered to be in offline mode.
		/// If in offline mode, no validation is performed.
		/// </summary>
		/// <param name="wasOffline">if set to <c>true</c> node is currently offline.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if it successful; <c>false</c> otherwise.</returns>
		public virtual bool IsOfflineNode(out bool wasOffline, out string errorMessage)
		{
			return IsNodeOffline(out wasOffline, out errorMessage);
		}

		/// <summary>
		/// Determines whether [is node offline] [the specified was offline].
		/// </summary>
		/// <param name="wasOffline">if set to <c>true</c> [was offline].</param>
		/// <param name="message">The message.</param>
		/// <returns><c>true</c> if [is node offline] [the specified was offline]; otherwise, <c>false</c>.</returns>
		public bool IsNodeOffline(out bool wasOffline, out string message)
		{
			string offlineInfo;
			int remainingHours;
			bool ret = false;
			int offlineDuration = licenseValidator.License.FloatingLicenseMaxOfflineDuration;

			wasOffline = false;
			message = string.Empty;

			if (ReadFloatingLicenseLocation(out offlineInfo, 1))
			{
				try
				{
					// bool.Parse throws on anything but True or False. The catch treats that case
					// as not offline.
					ret = bool.Parse(offlineInfo);

					if (ret)
					{
						wasOffline = true;

						//Get starting time of offline period
						if (ReadFloatingLicenseLocation(out offlineInfo, 2))
						{
							try
							{
								DateTime offlineStartDate = DateTime.ParseExact(offlineInfo, DATE_FORMAT, CultureInfo.InvariantCulture);

								// If slot 3 is unreadable or not a number, the licence's
								// offlineDays value read above stays in use.
								ReadFloatingLicenseLocation(out offlineInfo, 3);
								try
								{
									offlineDuration = Convert.ToInt32(offlineInfo);
								}
								catch { }

								//Now let's see if we can still be offline
								ret = !HasOfflineExpired(offlineStartDate, offlineDuration, out remainingHours, out message);

								// The computer ID saved when going offline replaces the field, so
								// the startup validation below uses it.
								ReadFloatingLicenseLocation(out computerID, 4);
							}
							catch (Exception ex)
							{
								ret = false;
								Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, nameof(IsNodeOffline), Utils.GetExMessage(ex));
							}
						}
						else
							ret = false;
					}
				}
				catch (Exception ex)
				{
					ret = false;
					Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, nameof(IsNodeOffline), Utils.GetExMessage(ex));
				}
			}

			if (ret)
			{
				bool needsActivation = false;
				string returnMsg = string.Empty;
				// An offline node that is still valid revalidates its stored licence locally.
				// needsActivation and returnMsg are not used afterwards.
				licenseValidator.ValidateLicenseAtStartup(computerID, ref needsActivation, ref returnMsg);
			}

			return ret;
		}

		/// <summary>
		/// Determines whether [has offline expired] [the specified offline start date].
		/// </summary>
		/// <param name="offlineStartDate">The offline start date.</param>
		/// <param name="offlineDuration">Duration of the offline.</param>
		/// <param name="remainingHours">The remaining hours.</param>
		/// <param name="errorMessage">The error message.</param>
		/// <returns><c>true</c> if [has offline expired] [the specified offline start date]; otherwise, <c>false</c>.</returns>
		protected bool HasOfflineExpired(DateTime offlineStartDate, int offlineDuration, out int remainingHours, out string errorMessage)
		{
			bool ret = false;
			remainingHours = -1;
			errorMessage = string.Empty;

			try
			{
				// -1 means "use the licence's own offlineDays". SetOfflineModeEx passes -1 when it
				// switches back online.
				if (offlineDuration == -1)
					offlineDuration = licenseValidator.License.FloatingLicenseMaxOfflineDuration;

				TimeSpan span = DateTime.Now - offlineStartDate;
				// span.TotalHours is cast to uint before the subtraction, so the duration is
				// compared against whole elapsed hours. For example, a duration of 72 and 75.9
				// hours elapsed gives 72 - 75 = -3, which counts as expired. A start date in the
				// future gives a negative TotalHours, which the uint cast does not keep as a small
				// negative number.
				decimal hoursLeft = (offlineDuration - (uint)span.TotalHours);
				remainingHours = (int)Math.Round(hoursLeft);
				// Zero remaining hours already counts as expired, so the boundary hour is not
				// granted.
				ret = remainingHours <= 0;

				// When expired, remainingHours is zero or negative, so its absolute value is shown
				// in the same message text.
				if (ret)
					errorMessage = string.Format("You have {0} hours left before offline mode expires.", Math.Abs(remainingHours));
				else
					errorMessage = string.Format("You have {0} hours left before offline mode expires.", remainingHours);
			}
			catch (Exception ex)
			{
				ret = false;
				Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, nameof(SetOfflineMode), Utils.GetExMessage(ex));
			}

			return ret;
		}
		#endregion IQlmFloatingLicenseMgr Implementation

		/// <summary>
		/// Writes a string to the persistent storage
		/// </summary>
		/// <param name="data">The data to be written into</param>
		/// <param name="index"></param>
		/// <param name="userLevelResult"></param>
		/// <param name="machineLevelResult"></param>
		/// <param name="errorMessage"></param>
		/// <returns></returns>
		bool WriteFloatingLicenseLocation(string data, int index, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
		{
			errorMessage = string.Empty;
			userLevelResult = machineLevelResult = false;

			return licenseValidator.License.StoreCookie(data, QlmSDK.FLOATING_LICENSE_KEY, index, out userLevelResult, out machineLevelResult, out errorMessage);
		}

		/// <summary>
		/// Reads the floating license location from the persistent storage.
		/// </summary>
		/// <param name="floatingLicenseDbPath">The floating license db path.</param>
		/// <returns><c>true</c> if a location was found; otherwise, <c>false</c>.</returns>
		public virtual bool ReadFloatingLicenseLocation(ref string floatingLicenseDbPath)
		{
			return ReadFloatingLicenseLocation(out floatingLicenseDbPath, 0);
		}

		/// <summary>
		/// Reads a string from the persistent storage and checks if it's not empty
		/// </summary>
		/// <param name="data"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		bool ReadFloatingLicenseLocation(out string data, int index)
		{
			data = string.Empty;
			licenseValidator.License.ReadCookie(QlmSDK.FLOATING_LICENSE_KEY, index, out data);
			// An empty slot counts as not found, so stored empty strings read the same as missing
			// entries. A null out value throws here.
			return data.Length > 0;
		}

		/// <summary>
		/// Gets the user data1.
		/// </summary>
		/// <param name="userData1">The user data1.</param>
		/// <param name="errorMsg">The error MSG.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool GetUserData1(out string userData1, out string errorMsg)
		{
			userData1 = string.Empty;
			errorMsg = "Application does not support specifying additional user data";
			return false;
		}

		/// <summary>
		/// Sets the user data1.
		/// </summary>
		/// <param name="userData1">The user data1.</param>
		/// <param name="errorMsg">The error MSG.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool SetUserData1(string userData1, out string errorMsg)
		{
			errorMsg = "Application does not support specifying additional user data";
			return false;
		}

		/// <summary>
		/// Gets the user data1 per node.
		/// </summary>
		/// <param name="nodeName">Name of the node.</param>
		/// <param name="userData1">The user data1.</param>
		/// <param name="errorMsg">The error MSG.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool GetUserData1PerNode(string nodeName, out string userData1, out string errorMsg)
		{
			userData1 = string.Empty;
			errorMsg = "Application does not support specifying additional user data";
			return false;
		}

		/// <summary>
		/// Sets the user data1 per node.
		/// </summary>
		/// <param name="userData1">The user data1.</param>
		/// <param name="nodeName">Name of the node.</param>
		/// <param name="errorMsg">The error MSG.</param>
		/// <returns><c>true</c> if [successful]; otherwise, <c>false</c>.</returns>
		public virtual bool SetUserData1PerNode(string userData1, string nodeName, out string errorMsg)
		{
			errorMsg = "Application does not support specifying additional user data";
			return false;
		}

		internal string EncryptUserData(string userData)
		{
			// User data is encrypted only when the licence asks for it. Otherwise it passes
			// through unchanged, and DecryptUserData mirrors this.
			if (licenseValidator.License.EncryptionAlgorithm != QlmEncryptionAlgorigthm.ENone)
				return PelreBex.IsCrypt.Encrypt(userData, licenseValidator.License.EncryptionKey, Encoding.UTF8);
			return userData;
		}

		internal string DecryptUserData(string userData)
		{
			if (licenseValidator.License.EncryptionAlgorithm != QlmEncryptionAlgorigthm.ENone)
				return PelreBex.IsCrypt.Decrypt(userData, licenseValidator.License.EncryptionKey, Encoding.UTF8);
			return userData;
		}

		/// <summary>
		/// Stores the floating license location in an isolated storage on this computer.
		/// </summary>
		protected void StoreFloatingLicenseLocation()
		{
			bool userLevelResult, machineLevelResult;
			string errorMessage;

			// Throws only when the store call reports success but neither the user-level nor the
			// machine-level write took. An outright failure is silent.
			if (StoreFloatingLicenseLocation(dbPath, out userLevelResult, out machineLevelResult, out errorMessage))
			{
				if (!userLevelResult && !machineLevelResult)
					throw new Exception(string.Format("Unable to store floating license db path {0} in isolated storage. {1}", dbPath, errorMessage));
			}
		}
	}
}
