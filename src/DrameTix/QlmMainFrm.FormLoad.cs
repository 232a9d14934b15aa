/*
 * Prepares the main ribbon window at startup. It seeds the per-user data folder from
 * install-folder or bundled copies, migrates settings after an upgrade, passes proxy and server
 * settings to the licensing library, checks the license and offers a license import when the check
 * fails, then shows or hides ribbon pages by license state and enabled features. OnMainFormLoad
 * fixes the order: the settings upgrade runs before proxy setup, proxy setup before the license
 * check, and the license check before EnableTabs. Views and commands are set up before event
 * handlers are attached and the splash screen is closed. License state is read from the static
 * PelreBex.TelroNex.LicenseStatus and the QlmServerUtils.QlmApp feature flags, and
 * file-preparation failures are written to the event log instead of being thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using QlmLicenseLib;
using PelreBex;
using QlmServerUtils;
using QuickLicenseMgr;
using DrameTix.Properties;


namespace DrameTix
{
	public partial class QlmMainFrm : RibbonForm
	{
		/// <summary>
		/// Copies one named file from the install folder into the user folder, but only when the
		/// user copy is missing, so edits to an existing user copy are kept. If creating the user
		/// folder fails, that error is logged at level 5 and the method goes on. The following copy
		/// then throws, and the outer handler logs it at level 10.
		/// </summary>
		private void PrepareUserLicenseFile()
		{
			string usrFilePath = null;
			try
			{
				if (Directory.Exists((PelreBex.TelroNex.UserDir)) == false)
				{
					try
					{
						Directory.CreateDirectory((PelreBex.TelroNex.UserDir));
					}
					catch (global::System.Exception ex)
					{
						PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(37803), PelreBex.TelroNex.UserDir), 5, StringTable.GetString2(37753));
					}
				}
				usrFilePath = Path.Combine((PelreBex.TelroNex.UserDir), StringTable.GetString2(43407));
				if (File.Exists(usrFilePath) == false)
				{
					File.Copy(Path.Combine((PelreBex.TelroNex.InstallDir), StringTable.GetString2(43407)), usrFilePath);
					// File.Copy carries the source's attributes over, so this clears a read-only
					// flag inherited from the install folder and leaves the user copy writable.
					File.SetAttributes(usrFilePath, FileAttributes.Normal);
				}
			}
			catch (global::System.Exception cEx)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(cEx, StringTable.GetString2(43335), 10, StringTable.GetString2(37753));
			}
		}
		/// <summary>
		/// Recursive, depth-first copy that handles subfolders before the files of the current
		/// folder. The excluded name is compared case-insensitively and checked at every level, not
		/// only at the top. Example: a source holding A, Backup and f.txt, with "backup" excluded,
		/// copies A and everything under it plus f.txt, and skips Backup.
		/// </summary>
		private static void CopyDirectoryExcluding(DirectoryInfo source, DirectoryInfo target, string excludeFolder)
		{
			DirectoryInfo[] diSourceSubDirs = source.GetDirectories();
			foreach (DirectoryInfo diSourceSubDir in diSourceSubDirs)
			{
				if (string.Compare(diSourceSubDir.Name, excludeFolder, true) != 0)
				{
					// CreateSubdirectory returns the existing folder if it is already there, so
					// repeated runs do not fail at this step.
					CopyDirectoryExcluding(diSourceSubDir, target.CreateSubdirectory(diSourceSubDir.Name), excludeFolder);
				}
			}
			FileInfo[] files = source.GetFiles();
			foreach (FileInfo file in files)
			{
				// CopyTo without overwrite throws if the target file exists, which stops the rest
				// of the copy; the caller's catch logs the exception.
				file.CopyTo(Path.Combine(target.FullName, file.Name));
			}
		}

		/// <summary>
		/// Brings the user folder to a usable state: it creates the folder, copies seed content
		/// when a marker file is absent, then deploys the products and queries databases if they do
		/// not exist. Any exception is logged at level 10 and startup continues.
		/// </summary>
		private void VerifyLicenseStore()
		{
			try
			{
				if (Directory.Exists((PelreBex.TelroNex.UserDir)) == false)
				{
					try
					{
						Directory.CreateDirectory((PelreBex.TelroNex.UserDir));
					}
					catch (global::System.Exception ex)
					{
						PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(42670), PelreBex.TelroNex.UserDir), 5, StringTable.GetString2(42583));
					}
				}
				var sourceDirPath = Path.Combine((PelreBex.TelroNex.UserDir), StringTable.GetString2(42497), StringTable.GetString2(43000));
				// The copy from the nested source folder runs only when the marker file is missing
				// from the user folder and the source folder exists.
				if (File.Exists(Path.Combine((PelreBex.TelroNex.UserDir), StringTable.GetString2(42988))) == false)
				{
					if (Directory.Exists(sourceDirPath) == true)
					{
						CopyDirectoryExcluding(new DirectoryInfo(sourceDirPath), new DirectoryInfo(PelreBex.TelroNex.UserDir), StringTable.GetString2(42759));
					}
				}
				// All three arguments are empty strings, both for the existence check and for the
				// deployment.
				if (ProductQueriesDb.ExistsProductsDb(string.Empty, string.Empty, string.Empty) == false)
				{
					ProductQueriesDb.DeployProductsQueriesDbs(string.Empty, string.Empty, string.Empty);
				}
			}
			catch (global::System.Exception cEx)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(cEx, StringTable.GetString2(42230), 10, StringTable.GetString2(42583));
			}
		}

		/// <summary>
		/// Startup handler. It ends early by closing the form when the license has exceeded its
		/// allowed instances, when it is offline, or when the import dialog returns 10 or 12.
		/// Otherwise it runs to CompleteLoading.
		/// </summary>
		private void OnMainFormLoad(object sender, EventArgs e)
		{
			InitialBarItem.Visibility = BarItemVisibility.Never;
			SplashScreenManager.Default.SendCommand(SplashScreen1.SplashScreenCommand.UpdateStatus, StringTable.GetString2(47630));
			helpProvider.HelpNamespace = StringTable.GetString2(47400);
			helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			string errMsg = string.Empty;
			// The upgrade block copies the previous version's settings, asks for release notes to
			// be shown, and moves legacy settings.
			if (Settings.Default.UpgradeRequired)
			{
				try
				{
					if (SplashScreenManager.Default != null)
					{
						SplashScreenManager.Default.SendCommand(SplashScreen1.SplashScreenCommand.UpdateStatus, StringTable.GetString2(46842));
					}
					MigrateUserFiles();
					// Settings.Upgrade pulls values from the prior version's user settings, then
					// Save writes them together with ShowReleaseNotes.
					Settings.Default.Upgrade();
					Settings.Default.ShowReleaseNotes = true;
					Settings.Default.Save();
					QlmServerUtils.QlmApp.LegacySettingsPath = string.Empty;
					string legacyValue = string.Empty;
					string legacyName = string.Empty;
					// Legacy settings are written from the stored Settings value only when reading
					// them back fails.
					if (QlmServerUtils.QlmApp.ReadLegacySettings(ref legacyName, ref legacyValue) == false)
					{
						QlmServerUtils.QlmApp.WriteLegacySettings(string.Empty, Settings.Default.LegacySettings);
					}
					// The flag is cleared last, so an exception in any earlier step leaves
					// UpgradeRequired true.
					Settings.Default.UpgradeRequired = false;
				}
				catch (global::System.Exception ex)
				{
					PelreBex.TelroNex.m_evtLog.WriteException(ex, 65, StringTable.GetString2(46742));
				}
			}
			ActivateBarItem.Visibility = BarItemVisibility.Always;
			rpgServerSettings.Visible = true;
			// UseProxy is always copied. Address, port and the authentication flag (taken from
			// useProxy, not useProxyHost) are set only when useProxyHost is on. User name,
			// password and the no-proxy host list are copied in every case.
			QlmLicenseLib.QlmProxyData.proxyData.UseProxy = Settings.Default.useProxyHost;
			if (Settings.Default.useProxyHost == true)
			{
				QlmLicenseLib.QlmProxyData.proxyData.ProxyAddress = Settings.Default.proxyHost;
				QlmLicenseLib.QlmProxyData.proxyData.ProxyPort = Settings.Default.proxyPort;
				QlmLicenseLib.QlmProxyData.proxyData.BasicAccessAuthentication = Settings.Default.useProxy;
			}
			QlmLicenseLib.QlmProxyData.proxyData.ProxyUsername = Settings.Default.proxyUser;
			QlmLicenseLib.QlmProxyData.proxyData.ProxyPassword = Settings.Default.proxyPwd;
			QlmLicenseLib.QlmProxyData.proxyData.NonProxyHosts = Settings.Default.NoProxyHosts;
			if (SplashScreenManager.Default != null)
			{
				SplashScreenManager.Default.SendCommand(SplashScreen1.SplashScreenCommand.UpdateStatus, StringTable.GetString2(46635));
			}
			string productsAndQueriesDirPath = Path.Combine((PelreBex.TelroNex.InstallDir), StringTable.GetString2(46609));
			RefreshDisplay();
			// licType starts as Trial and is passed by ref, so the license check can overwrite it.
			ELicenseType licType = ELicenseType.Trial;
			// The evaluation state is reset before the first check so that this check starts from
			// a fresh evaluation.
			QlmLicense.ResetLicenseEvaluation();
			string productDataPath = QlmServerUtils.QlmApp.GetApplicationDataFolder();
			string prodNames = string.Empty;
			string activationKey = string.Empty;

			// On a failed check, the exceeded-instances and offline states close the form with the
			// error. The invalid state shows the error but still falls through to the import
			// offer.
			if (QlmServerUtils.QlmApp.CheckLicenseEx(ref activationKey, Program.MachineId, ref prodNames,
				ref licType, ref errMsg) == false)
			{
				if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseExceededAllowedInstances)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(this, errMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					this.Close();
					return;
				}
				if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseOffline)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(this, errMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					this.Close();
					return;
				}
				if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(this, errMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				string msgTxt;
				string instHintPath = Path.Combine((PelreBex.TelroNex.InstallDir), StringTable.GetString2(46999));
				// If the hint file exists in the install folder, the prompt names that file.
				// Otherwise it names another install-folder path and the application data folder,
				// and adds the assembly version when that version is available.
				if (File.Exists(instHintPath) == true)
				{
					msgTxt = string.Format(StringTable.GetString2(46982), instHintPath);
				}
				else
				{
					msgTxt = string.Format(StringTable.GetString2(46964), Path.Combine((PelreBex.TelroNex.InstallDir), StringTable.GetString2(46921)), productDataPath);
					Assembly assemdll = Assembly.GetExecutingAssembly();
					if (assemdll != null)
					{
						Version productVersion = assemdll.GetName().Version;
						if (productVersion != null)
						{
							msgTxt = msgTxt + string.Format(StringTable.GetString2(46889), productVersion);
						}
					}
					else
					{
						PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(46874), 70, StringTable.GetString2(46742));
					}
				}
				// A result of 10 or 12 closes the form. Any other result leads to a second license
				// check.
				int res = PelreBex.IsLicenseAdm.ImportLicenseDb(QlmServerUtils.QlmApp.LicenseCheck.License, productsAndQueriesDirPath, msgTxt, true, true);
				if (res == 10 || res == 12)
				{
					this.Close();
					return;
				}
				// A failure on the second check only shows the error, and loading continues.
				if (QlmServerUtils.QlmApp.CheckLicenseEx(ref activationKey, Program.MachineId,
								ref prodNames, ref licType, ref errMsg) == false)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(this, errMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
			else
			{
				PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(46335), PelreBex.TelroNex.SOFTWARE_VERSION, errMsg), 75, StringTable.GetString2(46742));
			}
			// The enterprise flag controls the page group and the Tools and Config items together.
			EntPageGroup.Visible = QlmServerUtils.QlmApp.qlmEntEnabled;
			ToolsBarItem.Visibility = ((QlmServerUtils.QlmApp.qlmEntEnabled) ? BarItemVisibility.Always : BarItemVisibility.Never);
			ConfigBarItem.Visibility = ((QlmServerUtils.QlmApp.qlmEntEnabled) ? BarItemVisibility.Always : BarItemVisibility.Never);
			// The key filled in by the license check is stored in the settings.
			Settings.Default.licenseKey = activationKey;
			QlmServerUtils.QlmApp.LicenseServerUrl = Settings.Default.LicenseServerUrl;
			QlmServerUtils.QlmApp.CommunicationTimeout = Settings.Default.CommunicationTimeout;
			QlmServerUtils.QlmApp.DefaultProductId = Settings.Default.DefaultProductId;
			_ = PelreBex.TelroNex.LicenseStatus;
			// These items are hidden on every start, whatever the license state.
			barBtnSaveColorScheme.Visibility = BarItemVisibility.Never;
			barBtnResetApplicationLayout.Visibility = BarItemVisibility.Never;
			barBtnAppSplashScreen.Visibility = BarItemVisibility.Never;
			rpgColorScheme.Visible = false;
			barBtnViewPrintPreviewInTaskBar.Visibility = BarItemVisibility.Never;
			barBtnViewLicensingGuide.Visibility = BarItemVisibility.Never;
			barBtnViewLogInTaskBar.Visibility = BarItemVisibility.Never;
			barBtnViewMainFormInTaskBar.Visibility = BarItemVisibility.Never;
			ExportBarItem.Visibility = BarItemVisibility.Never;
			if (SplashScreenManager.Default != null)
			{
				SplashScreenManager.Default.SendCommand(SplashScreen1.SplashScreenCommand.UpdateStatus, StringTable.GetString2(46301));
			}
			// A configured file is used only if its path is valid and the file exists. Otherwise
			// the default file in the user folder is loaded and then default configuration values
			// are applied.
			if (IsValidPath(Settings.Default.ConfigurationFile) && File.Exists(Settings.Default.ConfigurationFile))
			{
				QlmServerUtils.QlmApp.LoadConfiguration(Settings.Default.ConfigurationFile);
			}
			else
			{
				QlmServerUtils.QlmApp.LoadConfiguration(Path.Combine((PelreBex.TelroNex.UserDir), StringTable.GetString2(46147)));
				InitializeDefaultConfiguration();
			}
			// The web service URL is derived only when no custom server is set.
			if (Settings.Default.UseCustomServer == false)
			{
				string serverUrlErrors = string.Empty;
				QlmServerUtils.QlmApp.productMgr.ServerUrl = QlmServerUtils.QlmApp.GetQlmWebServiceUrl(ref serverUrlErrors);
			}
			preferencesFrm = new PreferencesFrm(null);
			EnableTabs(string.Empty);
			InitializeViews();
			InitializeCommands();
			QlmServerUtils.QlmProductMgr.OnProductsUpdated += new QlmServerUtils.QlmProductMgr.ProductsUpdatedEventHandler(OnProductsUpdated);
			AttachEventHandlers();
			if (SplashScreenManager.Default != null)
			{
				if (SplashScreenManager.Default.ActiveSplashFormTypeInfo != null)
				{
					try
					{
						// The splash screen closes with a 500 ms delay, and any exception from
						// closing is ignored so that it cannot stop loading.
						SplashScreenManager.CloseForm(false, 500, this);
					}
					catch
					{
					}
				}
			}
			_ = PelreBex.TelroNex.LicenseStatus;
			UpdateRibbonState();
			UpdateStatusBar();
			// Status errors are filled in only when qlmWebUtils has been created.
			if (qlmWebUtils != null)
			{
				PopulateStatusErrors();
			}
			CompleteLoading();
		}

		/// <summary>
		/// Offers a license import only when all of these hold: qlmWebUtils exists, its connection
		/// is OK, the license is not activated for the current version, and GetNewActType returns
		/// 0. Unlike the startup import, it passes false as the last argument. A result of 10 or 12
		/// closes the form.
		/// </summary>
		private void CheckProductRegistration()
		{
			if (qlmWebUtils != null)
			{
				if (qlmWebUtils.ConnectionOk)
				{
					if (DrameTix.IsProduct.IsLicenseActivated(QlmServerUtils.QlmApp.LicenseCheck.License, PelreBex.TelroNex.SOFTWARE_VERSION) == false)
					{
						if ((int)DrameTix.IsProduct.GetNewActType(QlmServerUtils.QlmApp.LicenseCheck.License) == 0)
						{
							string prodsPath = Path.Combine((PelreBex.TelroNex.InstallDir), StringTable.GetString2(45267));
							string msgTxt = string.Format(StringTable.GetString2(45208), Path.Combine((PelreBex.TelroNex.InstallDir), StringTable.GetString2(45436)));
							int res = PelreBex.IsLicenseAdm.ImportLicenseDb(QlmServerUtils.QlmApp.LicenseCheck.License, prodsPath, msgTxt, true, false);
							if (res == 10 || res == 12)
							{
								this.Close();
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows and hides the ribbon pages according to the current license state
		/// </summary>
		/// <param name="selectedPage">
		/// Name of the page to select.
		/// </param>
		public void EnableTabs(string selectedPage)
		{
			// Invalid or NotSet status hides all eight listed pages, selects the fallback page and
			// returns.
			bool isEnterpriseLocked = ((PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid) ||
					(PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseNotSet));
			RibbonControl.Pages[StringTable.GetString2(53204)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(52629)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(52400)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(52806)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(52602)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(53159)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(53232)].Visible = !isEnterpriseLocked;
			RibbonControl.Pages[StringTable.GetString2(53218)].Visible = !isEnterpriseLocked;
			if (isEnterpriseLocked)
			{
				RibbonControl.SelectedPage = RibbonControl.Pages[StringTable.GetString2(52585)];
				return;
			}
			// Neither pro nor document protection enabled hides four pages. With document
			// protection, one page is hidden and another is shown. The later status check sets the
			// final visibility of the activation-setting page in both cases.
			if (QlmServerUtils.QlmApp.qlmProEnabled == false && QlmServerUtils.QlmApp.qlmDocProtectionEnabled == false)
			{
				RibbonControl.Pages[StringTable.GetString2(52400)].Visible = false;
				RibbonControl.Pages[StringTable.GetString2(52806)].Visible = false;
				RibbonControl.Pages[StringTable.GetString2(52602)].Visible = false;
				RibbonControl.Pages[StringTable.GetString2(53159)].Visible = false;
			}
			else if (QlmServerUtils.QlmApp.qlmDocProtectionEnabled)
			{
				RibbonControl.Pages[StringTable.GetString2(53159)].Visible = false;
				RibbonControl.Pages[StringTable.GetString2(53232)].Visible = Settings.Default.ShowActivationPage;
				RibbonControl.Pages[StringTable.GetString2(53218)].Visible = true;
			}
			// Example: with status EvalOK this page is shown even when ShowActivationPage is
			// false. In every other status it follows that setting.
			if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
			{
				RibbonControl.Pages[StringTable.GetString2(53232)].Visible = true;
			}
			else
			{
				RibbonControl.Pages[StringTable.GetString2(53232)].Visible = Settings.Default.ShowActivationPage;
			}
			// For Expired, the fallback page is selected and the requested page is ignored.
			if ((PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseExpired) ||
					(PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid))
			{
				RibbonControl.SelectedPage = RibbonControl.Pages[StringTable.GetString2(52585)];
				return;
			}
			// A requested page name wins over the default page, but only when it is not empty.
			if (string.IsNullOrEmpty(selectedPage) == false)
			{
				RibbonControl.SelectedPage = RibbonControl.Pages[selectedPage];
				return;
			}
			RibbonControl.SelectedPage = RibbonControl.Pages[StringTable.GetString2(52580)];
		}
		/// <summary>
		/// Shows the theme dialog only until the user ticks "do not show again". Cancelling the
		/// dialog returns without refreshing the display. Confirming refreshes it, and also saves
		/// the choice when the box is ticked.
		/// </summary>
		private void ApplySkinSelection()
		{
			QlmSkinSelection aSkinSel = null;
			if (Settings.Default.colorThemeSelected == false)
			{
				aSkinSel = new QlmSkinSelection(this, Settings.Default.colorTheme, Settings.Default.SkinPalette);
				if (aSkinSel.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				if (aSkinSel.DoNotShowAgain)
				{
					Settings.Default.colorThemeSelected = true;
					Settings.Default.Save();
				}
				RefreshDisplay();
			}
		}
		/// <summary>
		/// Only the products file name is kept. A null or empty name leaves the stored setting
		/// unchanged.
		/// </summary>
		private void OnProductsUpdated(string productsFilename, string queriesFilename,
		string vendorID, string initiator)
		{
			if (string.IsNullOrEmpty(productsFilename) == false)
			{
				Settings.Default.productsXmlFile = productsFilename;
			}
		}
		private void RefreshDisplay()
		{
			// Applies the saved display scale to this form.
			PelreBex.IsUI.ApplyDisplayScale(Settings.Default.DisplayScale, this, true);
		}
	}
}
