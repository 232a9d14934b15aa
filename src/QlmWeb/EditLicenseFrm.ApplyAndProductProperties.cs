/*
 * Builds, from the edit-license dialog's controls, an XML fragment that lists only the license
 * fields whose values differ from originalLicenseInfo, and hands it to the caller through
 * LicenseInfo. ApplyLicense compares each control with the stored value, formats each changed
 * value through queriesMgr.FormatSqlValue, and ends by stamping the loaded computer properties
 * with the original activation key and the chosen permission. The other members run the
 * product-properties grid, check the license counts, save and restore layouts under UserDir, and
 * refresh customers and product properties through dataConnection. The orderDateModified flag is
 * cleared on load and set by the date control, so the order date counts as changed only after the
 * user touches it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmWeb;

public partial class EditLicenseFrm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// The result is one licenseArguments element with an attribute for each changed field; when
	/// nothing changed, licenseInfo becomes an empty string, not an empty element. Some attribute
	/// names differ from the compared properties: Duration goes out as SubscriptionDuration,
	/// RevokedLicense as Disabled, UserData as UserData1 and SubscriptionID as ReceiptID.
	/// </summary>
	private void ApplyLicense()
	{
		PelreBex.IsXmlArgument @is = new PelreBex.IsXmlArgument();
		// Dashes are stripped, so typing "AB-CD" gives the same value as "ABCD". The key and
		// computer comparisons below ignore case, so an edit that only changes case is not sent.
		string activationKey = txtActivationKey.Text.Replace("-", "");
		string computerKey = txtComputerBoundKey.Text.Replace("-", "");
		@is.AddFullElement("licenseArguments");
		if (string.Compare(originalLicenseInfo.ActivationKey, activationKey, ignoreCase: true) != 0)
		{
			@is.AddAttribute("ActivationKey", queriesMgr.FormatSqlValue("System.string", activationKey));
		}
		if (string.Compare(originalLicenseInfo.ComputerKey, computerKey, ignoreCase: true) != 0)
		{
			@is.AddAttribute("ComputerKey", queriesMgr.FormatSqlValue("System.string", computerKey));
		}
		if (string.Compare(originalLicenseInfo.ComputerID, txtComputerId.Text, ignoreCase: true) != 0)
		{
			@is.AddAttribute("ComputerID", queriesMgr.FormatSqlValue("System.string", txtComputerId.Text));
		}
		if (string.Compare(originalLicenseInfo.ComputerName, txtComputerName.Text, ignoreCase: true) != 0)
		{
			@is.AddAttribute("ComputerName", queriesMgr.FormatSqlValue("System.string", txtComputerName.Text));
		}
		if (originalLicenseInfo.GenericLicense != chkGenericLicense.Checked)
		{
			@is.AddAttribute("GenericLicense", queriesMgr.FormatSqlValue("System.Boolean", chkGenericLicense.Checked.ToString()));
		}
		if (originalLicenseInfo.NumLicenses != spinNumberOfLicenses.Value)
		{
			@is.AddAttribute("NumLicenses", queriesMgr.FormatSqlValue("System.Int32", spinNumberOfLicenses.Value.ToString()));
		}
		if (originalLicenseInfo.AvailableLicenses != spinAvailableLicenses.Value)
		{
			@is.AddAttribute("AvailableLicenses", queriesMgr.FormatSqlValue("System.Int32", spinAvailableLicenses.Value.ToString()));
		}
		if (originalLicenseInfo.FloatingSeats != spinFloatingSeats.Value)
		{
			@is.AddAttribute("FloatingSeats", queriesMgr.FormatSqlValue("System.Int32", spinFloatingSeats.Value.ToString()));
		}
		if (originalLicenseInfo.ActivationCount != spinActivationCount.Value)
		{
			@is.AddAttribute("ActivationCount", queriesMgr.FormatSqlValue("System.Int32", spinActivationCount.Value.ToString()));
		}
		if (originalLicenseInfo.MaxReleaseCount != spinMaxReleaseCount.Value)
		{
			@is.AddAttribute("MaxReleaseCount", queriesMgr.FormatSqlValue("System.Int32", spinMaxReleaseCount.Value.ToString()));
		}
		if (originalLicenseInfo.MaxReleasePeriodInDays != spinMaxReleasePeriod.Value)
		{
			@is.AddAttribute("MaxReleasePeriodInDays", queriesMgr.FormatSqlValue("System.Int32", spinMaxReleasePeriod.Value.ToString()));
		}
		if (originalLicenseInfo.Duration != spinSubscriptionDuration.Value)
		{
			@is.AddAttribute("SubscriptionDuration", queriesMgr.FormatSqlValue("System.Int32", spinSubscriptionDuration.Value.ToString()));
		}
		// A null row means no organization is selected; -1 is then sent as the organization ID,
		// but only when the stored license had a different one.
		QlmServerUtils.QlmOrganization qlmOrganization = (QlmServerUtils.QlmOrganization)searchLookUpOrgs.GetSelectedDataRow();
		if (qlmOrganization == null)
		{
			if (originalLicenseInfo.OrganizationID != -1)
			{
				@is.AddAttribute("OrganizationID", queriesMgr.FormatSqlValue("System.Int32", "-1"));
			}
		}
		else if (originalLicenseInfo.OrganizationID != qlmOrganization.OrganizationID)
		{
			@is.AddAttribute("OrganizationID", queriesMgr.FormatSqlValue("System.Int32", qlmOrganization.OrganizationID.ToString()));
		}
		// Sent when the date differs, or when a stored date exists but the plan box is cleared.
		// For example, with a stored date, the box unchecked and the date editor untouched, the
		// first test fails, the second passes, and null is written.
		if (originalLicenseInfo.MaintenanceRenewalDate != dateMaintenanceRenewal.DateTime || (originalLicenseInfo.MaintenanceRenewalDate != DateTime.MinValue && !chkMaintenancePlan.Checked))
		{
			if (chkMaintenancePlan.Checked)
			{
				// Only the date part is kept, so a time of day on the editor never counts in what
				// is sent.
				DateTime value = dateMaintenanceRenewal.DateTime.Date;
				string formattedDate = queriesMgr.GetFormattedDate(value);
				@is.AddAttribute("MaintenanceRenewalDate", queriesMgr.FormatSqlValue("System.DateTime", formattedDate));
			}
			else
			{
				// Added as the raw text null rather than passed through FormatSqlValue like the
				// other values.
				@is.AddAttribute("MaintenanceRenewalDate", "null");
			}
		}
		if (originalLicenseInfo.RevokedLicense != chkDisabledLicense.Checked)
		{
			@is.AddAttribute("Disabled", queriesMgr.FormatSqlValue("System.Boolean", chkDisabledLicense.Checked.ToString()));
		}
		// User data, comment, legacy key, order ID and receipt ID are compared case-sensitively,
		// so a case-only edit to them is sent.
		if (string.Compare(originalLicenseInfo.UserData, txtUserData1.Text, ignoreCase: false) != 0)
		{
			@is.AddAttribute("UserData1", queriesMgr.FormatSqlValue("System.string", txtUserData1.Text));
		}
		if (string.Compare(originalLicenseInfo.Comment, txtComment.Text, ignoreCase: false) != 0)
		{
			@is.AddAttribute("Comment", queriesMgr.FormatSqlValue("System.string", txtComment.Text));
		}
		if (string.Compare(originalLicenseInfo.LegacyKey, txtLegacyKey.Text, ignoreCase: false) != 0)
		{
			@is.AddAttribute("LegacyKey", queriesMgr.FormatSqlValue("System.string", txtLegacyKey.Text));
		}
		// "None" stands for no affiliate. With nothing selected and a stored affiliate of "none"
		// in any case, nothing is sent.
		string affiliateId = "None";
		if (cboAffiliate.SelectedItem != null)
		{
			QlmServerUtils.QlmUserGroup qlmUserGroup = (QlmServerUtils.QlmUserGroup)cboAffiliate.SelectedItem;
			if (qlmUserGroup != null)
			{
				affiliateId = qlmUserGroup.AffiliateID;
			}
		}
		if (string.Compare(originalLicenseInfo.AffiliateID, affiliateId, ignoreCase: true) != 0)
		{
			@is.AddAttribute("AffiliateID", queriesMgr.FormatSqlValue("System.string", affiliateId));
		}
		if (string.Compare(originalLicenseInfo.OrderID, maskOrderID.Text, ignoreCase: false) != 0)
		{
			@is.AddAttribute("OrderID", queriesMgr.FormatSqlValue("System.string", maskOrderID.Text));
		}
		// Only counts once the user has changed the date control since load, so the control's
		// initial value never replaces the stored order date.
		if (orderDateModified && originalLicenseInfo.OrderDate != dateOrderDate.DateTime)
		{
			string formattedDate2 = queriesMgr.GetFormattedDate(dateOrderDate.DateTime);
			@is.AddAttribute("OrderDate", queriesMgr.FormatSqlValue("System.DateTime", formattedDate2));
		}
		if (string.Compare(originalLicenseInfo.SubscriptionID, maskReceiptID.Text, ignoreCase: false) != 0)
		{
			@is.AddAttribute("ReceiptID", queriesMgr.FormatSqlValue("System.string", maskReceiptID.Text));
		}
		// Sent when the text differs ignoring case, and the new text is non-empty or
		// emailFoundInCache is set; clearing the box without that flag keeps the stored email.
		if (string.Compare(searchLookupCustomers.Text, originalLicenseInfo.Email, ignoreCase: true) != 0 && (!string.IsNullOrEmpty(searchLookupCustomers.Text) || emailFoundInCache))
		{
			@is.AddAttribute("Email", queriesMgr.FormatSqlValue("System.string", searchLookupCustomers.Text));
		}
		if (cboLicenseModel.SelectedItem != null)
		{
			QlmServerUtils.QlmLicenseModel qlmLicenseModel = (QlmServerUtils.QlmLicenseModel)cboLicenseModel.SelectedItem;
			// A model whose Id is -1 is never sent, even when it differs from the stored model.
			if (qlmLicenseModel != null && qlmLicenseModel.Id != -1 && (int)originalLicenseInfo.LicenseModel != qlmLicenseModel.Id)
			{
				@is.AddAttribute("LicenseModel", queriesMgr.FormatSqlValue("System.Int32", qlmLicenseModel.Id.ToString()));
			}
		}
		if (string.Compare(SelectedFeatures, originalLicenseInfo.Features, ignoreCase: true) != 0)
		{
			@is.AddAttribute("Features", queriesMgr.FormatSqlValue("System.string", SelectedFeatures));
		}
		if (productProperties != null)
		{
			// Serialized once, so the same text is both compared and sent.
			string serializedProperties = productProperties.Serialize();
			if (string.Compare(originalLicenseInfo.ProductProperties, serializedProperties, ignoreCase: false) != 0)
			{
				@is.AddAttribute("Properties", queriesMgr.FormatSqlValue("System.string", serializedProperties));
			}
		}
		if (string.Compare(txtBundleID.Text, originalLicenseInfo.BundleID, ignoreCase: true) != 0)
		{
			@is.AddAttribute("BundleID", queriesMgr.FormatSqlValue("System.string", txtBundleID.Text));
		}
		try
		{
			// Enum.Parse accepts a member name or a number; any other combo text throws, and the
			// field is then left out without a message.
			int computerType = (int)Enum.Parse(typeof(QlmLicenseLib.EComputerType), cboComputerType.Text);
			if ((int)originalLicenseInfo.ComputerType != computerType)
			{
				@is.AddAttribute("ComputerType", queriesMgr.FormatSqlValue("System.Int32", computerType.ToString()));
			}
		}
		catch
		{
		}
		try
		{
			int orderStatus = (int)Enum.Parse(typeof(QlmLicenseLib.EOrderStatus), cboOrderStatus.Text);
			if ((int)originalLicenseInfo.OrderStatus != orderStatus)
			{
				@is.AddAttribute("OrderStatus", queriesMgr.FormatSqlValue("System.Int32", orderStatus.ToString()));
			}
		}
		catch
		{
		}
		@is.EndFullElement();
		// NumAttributes counts the attributes added above, so zero means the user changed nothing.
		if (@is.NumAttributes > 0)
		{
			licenseInfo = @is.GetStringFragment();
		}
		else
		{
			licenseInfo = string.Empty;
		}
		// Runs whether or not any license field changed.
		ApplyComputerProperties();
	}

	/// <summary>
	/// Does nothing unless QlmApp.qlmEntEnabled is set. Otherwise each loaded computer property
	/// gets the original activation key and the permission value of the selected radio item.
	/// </summary>
	private void ApplyComputerProperties()
	{
		if (!QlmServerUtils.QlmApp.qlmEntEnabled)
		{
			return;
		}
		if (computerPropertyMgr != null && computerPropertyMgr.ComputerProperties.Count > 0)
		{
			// Each radio item's Value holds a permission integer. PopulateComputerProperties picks
			// index 1 when the first property's permission is 0, so the item order must match
			// those values.
			int permissions = (int)radioGroupComputerProperties.Properties.Items[radioGroupComputerProperties.SelectedIndex].Value;
			foreach (QlmServerUtils.QlmComputerProperty computerProperty in computerPropertyMgr.ComputerProperties)
			{
				computerProperty.ActivationKey = originalLicenseInfo.ActivationKey;
				computerProperty.Permissions = permissions;
			}
		}
	}

	/// <summary>
	/// Set only by ApplyLicense, so it must be read after that call; an empty string means no
	/// change.
	/// </summary>
	public string LicenseInfo => licenseInfo;

	private void chkMaintenancePlan_CheckedChanged(object sender, EventArgs e)
	{
		// While unchecked, the date cannot be edited, and ApplyLicense sends null for a stored
		// renewal date.
		dateMaintenanceRenewal.Enabled = chkMaintenancePlan.Checked;
	}

	private void dateOrderDate_ValueChanged(object sender, EventArgs e)
	{
		orderDateModified = true;
	}

	private void EditMultipleActivationsFrm_Load(object sender, EventArgs e)
	{
		// Cleared on load so that only later changes to the order date control make ApplyLicense
		// send OrderDate.
		orderDateModified = false;
		// The handler is attached to the shared default controller, so hyperlinks in any tooltip
		// using it open through toolTipController1_HyperlinkClick.
		DevExpress.Utils.ToolTipController.DefaultController.HyperlinkClick += toolTipController1_HyperlinkClick;
		// The computer-properties tab is shown only when qlmEntEnabled is set, matching the early
		// returns in ApplyComputerProperties and PopulateComputerProperties.
		xtraTabPageComputerProperties.PageVisible = QlmServerUtils.QlmApp.qlmEntEnabled;
		LoadLayout();
		AdjustPositions();
		// Restoring the saved size raises SizeChanged, whose handler places the footer buttons
		// again for the new width.
		IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.editLicenseFrmGeometry, this, restoreLocation: true);
	}

	private void btnTutorial_Click(object sender, EventArgs e)
	{
		IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams("https://docs.example/products/qlm/demos/QLM6-CreateManageKeys.html", "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
	}

	private void groupControlApply_SizeChanged(object sender, EventArgs e)
	{
		AdjustPositions();
	}

	private void AdjustPositions()
	{
		// Right-aligns Cancel 10 pixels from the footer edge and OK 10 pixels left of Cancel. With
		// a 500-wide footer and 80-wide buttons, Cancel.Left is 410 and OK.Left is 320.
		btnCancel.Left = panelFooter.Width - btnCancel.Width - 10;
		btnOk.Left = btnCancel.Left - btnOk.Width - 10;
	}

	private void spinAvailableLicenses_Validating(object sender, CancelEventArgs e)
	{
		bool cancel = false;
		// Both Validating handlers use only the cancel flag, not the return value.
		ValidateNumLicenses(ref cancel);
		e.Cancel = cancel;
	}

	private void spinNumberOfLicenses_Validating(object sender, CancelEventArgs e)
	{
		bool cancel = false;
		ValidateNumLicenses(ref cancel);
		e.Cancel = cancel;
	}

	/// <summary>
	/// The main rule is that available licenses must not exceed the total. For example, a total of
	/// 5 and 6 available sets cancel and shows an error on the available spin. The return value
	/// reflects only this first test; the activated single-license rule below can set cancel while
	/// true is still returned. Negative spins are reset to zero, but the comparisons use the values
	/// read before the reset.
	/// </summary>
	private bool ValidateNumLicenses(ref bool cancel)
	{
		bool valid = false;
		int numLicenses = (int)spinNumberOfLicenses.Value;
		if (numLicenses < 0)
		{
			spinNumberOfLicenses.Value = decimal.Zero;
		}
		int availableLicenses = (int)spinAvailableLicenses.Value;
		if (availableLicenses < 0)
		{
			spinAvailableLicenses.Value = decimal.Zero;
		}
		if (availableLicenses > numLicenses)
		{
			cancel = true;
			errorProvider1.SetError(spinAvailableLicenses, "The number of available licenses cannot be greater than the number of licenses.");
		}
		else
		{
			errorProvider1.SetError(spinAvailableLicenses, "");
			valid = true;
		}
		// A single license with a computer-bound key must have 0 available. For example, a total
		// of 1, a bound key and 1 available sets cancel, and this message replaces any earlier
		// error text.
		if (numLicenses == 1 && !string.IsNullOrEmpty(txtComputerBoundKey.Text) && availableLicenses > 0)
		{
			cancel = true;
			errorProvider1.SetError(spinAvailableLicenses, "The number of available licenses cannot be set to 1 since the license is already activated. You can increase the Number of Licenses or deactivate the license.");
		}
		return valid;
	}

	private void btnClearFloatingLicenseLocarion_Click(object sender, EventArgs e)
	{
		txtFloatingLicenseLocation.Text = "";
	}

	public string FloatingLicenseLocation => txtFloatingLicenseLocation.Text;

	public string LegacyKey => txtLegacyKey.Text;

	/// <summary>
	/// Turns the product's selected features, names included, into the feature string of a
	/// QlmLicense built with no proxy and empty arguments. Any exception gives null, and
	/// ApplyLicense then compares null against the stored features.
	/// </summary>
	public string SelectedFeatures
	{
		get
		{
			try
			{
				int[] features = QlmServerUtils.QlmProduct.GetSelectedFeatures(GetSelectedFeatures(includeName: true));
				QlmLicenseLib.QlmLicense qlmLicense = new QlmLicenseLib.QlmLicense(useProxy: false, string.Empty, string.Empty, string.Empty, false);
				return qlmLicense.ConvertFeaturesToString(features);
			}
			catch
			{
				return null;
			}
		}
	}

	public string OriginalEmail => originalEmail;

	public string NewEmail => searchLookupCustomers.Text;

	/// <summary>
	/// Returns an empty string when no product is loaded.
	/// </summary>
	private string GetSelectedFeatures(bool includeName)
	{
		if (product != null)
		{
			return product.GetAllSelectedFeatures(includeName);
		}
		return string.Empty;
	}

	/// <summary>
	/// Binds the grid to the property list. Nullable DateTime columns show the short date format
	/// "d", and ExpiryDate is read-only unless qlmEntEnabled is set. Errors are logged and not
	/// rethrown.
	/// </summary>
	private void LoadProductProperties(QlmLicenseLib.QlmProductProperties productProperties)
	{
		try
		{
			gridProductProperties.DataSource = productProperties.Properties;
			gridProductProperties.ForceInitialize();
			foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridViewProductProperties.Columns)
			{
				if (column.ColumnType == typeof(DateTime?))
				{
					column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
					column.DisplayFormat.FormatString = "d";
				}
				if (column.FieldName == "ExpiryDate")
				{
					column.OptionsColumn.ReadOnly = !QlmServerUtils.QlmApp.qlmEntEnabled;
				}
			}
		}
		catch (Exception ex)
		{
			PelreBex.TelroNex.m_evtLog.WriteException(ex, "LoadProductProperties", 20, THIS_MODULE);
		}
	}

	private string GetProductProperties()
	{
		// Moving focus to the first row, then the last, then back makes the grid post any cell
		// being edited into the bound list before serializing. The product null check guards a
		// call on productProperties.
		int focusedRowHandle = gridViewProductProperties.FocusedRowHandle;
		gridViewProductProperties.FocusedRowHandle = 0;
		gridViewProductProperties.FocusedRowHandle = gridViewProductProperties.DataRowCount - 1;
		gridViewProductProperties.FocusedRowHandle = focusedRowHandle;
		if (product != null)
		{
			productProperties.Serialize();
			return productProperties.XmlValue;
		}
		return string.Empty;
	}

	/// <summary>
	/// Chooses the cell editor from the row's Type: bool, int, ipaddress, ipsubnet or csv. Other
	/// types keep the default editor. Any property whose lower-cased name contains "password" gets
	/// the password editor instead. For example, Name "AdminPassword" with Type "int" gets the
	/// password editor. Negative row handles are skipped.
	/// </summary>
	private void gridViewProductProperties_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		try
		{
			if (!(e.Column.FieldName == "PropValue"))
			{
				return;
			}
			if (e.RowHandle < 0)
			{
				return;
			}
			DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// A null Name or Type cell makes ToString throw; the catch below logs it and the
			// default editor stays.
			string text = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Name"]).ToString().Trim().ToLower();
			string text2 = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Type"]).ToString().Trim()
				.ToLower();
			switch (text2)
			{
			case "bool":
				e.RepositoryItem = repositoryItemCheckEdit1;
				break;
			case "int":
				e.RepositoryItem = repositoryItemSpinEdit1;
				break;
			case "ipaddress":
				e.RepositoryItem = repositoryItemProductPropIPAddress;
				break;
			case "ipsubnet":
				e.RepositoryItem = repositoryItemProductPropIPSubnet;
				break;
			case "csv":
				e.RepositoryItem = repositoryItemProductPropCSV;
				break;
			}
			if (text.Contains("password"))
			{
				e.RepositoryItem = repositoryItemPassword;
			}
		}
		catch (Exception ex)
		{
			PelreBex.TelroNex.m_evtLog.WriteException(ex, 25, THIS_MODULE);
		}
	}

	/// <summary>
	/// Shows the focused row's Help text under the grid. Any failure, such as a null Help cell, is
	/// ignored and leaves the previous text.
	/// </summary>
	private void gridViewProductProperties_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		try
		{
			int focusedRowHandle = gridViewProductProperties.FocusedRowHandle;
			if (focusedRowHandle != -1)
			{
				string text = gridViewProductProperties.GetRowCellValue(focusedRowHandle, "Help").ToString();
				textEditProductPropertiesDescription.Text = text;
			}
		}
		catch
		{
		}
	}

	private void gridViewProductProperties_ShowingEditor(object sender, CancelEventArgs e)
	{
		string fieldName = gridViewProductProperties.FocusedColumn.FieldName;
		// Category and Name can never be edited. For ExpiryDate without qlmEntEnabled, a message
		// is shown but the editor is not cancelled; LoadProductProperties has already made that
		// column read-only.
		if (string.Compare(fieldName, "Category", ignoreCase: true) == 0 || string.Compare(fieldName, "Name", ignoreCase: true) == 0)
		{
			e.Cancel = true;
		}
		else if (fieldName == "ExpiryDate" && !QlmServerUtils.QlmApp.qlmEntEnabled)
		{
			DevExpress.XtraEditors.XtraMessageBox.Show(this, WebResources.Text094, PelreBex.TelroNex.PRODUCT_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
	}

	private void gridViewProductProperties_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
	{
		DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo gridGroupRowInfo = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
		// Group rows show only the value text, without the column caption in front.
		gridGroupRowInfo.GroupText = gridGroupRowInfo.GroupValueText;
	}

	/// <summary>
	/// Writes three XML files into UserDir, one for each layout control and one for the grid's full
	/// layout, and stores the form geometry in settings. LoadLayout reads the same file names, so
	/// the names must stay matched.
	/// </summary>
	public void SaveLayout()
	{
		string ext = ".xml";
		string text = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "EditLicenseFrm1") + ext;
		layoutControl1.SaveLayoutToXml(text);
		text = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "EditLicenseFrm2") + ext;
		layoutControl2.SaveLayoutToXml(text);
		string text2 = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "EditLicenseFrm-gridProductProperties") + ext;
		gridViewProductProperties.SaveLayoutToXml(text2, DevExpress.Utils.OptionsLayoutBase.FullLayout);
		Properties.Settings.Default.editLicenseFrmGeometry = IsUIUtils.IsForm.GeometryToString(this);
		QlmUtils.QlmSettings.SaveSettings(Properties.Settings.Default);
	}

	/// <summary>
	/// For each of the three layouts, prefers the file in UserDir. Otherwise it falls back to the
	/// Views subfolder and, after restoring, moves that file to UserDir so later loads find it
	/// directly. Each layout has its own try, so one bad file does not block the others.
	/// </summary>
	private void LoadLayout()
	{
		string ext = ".xml";
		try
		{
			string text = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "EditLicenseFrm1") + ext;
			if (System.IO.File.Exists(text))
			{
				layoutControl1.RestoreLayoutFromXml(text);
			}
			else
			{
				string text2 = System.IO.Path.Combine(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "Views"), "EditLicenseFrm1") + ext;
				if (System.IO.File.Exists(text2))
				{
					layoutControl1.RestoreLayoutFromXml(text2);
					System.IO.File.Move(text2, text);
				}
			}
			// Set after the restore so these two settings hold whatever the saved layout
			// contained.
			layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
			splitterItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
		}
		catch
		{
		}
		try
		{
			string text3 = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "EditLicenseFrm2") + ext;
			if (System.IO.File.Exists(text3))
			{
				layoutControl2.RestoreLayoutFromXml(text3);
			}
			else
			{
				string text4 = System.IO.Path.Combine(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "Views"), "EditLicenseFrm2") + ext;
				if (System.IO.File.Exists(text4))
				{
					layoutControl2.RestoreLayoutFromXml(text4);
					System.IO.File.Move(text4, text3);
				}
			}
			layoutControl2.OptionsFocus.EnableAutoTabOrder = false;
		}
		catch
		{
		}
		try
		{
			string text5 = System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "EditLicenseFrm-gridProductProperties") + ext;
			if (System.IO.File.Exists(text5))
			{
				gridViewProductProperties.RestoreLayoutFromXml(text5);
			}
			else
			{
				string text6 = System.IO.Path.Combine(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "Views"), "EditLicenseFrm-gridProductProperties") + ext;
				if (System.IO.File.Exists(text6))
				{
					gridViewProductProperties.RestoreLayoutFromXml(text6);
					System.IO.File.Move(text6, text5);
				}
			}
		}
		catch
		{
		}
	}

	private void EditMultipleActivationsFrm_SizeChanged(object sender, EventArgs e)
	{
		AdjustPositions();
	}

	private void toolTipController1_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
	{
		IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(e.Link, "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
	}

	private void btnGenerateBundleID_Click(object sender, EventArgs e)
	{
		Guid guid = Guid.NewGuid();
		txtBundleID.Text = guid.ToString();
	}

	private void gridViewProductProperties_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
	{
		try
		{
			// Date cells show blank for null, DBNull, or any date not later than
			// IsDate.MinCOMValue; otherwise they show the short date. No drawing is done while the
			// form is disposing.
			if (!base.Disposing && e.Column.ColumnType == dateTimeType)
			{
				if (e.CellValue != null && e.CellValue != System.DBNull.Value && (DateTime)e.CellValue > PelreBex.IsDate.MinCOMValue)
				{
					e.DisplayText = ((DateTime)e.CellValue).ToString("d");
				}
				else
				{
					e.DisplayText = string.Empty;
				}
			}
		}
		catch (Exception ex)
		{
			PelreBex.TelroNex.m_evtLog.WriteException(ex, "CustomDrawCell", 250, THIS_MODULE);
		}
	}

	/// <summary>
	/// Does nothing unless qlmEntEnabled is set. Downloads the computer properties for the original
	/// activation key, loads the updateACL text into computerPropertyMgr and binds the grid to its
	/// list. Rows marked Deleted are hidden by filter, and the navigator is trimmed to its
	/// remaining standard buttons.
	/// </summary>
	private void PopulateComputerProperties()
	{
		if (!QlmServerUtils.QlmApp.qlmEntEnabled)
		{
			return;
		}
		QlmLicenseLib.QlmLicense licenseObject = dataConnection.GetLicenseObject();
		string updateACL = string.Empty;
		string readACL;
		licenseObject.DownloadComputerProperties(string.Empty, originalLicenseInfo.ActivationKey, ref updateACL, out readACL);
		computerPropertyMgr.LoadFromDataSet(updateACL);
		gridControlComputerProperties.DataSource = computerPropertyMgr.ComputerProperties;
		gridControlComputerProperties.UseEmbeddedNavigator = false;
		gridViewComputerProperties.ActiveFilterString = "[Deleted] = False";
		foreach (DevExpress.XtraEditors.NavigatorButton item in gridControlComputerProperties.EmbeddedNavigator.Buttons.ButtonCollection)
		{
			// Each button's image index is reset to its default for its type, to match
			// imageCollectionGridNavigator, which is assigned below.
			item.ImageIndex = DevExpress.XtraEditors.NavigatorButtonsBase.DefaultIndexByButtonType(item.ButtonType, false);
		}
		gridControlComputerProperties.EmbeddedNavigator.Buttons.BeginUpdate();
		gridControlComputerProperties.EmbeddedNavigator.Buttons.First.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.Last.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.NextPage.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.Prev.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.Next.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.Edit.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
		gridControlComputerProperties.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.None;
		gridControlComputerProperties.EmbeddedNavigator.Buttons.ImageList = imageCollectionGridNavigator;
		gridViewComputerProperties.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
		// Defaults to the first permission option and switches to the second only when the first
		// loaded property has permission 0.
		radioGroupComputerProperties.SelectedIndex = 0;
		if (computerPropertyMgr != null && computerPropertyMgr.ComputerProperties.Count > 0 && computerPropertyMgr.ComputerProperties[0].Permissions == 0)
		{
			radioGroupComputerProperties.SelectedIndex = 1;
		}
	}

	private void EditMultipleActivationsFrm_FormClosing(object sender, FormClosingEventArgs e)
	{
		string ext = ".xml";
		// Unlike the other layouts, this file is saved into the Views subfolder of UserDir.
		string text = System.IO.Path.Combine(System.IO.Path.Combine(PelreBex.TelroNex.UserDir, "Views"), "searchLookupCustomersLayout") + ext;
		searchLookupCustomers.Properties.View.SaveLayoutToXml(text);
	}

	private void btnRefreshCustomers_Click(object sender, EventArgs e)
	{
		// Places the wait form at fixed offsets of 123 and 36 from the form's center.
		Point point = new Point(base.Left + base.Width / 2 - 123, base.Top + base.Height / 2 - 36);
		using (DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), useFadeIn: true, useFadeOut: true, DevExpress.XtraSplashScreen.SplashFormStartPosition.Manual, point))
		{
			try
			{
				splashScreenManager.ShowWaitForm();
				splashScreenManager.SetWaitFormDescription("Loading customers...");
				// Waits for the refresh to finish, and the finally block closes the wait form even
				// if it throws; the lookup is refilled only after that.
				dataConnection.RefreshCustomerCache(global::QlmUIUtils.QlmDataConnection.EWaitForProcess.WaitSync);
			}
			finally
			{
				splashScreenManager.CloseWaitForm();
			}
		}
		QlmWebUIUtils.PopulateCustomers(searchLookupCustomers, dataConnection);
	}

	private void btnRefreshProductProperties_Click(object sender, EventArgs e)
	{
		QlmLicenseLib.QlmLicense licenseObject = dataConnection.GetLicenseObject();
		// Doubling single quotes keeps the key inside the quoted filter literal; for example, O'K
		// becomes O''K.
		string text = string.Format("ActivationKey='{0}'", txtActivationKey.Text.Replace("'", "''"));
		string updateACL = string.Empty;
		licenseObject.UpgradeProductProperties(string.Empty, text, out updateACL);
		// The grid is not rebound here, so the upgraded properties appear only when the window is
		// opened again.
		DevExpress.XtraEditors.XtraMessageBox.Show(this, "You must close the Edit License window to reload the product properties.", PelreBex.TelroNex.PRODUCT_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
	}
}
