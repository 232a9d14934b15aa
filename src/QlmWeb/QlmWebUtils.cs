/*
 * Manages this client's connection to a licensing web server described by a WebServiceProfile.
 * Ping checks that the server is reachable and that its clock is within range, then sets
 * ConnectionOk, which raises ConnectionStatusChanged. After a successful ping it runs
 * CheckLicenseAndVersion, which calls ValidateServerVersion to load the server's version and
 * web-modification version into shared fields. If the server is older than this client, it either
 * offers to file an upgrade request or shows a warning. ValidateConnection runs a fixed sequence
 * of server checks, can re-upload the products file when it is out of sync, and reports each
 * outcome as a row under one summary row in a ResultsFrm.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
	public partial class QlmWebUtils
	{
		private const string ClassName = "QlmWebUtils";
		private global::QlmUIUtils.QlmDataConnection dataConnection;
		public global::QlmUIUtils.ScheduledTasksMgr scheduledTasksMgr;
		private WebServiceProfile webServiceProfile;
		public DataSet dsCurrentData;
		private bool connectionOk;
		private Version serverVersion;
		/// <summary>
		/// Follows the same reset rule. It is parsed from the web-modification string the server
		/// returns and is compared in CheckLicenseAndVersion against this client's software
		/// version.
		/// </summary>
		private Version webModificationVersion;
		private ApplicationSettingsBase appSettings;
		private StatusBarItems StatusBar;
		private Form parentForm;
		private WebServiceProfileMgr profileManager = new WebServiceProfileMgr();
		private string DataDirectory = string.Empty;
		private ArrayList pendingItems = new ArrayList();
		/// <summary>
		/// Raised from the ConnectionOk setter with the new value.
		/// </summary>
		public event Action<bool> ConnectionStatusChanged;
		private QlmServerUtils.QlmDbUtils.SqlSettings SqlConfig = new QlmServerUtils.QlmDbUtils.SqlSettings();

		/// <summary>
		/// This overload always passes true for showProgress to Initialize; the other constructor
		/// lets the caller choose.
		/// </summary>
		public QlmWebUtils( Form parentFrm, string webServiceProfileName,
			ApplicationSettingsBase parentSettings, StatusBarItems statusBarItems, bool validateConnectivity )
		{
			parentForm = parentFrm;
			this.appSettings = parentSettings;
			this.StatusBar = statusBarItems;
			Initialize( webServiceProfileName, true, validateConnectivity );
		}

		public QlmWebUtils( Form parentFrm, string webServiceProfileName,
			ApplicationSettingsBase parentSettings, StatusBarItems statusBarItems,
			bool showProgress, bool validateConnectivity )
		{
			parentForm = parentFrm;
			this.appSettings = parentSettings;
			this.StatusBar = statusBarItems;
			Initialize( webServiceProfileName, showProgress, validateConnectivity );
		}

		public string ProductsFile { get { return DataDirectory; } set { DataDirectory = value; } }

		public bool ConnectionOk
		{
			get { return this.connectionOk; }
			// The event fires on every assignment, even when the value does not change, so Ping
			// raises it with false at its start and again with true on success.
			set
			{
				this.connectionOk = value;
				if( this.ConnectionStatusChanged != null )
				{
					this.ConnectionStatusChanged( value );
				}
			}
		}

		public WebServiceProfileMgr WebServiceProfileManager { get { return this.profileManager; } }

		/// <summary>
		/// These settings are read from application settings on each access, so a changed value
		/// takes effect without recreating this object.
		/// </summary>
		public static int RecentOrders
		{
			get
			{
				return Properties.Settings.Default.RecentOrders;
			}
		}

		public static int UpcomingMaintenanceRenewals
		{
			get
			{
				return Properties.Settings.Default.UpcomingMaintenanceRenewals;
			}
		}

		public static int ActiveUserThreshold
		{
			get
			{
				return Properties.Settings.Default.ActiveUserThreshold;
			}
		}
		// Ping using Windows Server API endpoint.
		public bool Ping( WebServiceProfile wsp, bool showError, out string errorMessage )
		{
			QlmLicense license = null;
			string serverMessage;
			DateTime webServerTimestamp;
			var result = false;
			errorMessage = string.Empty;

			// The flag is cleared before any check so that every failure path, including the early
			// return and exceptions, leaves the connection marked down.
			ConnectionOk = false;
			try
			{
				// This early return leaves errorMessage empty and skips the showError block, so a
				// missing URL is only logged and never shown to the user.
				if( ( wsp == null ) || string.IsNullOrEmpty( wsp.Url ) )
				{
					PelreBex.TelroNex.m_evtLog.WriteError( "Windows Server connection details are required.\n\nNOTE 1: Please enter the Windows Server URL on the 'Configure Server' page.\n\nNOTE 2: This can be same URL as used to access Software Licensing Database.", 355, "QlmWebUtils.Ping" );
					return false;
				}
				license = CreateLicense( wsp );

				serverMessage = string.Empty;
				webServerTimestamp = DateTime.MinValue;

				if( !license.Ping( string.Empty, out serverMessage, out webServerTimestamp ) )
				{
					errorMessage = serverMessage;
				}
				else
				{
					// The difference is server time minus local time. For example, a server clock
					// 30 hours ahead gives 30 and throws, while one 30 hours behind gives -30 and
					// passes.
					var ageHours = webServerTimestamp.Subtract( DateTime.Now );
					if( ageHours.TotalHours > 24.0 )
					{
						throw new Exception( "The Windows Server machine clock timestamp is more than 24 hours old. Please synchronize the Windows Server clock." );
					}
					result = true;
					ConnectionOk = true;
					// This runs only after a successful ping. It catches and logs its own
					// exceptions, so version problems never change this method's return value.
					CheckLicenseAndVersion( wsp, license );
				}
			}
			catch( Exception ex )
			{
				errorMessage = ex.Message;
			}

			if( showError && !result && !string.IsNullOrEmpty( errorMessage ) )
			{
				// A new top-most, screen-centred form is passed as the owner so the message box
				// opens above other windows.
				var owner = new Form { TopMost = true, StartPosition = FormStartPosition.CenterScreen };
				ShowMessageBox( owner, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			return result;
		}

		private void CheckLicenseAndVersion( WebServiceProfile wsp, QlmLicense license )
		{
			Qlmsvc.Zendesk zendesk = null;
			string licenseError = null;
			ILicenseInfo licenseInfo = null;
			string body = null, subject = null, ticketError = null;

			try
			{
				if( SkipServerVersionCheck )
					return;

				// Refreshes serverVersion and webModificationVersion. Any exception from it,
				// including a server older than 6.0, lands in the catch below and is only logged.
				ValidateServerVersion( license, wsp );

				if( webModificationVersion == null )
					return;

				// serverWebVersion is this client's own software version; the later comparison
				// asks whether the client is newer than the server's web modification.
				var serverWebVersion = System.Version.Parse( PelreBex.TelroNex.SOFTWARE_VERSION );
				if( string.IsNullOrEmpty( Properties.Settings.Default.LastUpgradeRequestVersion ) )
					Properties.Settings.Default.LastUpgradeRequestVersion = "1.0.0.0";

				Version lastUpgradeRequest = System.Version.Parse( Properties.Settings.Default.LastUpgradeRequestVersion );
				PelreBex.TelroNex.m_evtLog.WriteInformation( string.Format(
					"License.VerifyItYourselfLicense() versions: license={0}, current web service={1}, current web modification={2}",
						serverWebVersion.ToString(), webModificationVersion.ToString(), lastUpgradeRequest.ToString() ), 440,
						"QlmWebUtils.ValidateWinServerVersion" );

				if( !( serverWebVersion > webModificationVersion ) )
					return;

				// ticketId records the outcome of the hosted-server path. -1 means nothing was
				// decided and the generic warning should follow. -2 means the case was handled
				// (declined, failed with its own message, or already requested). A positive value
				// is the id of a newly created request.
				long ticketId = -1;
				if( IsBratelorHostedServer( wsp ) )
				{
					PelreBex.TelroNex.m_evtLog.WriteInformation( string.Format( "Validate Windows Server Version: Forcing an upgrade: Server={0}", wsp.Url ), 441, "QlmWebUtils.ValidateWinServerVersion" );

					if( serverWebVersion > lastUpgradeRequest )
					{
						PelreBex.TelroNex.m_evtLog.WriteInformation( "Validate Windows Server Version: Downloading zipped file.", 442, "QlmWebUtils.ValidateWinServerVersion" );

						zendesk = new Qlmsvc.Zendesk( null );
						// License details are looked up by the activation key; the e-mail address
						// they carry is the one the upgrade request is filed under.
						licenseInfo = new QLM.Internal.LicenseCheck( false, false, false ).GetLicenseInfo( string.Empty, PelreBex.TelroNex.ActivationKey, ref licenseError );

						if( licenseInfo != null )
						{
							PelreBex.TelroNex.m_evtLog.WriteInformation( string.Format( "Validate Windows Server Version: License information retrieved for {0}.", PelreBex.TelroNex.ActivationKey ), 445, "QlmWebUtils.ValidateWinServerVersion" );

							if( !string.IsNullOrEmpty( licenseInfo.Email ) && zendesk.IsValidEmail( licenseInfo.Email ) )
							{
								var warning = string.Format( WebResources.ServerUpgradeWarning, licenseInfo.Email );
								var upgradeFrm = new ServerUpgradeFrm( serverWebVersion, webModificationVersion, warning );
								var upgradeOwner = new Form { TopMost = true, StartPosition = FormStartPosition.CenterScreen };
								// Cancelling the dialog sets -2, so neither a request nor the
								// outdated warning follows.
								if( upgradeFrm.ShowDialog( upgradeOwner ) != DialogResult.OK )
								{
									ticketId = -2;
								}
								else
								{
									body = string.Format( "Please upgrade the server to version {0}. Server: {1}", serverWebVersion.ToString(), wsp.Url );
									subject = string.Format( "Server upgrade request: {0}", wsp.Name.Replace( "_", "" ) );
									ticketId = zendesk.CreateTicket( licenseInfo.Email, subject, body, "server_upgrade", out ticketError );

									// Only -1 counts as failure here. Any other returned id stores
									// the version so that the same request is not repeated.
									if( ticketId != -1 )
									{
										Properties.Settings.Default.LastUpgradeRequestVersion = serverWebVersion.ToString();
									}
									else
									{
										if( string.IsNullOrEmpty( ticketError ) )
											ticketError = "Failed to submit the server upgrade request.";

										DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
										var errorOwner = new Form { TopMost = true, StartPosition = FormStartPosition.CenterScreen };
										XtraMessageBox.Show( errorOwner, ticketError, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error );
										// Set to -2 after showing the specific error, so the
										// generic outdated warning is not shown on top of it.
										ticketId = -2;
									}
								}
							}
							else
							{
								// An empty or invalid address leaves ticketId at -1, so execution
								// falls through to the generic outdated warning.
								PelreBex.TelroNex.m_evtLog.WriteInformation( string.Format( "Validate Windows Server Version: Invalid e-mail address '{0}'.", licenseInfo.Email ), 444, "QlmWebUtils.ValidateWinServerVersion" );
							}
						}
						else
						{
							PelreBex.TelroNex.m_evtLog.WriteError( string.Format( "Validate Windows Server Version: Failed to retrieve the license information for {0}.", PelreBex.TelroNex.ActivationKey ), 443, "QlmWebUtils.ValidateWinServerVersion" );
						}

						// Only a positive id gets the confirmation message. Its HTML text carries
						// a link that OnHyperlinkClick opens.
						if( ticketId > 0 )
						{
							var successOwner = new Form { TopMost = true, StartPosition = FormStartPosition.CenterScreen };
							var args = new XtraMessageBoxArgs( successOwner, string.Empty, PelreBex.TelroNex.PRODUCT_NAME, null, SystemIcons.Information, 0 );
							args.AllowHtmlText = DefaultBoolean.True;
							var ticketLink = string.Format( "#{0}", ticketId );
							args.Text = string.Format( WebResources.ServerUpgradeRequested, ticketLink, ticketId, licenseInfo.Email );
							args.HyperlinkClick += OnHyperlinkClick;
							XtraMessageBox.Show( args );
						}
					}
					else
					{
						ticketId = -2;
					}

					// Returns for every handled outcome; only -1 continues to the warning below,
					// which non-hosted servers always reach once the client is newer.
					if( ticketId != -1 )
						return;
				}

				// Closes any splash screen first so that it does not hide the warning dialog.
				DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
				var versionMatchMessage = string.Format( WebResources.ServerVersionOutdated, serverWebVersion.ToString(), webModificationVersion.ToString() );
				var owner = new Form { TopMost = true, StartPosition = FormStartPosition.CenterScreen };
				XtraMessageBox.Show( owner, versionMatchMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			catch( Exception ex )
			{
				// Every failure in this method, including version parse errors and exceptions from
				// ValidateServerVersion, is logged as information and otherwise ignored.
				PelreBex.TelroNex.m_evtLog.WriteInformation( string.Format( "Validate Windows Server Version: {0}", ex.Message ), 446, "QlmWebUtils.ValidateWinServerVersion" );
			}
		}

		/// <summary>Opens the link of the upgrade-ticket message in the browser.</summary>
		private void OnHyperlinkClick( object sender, HyperlinkClickEventArgs e )
		{
			IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams( e.Link, string.Empty, false, System.Diagnostics.ProcessWindowStyle.Normal, true );
		}

		public void ValidateServerVersion( QlmLicense license, WebServiceProfile wsp )
		{
			var serverVersion = string.Empty;
			var modifiedDate = DateTime.MinValue;
			var serverWebModificationDate = DateTime.MinValue;
			var myModificationDateLocation = string.Empty;
			var modifiedDateLocationWebService = string.Empty;
			var myAssemblyCreatedDate = string.Empty;
			var modifiedDateReportPlugin = string.Empty;
			var modifiedDateLocationWebModification = string.Empty;
			// Both versions are reset before the server call so that a failed or partial response
			// never leaves values from an earlier profile.
			webModificationVersion = new Version( 0, 0, 0, 0 );
			this.serverVersion = new Version( 0, 0, 0, 0 );

			try
			{
				// Only serverVersion and modifiedDateLocationWebModification are used afterwards;
				// the other out values are discarded.
				license.GetServerInfoEx2( wsp.Url, out serverVersion, out myModificationDateLocation,
					out modifiedDate, out serverWebModificationDate,
					out modifiedDateLocationWebService, out myAssemblyCreatedDate,
					out modifiedDateLocationWebModification, out modifiedDateReportPlugin, out serverWebModificationDate, out serverWebModificationDate, out serverWebModificationDate );
			}
			catch
			{
				// Any failure of the server call is replaced by this fixed message, so the
				// original exception detail does not reach callers.
				throw new Exception( "The OData server is not responding." );
			}
			if( !string.IsNullOrEmpty( serverVersion ) )
			{
				// Version.Parse throws on a malformed string, and that exception propagates to the
				// caller. A valid but older version, such as 5.9, fails the 6.0 minimum below.
				this.serverVersion = System.Version.Parse( serverVersion );
				var serverWebVersion1 = new Version( 6, 0 );
				if( this.serverVersion < serverWebVersion1 )
				{
					throw new Exception( string.Format(
						"Server version '{0}' does not match the required '{1}' version",
						serverVersion, serverWebVersion1.ToString()
						) );
				}
			}
			if( !string.IsNullOrEmpty( modifiedDateLocationWebModification ) )
			{
				webModificationVersion = System.Version.Parse( modifiedDateLocationWebModification );
			}
		}

		/// <summary>
		/// Runs five server checks in order: ping, Windows server version, products version,
		/// products file sync and vendor credentials. Each outcome is ANDed into isSuccess, so one
		/// failure makes the result false while the later checks still run and report.
		/// </summary>
		public bool ValidateConnection( WebServiceProfile wsp,
			string communicationEncryptionKey, string adminEncryptionKey, bool displayIfSuccess, bool displayIfError,
			System.Windows.Forms.Control parent,
			bool expandRow, bool synchronizeIfNeeded, ResultsFrm resultsFrm )
		{
			var isSuccess = true;
			var isApiError = false;
			ResultData resultData = null;
			var serverMessage = string.Empty;

			// When no license object can be created, the method returns false before any row is
			// added or the dialog is shown.
			var webServer = CreateLicense( wsp );
			if( webServer == null )
			{
				return false;
			}

			try
			{
				// This is the summary row for the profile. Each check below adds a child row under
				// it, and its text and type are set at the end from isSuccess.
				resultData = resultsFrm.ResultDataMgr.AddItem( wsp.Name, ResultData.EItemType.Information );
				string message = string.Empty;
				DateTime serverTimestamp;
				isApiError = !webServer.Ping( string.Empty, out serverMessage, out serverTimestamp );

				// The ping outcome counts only when the server sent a message; an empty message
				// adds no row and leaves isSuccess unchanged.
				if( serverMessage.Length > 0 )
				{
					isSuccess &= !isApiError;
					resultsFrm.ResultDataMgr.AddItem( resultData, serverMessage, ( isApiError ? ResultData.EItemType.Error : ResultData.EItemType.Information ) );
				}

				isApiError = !webServer.VerifyWindowsServerVersion( string.Empty, out message );
				resultsFrm.ResultDataMgr.AddItem( resultData, message, ( isApiError ? ResultData.EItemType.Error : ResultData.EItemType.Information ) );
				isSuccess &= !isApiError;

				isApiError = !webServer.VerifyProductsVersion( string.Empty, out message );
				resultsFrm.ResultDataMgr.AddItem( resultData, message, ( isApiError ? ResultData.EItemType.Error : ResultData.EItemType.Information ) );
				isSuccess &= !isApiError;

				isApiError = !webServer.VerifyProductsFileSync( string.Empty, out message );

				if( message.Length > 0 )
				{
					// When synchronizeIfNeeded is set and the files differ, the local products
					// data is uploaded with overwrite and the returned modified date is saved back
					// to settings. The sync check then repeats, so the row shows the state after
					// the upload.
					if( isApiError && synchronizeIfNeeded )
					{
						// Retry
						var modifiedDate = new System.DateTime( 0 );
						try
						{
							// A missing or unreadable setting keeps the DateTime(0) default
							// instead of aborting the check.
							modifiedDate = Properties.Settings.Default.CompanyProductsDefaultModifiedDate;
						}
						catch { }
						Version serverModificationVersion = null;
						SynchronizeWithServer( wsp, ref modifiedDate, null, QlmServerUtils.ProductsSynchronization.NeedsUpload, false, false,
							QlmApp.EProductOverwriteOptions.OverwriteAndDiscard, out serverModificationVersion );
						Properties.Settings.Default.CompanyProductsDefaultModifiedDate = modifiedDate;

						isApiError = !webServer.VerifyProductsFileSync( string.Empty, out message );
					}

					// As with the ping, the sync check adds a row and affects isSuccess only when
					// it produced a message.
					if( message.Length > 0 )
					{
						resultsFrm.ResultDataMgr.AddItem( resultData, message, ( isApiError ? ResultData.EItemType.Error : ResultData.EItemType.Information ) );
						isSuccess &= !isApiError;
					}
				}

				isApiError = !webServer.VerifyVendorCredentials( string.Empty, communicationEncryptionKey, adminEncryptionKey, out message );
				if( isApiError )
				{
					// Wraps the server's message in the vendor-credentials mismatch text so the
					// row shows which check failed.
					message = string.Format( ConnectionSettings.Messages.VendorCredentialsMismatch, message );
				}
				resultsFrm.ResultDataMgr.AddItem( resultData, message, ( isApiError ? ResultData.EItemType.Error : ResultData.EItemType.Information ) );
				isSuccess &= !isApiError;
			} catch( Exception exc )
			{
				// Any exception stops the remaining checks and marks the whole connection as
				// failed.
				resultsFrm.ResultDataMgr.AddItem( resultData, exc.Message, ResultData.EItemType.Error );
				isSuccess = false;
			}

			if( isSuccess )
			{
				resultData.ItemValue = string.Format( WebResources.EstablishConnectionSucceeded, wsp.Name );
				resultData.ItemType = ResultData.EItemType.Information;
			} else
			{
				resultData.ItemValue = string.Format( WebResources.EstablishConnectionFailed, wsp.Name );
				resultData.ItemType = ResultData.EItemType.Error;
			}

			if( expandRow )
			{
				resultsFrm.ExpandRow( 0 );
			}
			// displayIfSuccess shows the dialog whatever the outcome; displayIfError on its own
			// shows it only when some row was recorded as an error.
			if( displayIfSuccess || ( resultsFrm.ResultDataMgr.HasErrors && displayIfError ) )
			{
				resultsFrm.TopMost = true;
				resultsFrm.ShowDialog( parent );
			}
			return isSuccess;
		}
	}
}
