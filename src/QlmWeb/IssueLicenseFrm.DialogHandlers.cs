/*
 * Handles the license-issuing dialog: filling its combos and lookups, keeping the license model
 * consistent with the expiry checkboxes, toggling product features, and closing the dialog.
 * PromptForSelections loads products, then versions, then restores the version, summary and
 * key-type choices by name, runs UpdateControls and restores the window geometry from settings.
 * The duration and expiry checkbox handlers call SelectLicenseModel, so the model shown in
 * KeyTypeBox follows whether any expiry criterion is set. ValidateLicense must pass before confirm
 * saves the layout and closes with OK; cancel saves the layout without validating.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using QlmControls;
using QlmUIUtils;
using System.Windows.Forms;
using PelreBex;

namespace QlmWeb
{
	public partial class IssueLicenseFrm : XtraForm
	{
		/// <summary>
		/// Each failed rule overwrites errorMessage, so only the last failure is reported; for
		/// example, a permanent model with a duration of 5000 days first gets
		/// LicenseExpiryNotAllowed, then LicenseDurationTooLong. An exception inside the try
		/// returns whatever ret held when it was thrown.
		/// </summary>
		private bool ValidateLicense(out string errorMessage)
		{
            string message = null;
			bool ret = true;
			errorMessage = string.Empty;

			try
			{
				// Models that need expiry criteria must have a duration or an expiry date checked, the
				// others neither; SelectLicenseModel switches the model to keep to this rule.
				if (!IsPermanentModel(KeyTypeBox.EditValue as QlmLicenseModel))
				{
					if (!DurationCheck.Checked && !ExpiryCheck.Checked)
					{
						errorMessage = StringResources.LicenseExpiryRequired;
						ret = false;
					}
				}
				else if (DurationCheck.Checked || ExpiryCheck.Checked)
				{
					errorMessage = StringResources.LicenseExpiryNotAllowed;
					ret = false;
				}

				// A duration over 4095 days is refused.
				if (DurationCheck.Checked)
				{
					if (DurationSpin.Value > 4095)
					{
						errorMessage = StringResources.LicenseDurationTooLong;
						ret = false;
					}
				}
			}
			catch 
			{
			}

        return ret;
		}

		private void OnConfirmClick(object sender, EventArgs e)
		{
            string err;
			// On failure the dialog stays open, and the layout is not saved.
			if (!ValidateLicense(out err))
			{
				XtraMessageBox.Show(this, err, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			SaveLayout();

			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			SaveLayout();

			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void LoadProducts()
		{
			string selProdID = Properties.Settings.Default.issueLicenseDefaultProduct;
			// The filter applies only when the saved default product ID parses as an integer; a
			// non-numeric value lists every product.
			bool filterSet = !String.IsNullOrEmpty(selProdID) &&
									int.TryParse(selProdID, out int filterProductID);
            foreach (QlmProduct prod in selectedProductMgr.Products.Values)
			{
				// IDs are compared as strings, ignoring case, so a saved "7" matches the product
				// whose ID is 7.
				if (!filterSet ||
					String.Compare(selProdID, prod.ID.ToString(), true) == 0)
				{
					// Only products whose Status casts to 0 are listed.
					if ((int)prod.Status == 0)
					{
						if (SelectedProductIndex == -1 ||
							ProductBox.Properties.Items.Count < SelectedProductIndex)
						{
							ProductBox.Properties.Items.Add(prod);
						}
					}
				}
			}

			// The first listed product is selected, which raises OnProductSelected if the combo's
			// selection event is wired to it.
			if (ProductBox.Properties.Items.Count > 0)
				ProductBox.SelectedIndex = 0;
		}

		private void PromptForSelections(object sender, EventArgs e)
		{
			int index = 0;
			LoadProducts();
			LoadVersions();

			index = GetComboIndex(Properties.Settings.Default.engineVersion, VersionBox);
			// An engine version missing from the list falls back to the first entry, while the
			// summary option and key type keep their current selection when not found.
			if (index == -1)
				index = 0;
			VersionBox.SelectedIndex = index;

			index = GetComboIndex(StringTable.GetString2(567442), SummaryOptionBox);
			if (index != -1)
				SummaryOptionBox.SelectedIndex = index;

			index = GetComboIndex(StringTable.GetString2(567447), KeyTypeBox);
			if (index != -1)
				KeyTypeBox.SelectedIndex = index;

			UpdateControls();
			// Geometry is restored after UpdateControls, so the saved layout is applied last.
			IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.IssueLicenseLayout, this, true);
		}

		private void ShowFeatures(QlmProduct prod)
		{
			FeatureSetGrid.DataSource = prod.Features;
		}

		private string GetSelectedProductName()
		{
			return GetSelectedProduct()?.Name;
		}

		private void OnHelpClick(object sender, EventArgs e)
		{
			OpenHelpLink(sender, e);
		}

		private void OnProductSelected(object sender, EventArgs e)
		{
			if (ProductBox.SelectedIndex != -1)
			{
				// The combo items are the QlmProduct objects added in LoadProducts, so the cast
				// recovers the product itself.
				QlmProduct product = (QlmProduct)ProductBox.Properties.Items[ProductBox.SelectedIndex];
				if (product != null)
				{
					LoadFeatureGrid(product);
					ShowFeatures(product);
				}
			}
		}

		private void OnLayoutChanged(object sender, LayoutEventArgs e)
		{
			
		}

		private void OnPickAffiliate(object sender, EventArgs e)
		{
			bool added = false;
			string affiliateId = SelectCustomer(ref added);
			// An empty ID means no customer was picked, and the lookup keeps its value.
			if (affiliateId.Length > 0)
			{
				// The data source is reloaded before the value is set, so a customer just created
				// in SelectCustomer is found in the lookup.
				LoadAffiliates();
				ProductLookup.EditValue = affiliateId;
			}
		}

		private void LoadAffiliates()
		{
			ProductLookup.Properties.DataSource = dataConnection.GetCustomersInfo().Tables[0];
			// The same column serves as value, display text and key.
			ProductLookup.Properties.ValueMember = StringTable.GetString2(567784);
			ProductLookup.Properties.DisplayMember = StringTable.GetString2(567784);
			ProductLookup.Properties.KeyMember = StringTable.GetString2(567784);
		}

		private void LoadOrganizations()
		{
			OrganizationLookup.Properties.DataSource = dataConnection.orgMgr.Organizations;
			OrganizationLookup.Properties.ValueMember = StringTable.GetString2(567732);
			OrganizationLookup.Properties.DisplayMember = StringTable.GetString2(567752);
			OrganizationLookup.Properties.KeyMember = StringTable.GetString2(567732);
			// The first column of the organization list is sorted ascending.
			OrganizationLookup.Properties.View.Columns[0].SortOrder = ColumnSortOrder.Ascending;
		}

		private void OnIncludeExpiredChanged(object sender, EventArgs e)
		{
			// The affiliate lookup can be edited only while the checkbox is ticked.
			ProductLookup.Enabled = IncludeExpiredCheck.Checked;
		}

		private void SelectLicenseModel(bool expirySet)
		{
			if (expirySet)
			{
				// With expiry set, only a permanent model is swapped, for the model named in the
				// ExpiryLicenseModel setting; a model that already expires is kept.
				if (KeyTypeBox.EditValue != null && IsPermanentModel(KeyTypeBox.EditValue as QlmLicenseModel))
				{
                    int trialModelIndex = GetComboIndex(Properties.Settings.Default.ExpiryLicenseModel, KeyTypeBox);
					if (trialModelIndex != -1)
					{
						KeyTypeBox.SelectedIndex = trialModelIndex;
					}
				}
			}
			else
			{
				// With no expiry criterion, a fixed model from the string table is selected
				// whatever model is current. If either name is missing from the combo, the
				// selection is left unchanged.
				int modelIndex = GetComboIndex(StringTable.GetString2(566994), KeyTypeBox);
				if (modelIndex != -1)
				{
					KeyTypeBox.SelectedIndex = modelIndex;
				}
			}
		}

		private void OnQuantityCheckChanged(object sender, EventArgs e)
		{
			DurationSpin.Enabled = DurationCheck.Checked;
			SelectLicenseModel(DurationCheck.Checked || ExpiryCheck.Checked);
		}

		private void OnExpiryCheckChanged(object sender, EventArgs e)
		{
			ExpiryDateEdit.Enabled = ExpiryCheck.Checked;
			SelectLicenseModel(DurationCheck.Checked || ExpiryCheck.Checked);
		}

		private void OnEnableAllFeatures(object sender, EventArgs e)
		{
			QlmProduct selProd = GetSelectedProduct();
			if (selProd != null)
			{
				// The flags are set on the product's own feature objects, the list ShowFeatures
				// binds to the grid, so RefreshDataSource is needed to show the change.
				foreach (QlmFeatureInfo fnfo in selProd.Features)
				{
					fnfo.Selected = true;
				}
				FeatureSetGrid.RefreshDataSource();
			}
		}

		private void OnDisableAllFeatures(object sender, EventArgs e)
		{
			QlmProduct selProd = GetSelectedProduct();
			if (selProd != null)
			{
				foreach (QlmFeatureInfo fnfo in selProd.Features)
				{
					fnfo.Selected = false;
				}
				FeatureSetGrid.RefreshDataSource();
			}
		}

		/// <summary>
		/// Stored defaults are overwritten and persisted with Save; the controls on the open form
		/// are left unchanged, so the new values are seen only where settings are read again.
		/// </summary>
		private void ResetSettings(object sender, EventArgs e)
		{
			Properties.Settings.Default.IssueLicenseLayout = string.Empty;
			Properties.Settings.Default.NumLicenses = 1;
			Properties.Settings.Default.MaxActivations = 1;
			Properties.Settings.Default.ExpiryDuration = 0;
			Properties.Settings.Default.OrganizationId = string.Empty;
			Properties.Settings.Default.UseQuantity = false;
			Properties.Settings.Default.UseExpiry = false;
			Properties.Settings.Default.LastProduct = string.Empty;
			Properties.Settings.Default.LastVersion = string.Empty;
			Properties.Settings.Default.LastEdition = string.Empty;
			Properties.Settings.Default.LicenseModel = StringTable.GetString2(566796);
			Properties.Settings.Default.LicenseType = StringTable.GetString2(567248);
			Properties.Settings.Default.IncludeAllFeatures = true;
			Properties.Settings.Default.Features = "";
			Properties.Settings.Default.KeyType = StringTable.GetString2(567262);
			Properties.Settings.Default.ExpiryDate = DateTime.MinValue;
			Properties.Settings.Default.AffiliateId = string.Empty;
			Properties.Settings.Default.OutputFormat = StringTable.GetString2(566807);
			Properties.Settings.Default.Save();
		}

		private void OnPreviewClick(object sender, EventArgs e)
		{
			ShowPreview();
		}
	}
}
