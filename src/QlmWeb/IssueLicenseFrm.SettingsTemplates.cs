/*
 * Persists the product grid layout and window geometry, shows a wait form while the customer cache
 * refreshes, fills the organization from the selected product row, and manages license settings
 * templates. Templates live in the shared templates field. It is reloaded from LicenseData after
 * each add, delete or dialog session, so FindTemplate and the combo box work from current data.
 * The actions popup menu is built on first opening. Both of its items can lead to
 * AddSettingsTemplate, which creates the template through CreateSettingsTemplateConsole and then
 * reselects it. IsLoading and IsSaving are flags shared with the organization and license model
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraExport.Helpers;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Repository;

using QlmUIUtils;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
	public partial class IssueLicenseFrm : DevExpress.XtraEditors.XtraForm
	{
		private void SaveCustomerOnClose(object sender, FormClosingEventArgs e)
		{
			string fileName = StringTable.GetString2(531563);
			// The two Path.Combine calls build the folder and prefix, and fileName is then
			// appended by plain concatenation with no separator added.
			string layoutFile = Path.Combine(Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(531725)), StringTable.GetString2(531715)) + fileName;
			ProductLookup.Properties.View.SaveLayoutToXml(layoutFile);
		}

		private void InitializeForm(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.IssueLicenseLayout = IsUIUtils.IsForm.GeometryToString(this);
		}

		private void LoadDataWithWaitForm()
		{
			// Centers the 248x72 wait form over this form. For example, X=100 and Width=800 give
			// 100+400-124=376.
			Point location = new Point(Location.X + (Width / 2) - (248 / 2),
						Location.Y + (Height / 2) - (72 / 2));
			SplashScreenManager splashScreenManager = QlmUIUtils.Helpers.WaitForm.Start(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Manual, location, 10000);

			splashScreenManager.SetWaitFormCaption(StringResources.MsgGettingData);
			// WaitSync makes the refresh run synchronously, so the wait form closes only after the
			// cache is filled.
			dataConnection.RefreshCustomerCache(QlmDataConnection.EWaitForProcess.WaitSync);
			QlmUIUtils.Helpers.WaitForm.Stop(splashScreenManager);

			Cursor = Cursors.Arrow;
		}

		private void AssignOrganization(object sender, EventArgs e)
		{
			QlmServerUtils.QlmOrganization org = (QlmServerUtils.QlmOrganization)OrganizationLookup.GetSelectedDataRow();
			// Proceeds when no organization is selected, when the selected name equals that
			// string, or when IsLoading is false. Otherwise the user's choice is kept.
			if (org == null || org.OrganizationName == StringTable.GetString2(530308) || !IsLoading)
			{
				DataRowView drv = (DataRowView)ProductLookup.GetSelectedDataRow();
				if (drv != null)
				{
					try
					{
						if (!drv.Row.IsNull(StringTable.GetString2(530291)))
						{
							// The column value is boxed as long. Unboxing it straight to int would
							// throw, so it is unboxed to long first and then narrowed.
							int orgID = (int)(long)drv[StringTable.GetString2(530291)];

							// A value of -1 skips the lookup and leaves the organization as it is.
							if (orgID != -1)
							{
								org = dataConnection.orgMgr.FindOrganization(orgID);

								if (org != null)
								{
									OrganizationLookup.EditValue = org.OrganizationName;
									// Cleared after an auto-fill. OnOrganizationChanged sets it
									// back to true on the next change.
									IsLoading = false;
								}
							}
						}
					}
					catch {}
				}
			}
		}

		private void OnOrganizationChanged(object sender, EventArgs e)
		{
			IsLoading = true;
		}

		private void OnLicenseModelChanged(object sender, System.EventArgs e)
		{
			// IsSaving is only ever set to true here, when a sign-in model is chosen. It is never
			// cleared in this handler.
			if (!IsSaving)
			{
				if (IsSignInLicense((ELicenseModel)((QlmServerUtils.QlmLicenseModel)KeyTypeBox.SelectedItem).Id))
				{
					IsSaving = true;
				}
			}

			// Runs whether or not the flag changed, so the controls always match the new model.
			UpdateControls();
		}

		private void UpdateExpiryDate()
		{
			// Unchecking clears the date. Checking fills in DefaultExpiryDays from now, but only
			// if no date is set.
			IssueDatePicker.Enabled = MaintenancePlanCheck.Checked;
			if (MaintenancePlanCheck.Checked)
			{
				if (IssueDatePicker.DateTime == DateTime.MinValue)
				{
					IssueDatePicker.DateTime = DateTime.Now.AddDays(DefaultExpiryDays);
				}
			}
			else
			{
				IssueDatePicker.EditValue = null;
			}
		}

		private void RefreshTemplates(object sender, EventArgs e)
		{
			string errMsg = null;
			// Reloaded before the dialog so it receives the current list, and reloaded after it so
			// edits made in the dialog reach this form.
			templates = LicenseData.GetLicenseSettingsTemplates(string.Empty, out errMsg);
			new LicenseSettingsTemplatesFrm(dataConnection, templates).ShowDialog(this);
			templates = LicenseData.GetLicenseSettingsTemplates(string.Empty, out errMsg);
		}

		private void OnPopupMenuOpening(object sender, CancelEventArgs e)
		{
			// Items are added only while the menu is empty, so later openings do not duplicate
			// them.
			if (ActionsPopupMenu.ItemLinks.Count == 0)
			{
				BarButtonItem item = new BarButtonItem(ActionsBarManager, StringTable.GetString2(534734));
				item.Name = StringTable.GetString2(534734);
				item.Hint = StringTable.GetString2(534719);
				item.ItemClick += new ItemClickEventHandler(ApplyTemplateItem);
				ActionsPopupMenu.ItemLinks.Add(item);

				item = new BarButtonItem(ActionsBarManager, StringTable.GetString2(534614));
				item.Name = StringTable.GetString2(534641);
				item.Hint = StringTable.GetString2(534693);
				item.ItemClick += new ItemClickEventHandler(OpenTemplateDialog);
				ActionsPopupMenu.ItemLinks.Add(item);
			}
		}

		private void ApplyTemplateItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// With a template selected, its LicenseInfo is overwritten with the current parameters
			// and saved. With empty text, a new template is created instead.
			if (!string.IsNullOrEmpty(ExpiryTypeBox.Text))
			{
				QlmLicenseSettingsTemplate lst = (QlmLicenseSettingsTemplate)ExpiryTypeBox.SelectedItem;
				string errMsg = string.Empty;
				if (lst != null)
				{
					lst.LicenseInfo = GetDefaultSettingsTemplateParameters();
					if (!LicenseData.UpdateLicenseSettingsTemplate(string.Empty, lst, out errMsg))
					{
						XtraMessageBox.Show(this, errMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				AddSettingsTemplate();
			}
		}

		private void OpenTemplateDialog(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AddSettingsTemplate();
		}

		private void AddSettingsTemplate()
		{
			// When the license check reports feature 2 as disabled, only one template may exist.
			// If any exist, a message is shown and nothing is added.
			if (!new QLM.Internal.LicenseCheck().IsFeatureEnabled(2) && templates.Count > 0)
			{
				string msg = string.Format(StringTable.GetString2(533461));
				XtraMessageBox.Show(this, msg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return;
			}

			AddLicenseSettingsTemplateFrm dlg = new AddLicenseSettingsTemplateFrm();
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Passing true makes a creation failure show its error message.
				CreateSettingsTemplateConsole(CreateTemplate(dlg.TemplateCategory, dlg.TemplateName), true);
			}
		}

		private QlmLicenseSettingsTemplate CreateTemplate(string templateCategory, string templateName)
		{
			QlmLicenseSettingsTemplate lst = new QlmLicenseSettingsTemplate();
			lst.TemplateName = templateName;
			lst.TemplateCategory = templateCategory;
			lst.LicenseInfo = GetDefaultSettingsTemplateParameters();
			return lst;
		}

		public bool CreateSettingsTemplateConsole(QlmLicenseSettingsTemplate lst, bool showError)
		{
			bool success = false;
			success = CreateSettingsTemplate(lst, showError);
			if (success)
			{
				LoadTemplatesComboBox();
				// Looked up by category and name in the reloaded list, then selected if found.
				QlmLicenseSettingsTemplate newlst = FindTemplate(lst.TemplateCategory, lst.TemplateName);
				if (newlst != null)
					ExpiryTypeBox.SelectedItem = newlst;
			}
			return success;
		}

		public bool CreateSettingsTemplate(QlmLicenseSettingsTemplate lst, bool showError)
		{
			string errMsg = string.Empty;
			bool success = true;
			// On success the list is fetched again so FindTemplate can see the new entry. On
			// failure the error is shown only when showError is set.
			success = LicenseData.AddLicenseSettingsTemplate(string.Empty, lst, out errMsg);
			if (success)
			{
				templates = LicenseData.GetLicenseSettingsTemplates(string.Empty, out errMsg);
				return success;
			}

			if (showError)
				XtraMessageBox.Show(this, errMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return success;
		}

		private QlmLicenseSettingsTemplate FindTemplate(string category, string name)
		{
			foreach (QlmLicenseSettingsTemplate lst in templates)
			{
				// Both fields are compared case-insensitively. The first match wins, and null is
				// returned when none matches.
				if (string.Compare(category, lst.TemplateCategory, true) == 0 &&
					string.Compare(name, lst.TemplateName, true) == 0)
				{
					return lst;
				}
			}
			return null;
		}

		private void DeleteSettingsTemplate(object sender, EventArgs e)
		{
			string errMsg = null;
			int selectedIndex = 0;
			if (!string.IsNullOrEmpty(ExpiryTypeBox.Text))
			{
				QlmLicenseSettingsTemplate lst = (QlmLicenseSettingsTemplate)ExpiryTypeBox.SelectedItem;
				if (lst != null)
				{
					string msg = string.Format(StringTable.GetString2(532682), lst.TemplateName);
					if (XtraMessageBox.Show(this, msg,
						PelreBex.TelroNex.PRODUCT_NAME,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, DevExpress.Utils.DefaultBoolean.False) == DialogResult.No)
						return;

					// msg is reused to receive the delete error, which is shown in the else
					// branch.
					if (LicenseData.DeleteLicenseSettingsTemplate(string.Empty, lst, out msg))
					{
						templates = LicenseData.GetLicenseSettingsTemplates(string.Empty, out errMsg);
						// The index is read before the item is removed, so the neighbouring entry
						// can be selected afterwards.
						selectedIndex = ExpiryTypeBox.SelectedIndex;
						ExpiryTypeBox.Properties.Items.Remove(lst);
						// Deleting the last template clears the text and stores -1 as the last
						// template ID.
						if (templates.Count == 0)
						{
							ExpiryTypeBox.Text = string.Empty;
							Properties.Settings.Default.LastSettingsTemplateID = -1;
							Properties.Settings.Default.Save();
							return;
						}

						// Clamps to the new end of the list. Deleting index 2 of 3 leaves a count
						// of 2 and selects index 1; deleting index 0 selects the new index 0.
						int count = templates.Count;
						if (selectedIndex >= count)
							ExpiryTypeBox.SelectedIndex = count - 1;
						else
							ExpiryTypeBox.SelectedIndex = selectedIndex;
					}
					else
					{
						XtraMessageBox.Show(this, msg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void ExportTemplate(object sender, EventArgs e)
		{
			QlmLicenseSettingsTemplate lst = (QlmLicenseSettingsTemplate)ExpiryTypeBox.SelectedItem;
			if (lst != null)
			{
				// Applies the selected template to the form and saves its ID as the last used
				// template.
				ApplyTemplate(lst);
				Properties.Settings.Default.LastSettingsTemplateID = lst.TemplateID;
				Properties.Settings.Default.Save();
			}
		}
	}
}
