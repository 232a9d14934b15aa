/*
 * Loads, applies and saves the license settings that the wizard control holds. ApplySettings
 * writes the main settings file first and then the HTML code files. LoadLicenseFile either reads
 * an existing settings file into wizardControl2 or seeds defaults by edition. It then overlays the
 * selected product's values and sets up the property grid's editors. The checklist editors take
 * their checked items from the wizard's bit masks. The proxy fields are kept in application
 * Settings, and the Xml helpers return a node's text or a fallback default.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using QlmLicenseLib;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.IO;
using System.Linq;
using System.Timers;
using System.Drawing;
using QlmUIUtils;
using DrameTix.Properties;

namespace DrameTix {
	public partial class ProtectAppWizard : DevExpress.XtraEditors.XtraForm {

		#region Settings Files
		/// <summary>
		/// Returns false as soon as writing the main settings file fails, and the HTML code files
		/// are written only after it succeeds. Editions without Enterprise get their default tabs
		/// reset before anything is written.
		/// </summary>
		private bool ApplySettings(string settingsXml, ref string errorMessage) {
			if (IsEditionIncluded(codeGenEdition, QlmUIUtils.CodeGenerator.QlmEdition.Enterprise) == false)
            {
				QlmWizardDashboardFunctions.SetDefaultTabsForLicenseSettings(wizardControl2, false);
			}

			string certFileName = "";
			// EditValue is null when no product is selected, and then an empty certificate file
			// name is passed on.
			QlmServerUtils.QlmProduct product = (QlmServerUtils.QlmProduct)productCombo.EditValue;
			if (product != null) {
				certFileName = product.MobilePublicKey;
			}
			bool success = QlmWizardDashboardFunctions.WriteMainSettingsFile(wizardControl2, settingsXml, certFileName, ref errorMessage);
			if (success) {
				success = writeHTMLCodeFiles(settingsXml, false, ref errorMessage);
			}
			// Runs on both the success and the failure path, so temp files are cleared from the UI
			// either way.
			removeTempFilesFromUI();
			return success;
		}

		/// <summary>
		/// Mirrors SavePageControls: each persisted setting maps to the same control in both
		/// methods, so the two must change together. The form's Font is also pushed to every group
		/// control.
		/// </summary>
		private void LoadPageControls() {
			tboxFileName.Text = DrameTix.Properties.Settings.Default.proxyHost;
			UserEdit.Text = DrameTix.Properties.Settings.Default.proxyUser;
			PasswordEdit.Text = DrameTix.Properties.Settings.Default.proxyPwd;
			dataPathTbox.Text = DrameTix.Properties.Settings.Default.proxyDomain;
			TimeoutEdit.Text = DrameTix.Properties.Settings.Default.ProxyTimeout;
			AdvancedCombo.Text = DrameTix.Properties.Settings.Default.ProxyMode;
			groupControl2.Font = Font;
			ActionGroup.Font = Font;
			groupControl6.Font = Font;
			OptionsGroup.Font = Font;
			groupControl5.Font = Font;
			licenseGroup.Font = Font;
			componentGroup.Font = Font;
			ProxyGroup.Font = Font;
			groupControlCodeGenOutput.Font = Font;
		}

		private void SavePageControls() {
			DrameTix.Properties.Settings.Default.proxyHost = tboxFileName.Text;
			DrameTix.Properties.Settings.Default.proxyUser = UserEdit.Text;
			DrameTix.Properties.Settings.Default.proxyPwd = PasswordEdit.Text;
			DrameTix.Properties.Settings.Default.proxyDomain = dataPathTbox.Text;
			DrameTix.Properties.Settings.Default.ProxyTimeout = TimeoutEdit.Text;
			DrameTix.Properties.Settings.Default.ProxyMode = AdvancedCombo.Text;
			// Without Save() the assigned values last only for the current session.
			DrameTix.Properties.Settings.Default.Save();
		}
		#endregion Settings Files

		#region Other Events and Stuff

		/// <summary>
		/// A failure in the first try block is shown in a message box and the method carries on.
		/// Exceptions in the second block are discarded. The grid editor setup at the end runs in
		/// all cases except a disposed form.
		/// </summary>
		private void LoadLicenseFile(string filename, bool setProductSpecificProperties) {
			if (IsDisposed) {
				return;
			}

			QlmServerUtils.QlmProduct product = null; 
			QlmServerUtils.WebServiceProfile webServiceProfile;
			try {
				wizardControl2.Visible = true;
				// Clearing the registry app and profile first stops a previous product's values
				// from carrying over when no file exists and no product is selected.
				QlmWizardDashboardFunctions.SetAppIdRegistryApp(wizardControl2, string.Empty);
				QlmWizardDashboardFunctions.SetAppIdRegistryProfile(wizardControl2, string.Empty);
				product = (QlmServerUtils.QlmProduct)productCombo.EditValue;
				if (File.Exists(filename)) {
					// _updateWebTables is false when settings come from a file and is set true only on the
					// non-Standard path with no file. Otherwise it keeps its previous value.
					_updateWebTables = false;
					QlmWizardDashboardFunctions.LoadSettingsIntoProtectAppWizard(wizardControl2, filename);
					QlmWizardDashboardFunctions.RefreshLicenseUI(this);
					signInLink.Text = QlmCommonFuncs.GetHtmlLinkFromFilename(filename);
				} else {
					// With no file, the link shows a string table text instead of a link built
					// from the file name.
					signInLink.Text = StringTable.GetString2(51519);

					if (product != null) {
						QlmWizardDashboardFunctions.SetAppIdRegistryProfile(wizardControl2, product.Name);
					}

					// The Pro edition blanks both activation URLs and the data protection storage.
					// It turns registry saving on and hardware swapping, node locking and floating
					// licenses off. Other editions keep their values and set _updateWebTables to
					// true.
					if (codeGenEdition == QlmUIUtils.CodeGenerator.QlmEdition.Pro) {
						QlmWizardDashboardFunctions.SetHttpActivationUrl(wizardControl2, "");
						QlmWizardDashboardFunctions.SetInstantActivationUrl(wizardControl2, "");
						QlmWizardDashboardFunctions.SetEnableSaveLicenseToRegistry(wizardControl2, true);
						QlmWizardDashboardFunctions.SetEnableHardwareSwapping(wizardControl2, false);
						QlmWizardDashboardFunctions.SetEnableNodeLocking(wizardControl2, false);
						QlmWizardDashboardFunctions.SetEnableFloatingLicenses(wizardControl2, false);
						QlmWizardDashboardFunctions.SetDataProtectionStorage(wizardControl2, string.Empty);
					} else {
						_updateWebTables = true;

						webServiceProfile = (QlmServerUtils.WebServiceProfile)profileCombo.EditValue;
						if (webServiceProfile != null) {
							// Wizard options are updated only when a web service profile is
							// selected.
							UpdateWizardOptions();
						}
					}

				}
				// This is skipped when anything above it throws, so the grid may be out of step
				// with the wizard after a failed load.
				SyncPropertyGridWithWizard();
			} catch (Exception ex) {
				// An unsupported file gets a warning, and any other failure gets an error that
				// includes the exception message.
				if (isUnsupportedSettingsFile(filename)) {
					XtraMessageBox.Show(this, string.Format(QlmWeb.StringResources.msgUnsupportedSettingsFile, filename), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				} else {
					XtraMessageBox.Show(this, string.Format(QlmWeb.StringResources.msgLoadSettingsFailed, filename, ex.Message), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			try {
				// The product's values are written after the file load, so for these fields the
				// selected product takes precedence over the file's contents.
				if (product != null) {
					QlmWizardDashboardFunctions.SetWebServiceKey(wizardControl2, product.EncryptionKey);
					QlmWizardDashboardFunctions.SetProductEdition(wizardControl2, product.MajorVersion);
					QlmWizardDashboardFunctions.SetProductBuild(wizardControl2, product.MinorVersion);
					QlmWizardDashboardFunctions.SetProductGuid(wizardControl2, product.GUID);
					QlmWizardDashboardFunctions.SetWebServiceName(wizardControl2, product.PublicKey);
					QlmWizardDashboardFunctions.SetProfileName(wizardControl2, product.MobilePublicKey);
					QlmWizardDashboardFunctions.SetAppIdRegistryApp(wizardControl2, product.Name);
					QlmWizardDashboardFunctions.SetAppIdRegistryNode(wizardControl2, product.VendorID);
					QlmWizardDashboardFunctions.SetAppIdRegistryProfile(wizardControl2, product.Name);
					if (setProductSpecificProperties == true) {
						// Node, app and profile are filled only if they are still empty after the
						// assignments above.
						if (string.IsNullOrEmpty(QlmWizardDashboardFunctions.GetAppIdRegistryNode(wizardControl2))) {
							QlmWizardDashboardFunctions.SetAppIdRegistryNode(wizardControl2, product.VendorID);
						}
						if (string.IsNullOrEmpty(QlmWizardDashboardFunctions.GetAppIdRegistryApp(wizardControl2))) {
							QlmWizardDashboardFunctions.SetAppIdRegistryApp(wizardControl2, product.Name);
						}
						if (string.IsNullOrEmpty(QlmWizardDashboardFunctions.GetAppIdRegistryProfile(wizardControl2))) {
							QlmWizardDashboardFunctions.SetAppIdRegistryProfile(wizardControl2, product.Name);
						}
					}
					// A new binding form is built on every load while the Enterprise flag is set.
					if (QlmServerUtils.QlmApp.qlmEntEnabled) {
						LicenseBindingForm = new QlmWeb.LicenseBindingPerFeatureFrm(StringTable.GetString2(51507), product);
						InitializeBindingPopup();								
					}
				}
			} catch (Exception) { }

			if (IsEditionIncluded(codeGenEdition, QlmUIUtils.CodeGenerator.QlmEdition.Enterprise) == false) {
				QlmWizardDashboardFunctions.SetDefaultTabsForLicenseSettings(wizardControl2, false);
			}
			// The grid is bound to wizardControl2 and its fields are retrieved before the
			// repository editors below are attached.
			qlmProductProperties.SelectedObject = wizardControl2;
			qlmProductProperties.RetrieveFields();
			// The null checks create each editor and attach its handler once per form, so repeated
			// loads do not add duplicate handlers.
			if (BrowseButtonEdit == null) {
				BrowseButtonEdit = qlmProductProperties.RepositoryItems.Add(StringTable.GetString2(51469)) as DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit;
				BrowseButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(OnHtmlEditButtonPressed);
			}
			if (KeyBrowseEdit == null) {
				KeyBrowseEdit = qlmProductProperties.RepositoryItems.Add(StringTable.GetString2(51469)) as DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit;
				KeyBrowseEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(OnPrimaryButtonPressed);
			}
			if (KeyBrowseEdit == null) {
				KeyBrowseEdit = qlmProductProperties.RepositoryItems.Add(StringTable.GetString2(51469)) as DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit;
				KeyBrowseEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(OnSecondaryButtonPressed);
			}
			if (FeatureChecklistEdit == null) {
				FeatureChecklistEdit = qlmProductProperties.RepositoryItems.Add(StringTable.GetString2(50936)) as DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit;
				FeatureChecklistEdit.EditValueChanged += new EventHandler(OnProtocolTypesChanged);
				FeatureChecklistEdit.SetFlags(typeof(QlmLicenseLib.ECommunicationProtocolType));
			}
			// This runs on every load. It only checks items and never unchecks them, so an item
			// checked earlier stays checked.
			CheckAllItems(FeatureChecklistEdit);
			if (ModuleChecklistEdit == null) {
				ModuleChecklistEdit = qlmProductProperties.RepositoryItems.Add(StringTable.GetString2(50936)) as DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit;
				ModuleChecklistEdit.SetFlags(typeof(QlmLicenseLib.EActivationMethod));
				ModuleChecklistEdit.ItemChecking += new EventHandler<DevExpress.XtraEditors.Controls.ItemCheckingEventArgs>(OnActivationMethodChecking);
			}
			ApplyCheckedItems(ModuleChecklistEdit);
			// Rows are processed last, once every editor exists.
			ProcessGridRows(qlmProductProperties.Rows);
		}
		#endregion Other Events and Stuff

		#region License and Activation Settings

		/// <summary>
		/// Each item's Value is one flag, tested with a bitwise AND against
		/// QlmCommunicationProtocolType. For example, a mask of 5 (binary 101) with item values 1,
		/// 2 and 4 checks items 1 and 4 and leaves item 2 as it was. A null editor does nothing.
		/// </summary>
		private void CheckAllItems(DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit cb) {
			if (cb != null) {
				for (int i = 0; i < cb.Items.Count; i++) {
					if ((wizardControl2.QlmCommunicationProtocolType & (int)cb.Items[i].Value) != 0) {
						cb.Items[i].CheckState = CheckState.Checked;
					}
				}
			}
		}

		/// <summary>
		/// Same rule as CheckAllItems, tested against QlmAllowedActivationMethods instead.
		/// </summary>
		private void ApplyCheckedItems(DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit cb) {
			if (cb != null) {
				for (int i = 0; i < cb.Items.Count; i++) {
					if ((wizardControl2.QlmAllowedActivationMethods & (int)cb.Items[i].Value) != 0) {
						cb.Items[i].CheckState = CheckState.Checked;
					}
				}
			}
		}

		/// <summary>
		/// The browse result goes into the editor only when a product is selected, but Refresh
		/// repaints either way.
		/// </summary>
		private void OnPrimaryButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			DevExpress.XtraEditors.ButtonEdit bedit = (DevExpress.XtraEditors.ButtonEdit)sender;
			QlmServerUtils.QlmProduct product = (QlmServerUtils.QlmProduct)productCombo.EditValue;
			if (product != null)
				bedit.EditValue = QlmCommonFuncs.BrowsePublicKeyFile(product.ID, false, false, false);
			Refresh();
		}

		private void OnSecondaryButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			DevExpress.XtraEditors.ButtonEdit bedit = (DevExpress.XtraEditors.ButtonEdit)sender;
			QlmServerUtils.QlmProduct product = (QlmServerUtils.QlmProduct)productCombo.EditValue;
			if (product != null)
				bedit.EditValue = QlmCommonFuncs.BrowsePrivateKeyFile(product.ID, false, false, false);
			Refresh();
		}

		/// <summary>
		/// The dialog opens with the editor's current value. Its result isn't checked, so
		/// HtmlContent is written back however the dialog closes.
		/// </summary>
		private void OnHtmlEditButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			DevExpress.XtraEditors.ButtonEdit bedit = (DevExpress.XtraEditors.ButtonEdit)sender;
			HtmlEditor htmlEditor = new HtmlEditor(StringTable.GetString2(56374), Convert.ToString(bedit.EditValue));
			htmlEditor.ShowDialog(this);
			bedit.EditValue = htmlEditor.HtmlContent;
			Refresh();
		}

		private void OnProtocolTypesChanged(object sender, EventArgs e) {
		}

		/// <summary>
		/// The edit value is synchronized before the check. Checking the item at position 3 is
		/// cancelled with an error on editions without Enterprise, while unchecking it is always
		/// allowed.
		/// </summary>
		private void OnActivationMethodChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e) {
			ModuleChecklistEdit.SynchronizeEditValueWithCheckedItems();
			if (e.Index == 3 && e.NewValue == CheckState.Checked) {
				if (IsEditionIncluded(codeGenEdition, QlmUIUtils.CodeGenerator.QlmEdition.Enterprise) == false) {
					string message = StringTable.GetString2(56648);
					XtraMessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
				}
			}
		}

		#region Profiles

		/// <summary>
		/// The handler is detached before the items are cleared. If Clear throws, the exception is
		/// ignored and ComboItemEdit stays non-null.
		/// </summary>
		private void ReleaseProfileComboBox() {
			if (ComboItemEdit != null) {
				ComboItemEdit.SelectedIndexChanged -= new EventHandler(OnProfileComboChanged);
				try {
					ComboItemEdit.Items.Clear();
					ComboItemEdit = null;
				} catch {
				}
			}
		}

		/// <summary>
		/// The combo is created once, and its items are cleared and refilled on each call. Nothing
		/// is added unless profileCombo has a selection, even though the names come from every
		/// WebServiceProfile.
		/// </summary>
		private void LoadProfileComboBox() {
			if (ComboItemEdit == null) {
				ComboItemEdit = qlmProductProperties.RepositoryItems.Add(StringTable.GetString2(50503)) as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
				ComboItemEdit.SelectedIndexChanged += new EventHandler(OnProfileComboChanged);
				ComboItemEdit.ImmediatePopup = true;
			}
			ComboItemEdit.Items.Clear();

			QlmServerUtils.WebServiceProfile webServiceProfile = (QlmServerUtils.WebServiceProfile)profileCombo.EditValue;
			if (webServiceProfile != null) {
				// The names are joined with a separator, split on that same separator, and then
				// trimmed. For example, "A" and " B" become the items "A" and "B". An empty joined
				// string adds no items.
				string profiles = string.Join(StringTable.GetString2(56567), WebServiceProfile.WebServiceProfiles.Cast<QlmServerUtils.WebServiceProfile>().Select(p => p.Name));
				if (!string.IsNullOrEmpty(profiles)) {
					string[] lines = profiles.Split(new[] { StringTable.GetString2(56567) }, StringSplitOptions.None);
					foreach (string line in lines) {
						ComboItemEdit.Items.Add(line.Trim());
					}
				}
			}
		}

		private void OnProfileComboChanged(object sender, EventArgs e) {
		}
		#endregion Profiles

		#endregion License and Activation Settings

		#region Xml Values
		/// <summary>
		/// The XPath is resolved against the root element. A missing node, or any exception such as
		/// a null DocumentElement or a bad expression, returns defaultVal.
		/// </summary>
		private string ReadXmlString(XmlDocument doc, string element, string defaultVal) {
			string value = defaultVal;
			try {
				XmlNode node = doc.DocumentElement.SelectSingleNode(element);
				if (node != null) {
					value = node.InnerText;
				}
			} catch {
			}
			return value;
		}

		/// <summary>
		/// Convert.ToInt32 throws on text that is not numeric, and the catch then returns the
		/// default. For example, "12" gives 12, while "abc" or an overflowing value gives
		/// defaultVal.
		/// </summary>
		private int ReadXmlInt(XmlDocument doc, string element, int defaultVal) {
			int value = defaultVal;
			try {
				XmlNode node = doc.DocumentElement.SelectSingleNode(element);
				if (node != null) {
					value = Convert.ToInt32(node.InnerText);
				}
			} catch {
			}
			return value;
		}

		/// <summary>
		/// Convert.ToBoolean accepts "true" or "false" in any letter case. Text such as "1" or
		/// "yes" throws and yields defaultVal.
		/// </summary>
		private bool ReadXmlBool(XmlDocument doc, string element, bool defaultVal) {
			bool value = defaultVal;
			try {
				XmlNode node = doc.DocumentElement.SelectSingleNode(element);
				if (node != null) {
					value = Convert.ToBoolean(node.InnerText);
				}
			} catch {
			}
			return value;
		}
		#endregion Xml Values
	}
}
