/*
 * Moves license-issuing choices between this form's controls and three stores. SaveSettings writes
 * the controls to Properties.Settings and LoadFormFromSettings reads them back. BuildLicenseKey
 * packs the controls into a LicenseInfo serialized as XML. ApplyTemplate fills the controls from a
 * template's LicenseInfo XML and keeps the parsed object in defaultLicenseSettings. Both loaders
 * select the product before features and product options, because SelectFeatures works on
 * GetSelectedProduct and the options are written into that product's properties. Each public step
 * catches its own exceptions and logs them through TelroNex.m_evtLog instead of letting them reach
 * the caller.
 */
using DevExpress.XtraEditors;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;

namespace QlmWeb
{
    public partial class IssueLicenseFrm : XtraForm
    {
        /// <summary>
        /// Copies the current control values into the in-memory application settings, then persists
        /// them with Save at the end. If anything throws midway, the exception is logged and Save
        /// is never reached, so nothing from this call is written to disk.
        /// </summary>
        void SaveSettings()
        {
            try
            {
                Properties.Settings.Default.LicProductCode = ProductBox.Text;
                Properties.Settings.Default.LicMaxVersion = (int)ActivationCountSpin.Value;
                Properties.Settings.Default.LicNumKeys = (int)NumKeysSpin.Value;
                Properties.Settings.Default.LicLicenseCount = (int)UserCountSpin.Value;
                Properties.Settings.Default.LicUser = SummaryOptionBox.Text;
                Properties.Settings.Default.LicNoAutoGrantCRA = FeatureCheck.Checked;
                Properties.Settings.Default.LicIncludeMaintenance = MaintenancePlanCheck.Checked;
                Properties.Settings.Default.LicFeatures = GetFeatures();
                Properties.Settings.Default.LicUserData1 = UserData1Memo.Text;
                Properties.Settings.Default.LicComment = UserData2Memo.Text;
                Properties.Settings.Default.LicVersion = VersionBox.Text;
                Properties.Settings.Default.LicLicenseMode = KeyTypeBox.Text;
                Properties.Settings.Default.LicUseLookup = IncludeExpiredCheck.Checked;
                Properties.Settings.Default.LicLookupValue = ProductLookup.Text;

                // The duration is stored as text, for example a spin value of 30 becomes the text
                // 30. LoadFormFromSettings reads it back with Convert.ToInt32. When the box is
                // unchecked, a string-table value is stored instead, and the loader checks for it
                // before parsing.
                if (DurationCheck.Checked)
                {
                    decimal expiryDuration = DurationSpin.Value;
                    Properties.Settings.Default.LicExpiryDuration = expiryDuration.ToString();
                }
                else
                    Properties.Settings.Default.LicExpiryDuration = StringTable.GetString2(567220);

                // DateTime.MinValue marks "no expiry date"; LoadFormFromSettings checks for
                // exactly this value to decide whether to tick ExpiryCheck.
                if (ExpiryCheck.Checked)
                    Properties.Settings.Default.LicExpiryDate = ExpiryDateEdit.DateTime;
                else
                    Properties.Settings.Default.LicExpiryDate = DateTime.MinValue;

                // If this index lookup throws, the catch below logs it, and the organization,
                // order status and Save steps that follow are skipped.
                QlmProduct product = (QlmProduct)ProductBox.Properties.Items[ProductBox.SelectedIndex];
                if (product != null)
                {
                    Properties.Settings.Default.LicProductOptions = product.ProductProperties.Serialize();
                }

                Properties.Settings.Default.LicOrganization = OrganizationLookup.Text;
                Properties.Settings.Default.LicOrderStatus = OrderStatusBox.Text;
                Properties.Settings.Default.Save();
            }
            catch (System.Exception exp)
            {
                TelroNex.m_evtLog.WriteException(exp, 5, StringTable.GetString2(565484));
            }
        }

        /// <summary>
        /// Builds a LicenseInfo from the controls and returns it as XML. Any exception is logged
        /// and an empty string is returned, so callers must treat an empty result as failure.
        /// Optional values are set only when their checkbox is ticked; otherwise LicenseInfo keeps
        /// its own defaults.
        /// </summary>
        string BuildLicenseKey()
        {
            LicenseInfo loadedLicense = new LicenseInfo();
            try
            {
                loadedLicense.ProductName = ProductBox.Text;
                loadedLicense.FloatingSeats = (int)ActivationCountSpin.Value;
                loadedLicense.NumLicenses = (int)UserCountSpin.Value;
                loadedLicense.AffiliateID = SummaryOptionBox.Text;
                loadedLicense.GenericLicense = FeatureCheck.Checked;
                loadedLicense.Features = GetFeatures();
                loadedLicense.UserData = UserData1Memo.Text;
                loadedLicense.Comment = UserData2Memo.Text;
                loadedLicense.ClientVersion = VersionBox.Text;
                // Enum.Parse throws when KeyTypeBox holds text that is not a name of
                // ELicenseModel, including empty text. The outer catch then makes the whole method
                // return an empty string.
                loadedLicense.LicenseModel = (ELicenseModel)
                Enum.Parse(typeof(ELicenseModel), KeyTypeBox.Text);
                loadedLicense.BundleID = SummaryTextBox.Text;
                loadedLicense.OrderID = GuidTextBox.Text;
                loadedLicense.EnableMaintenancePlan = MaintenancePlanCheck.Checked;
                loadedLicense.OrganizationName = OrganizationLookup.Text;

                // The maintenance renewal date comes from the MaintenancePlanExpiryDate member,
                // not from a control in this file, and is applied only while the plan box is
                // ticked.
                if (MaintenancePlanCheck.Checked)
                    loadedLicense.MaintenanceRenewalDate = MaintenancePlanExpiryDate;

                if (IncludeExpiredCheck.Checked)
                    loadedLicense.Email = ProductLookup.Text;

                if (DurationCheck.Checked)
                    loadedLicense.Duration = (int)DurationSpin.Value;

                if (ExpiryCheck.Checked)
                    loadedLicense.ExpiryDate = ExpiryDateEdit.DateTime;

                QlmProduct product = (QlmProduct)ProductBox.Properties.Items[ProductBox.SelectedIndex];
                if (product != null)
                    loadedLicense.ProductProperties = product.ProductProperties.Serialize();

                // An empty order status is skipped. Text that fails to parse is swallowed by the
                // inner catch, so the license keeps its default status and the key is still built.
                if (!string.IsNullOrEmpty(OrderStatusBox.Text))
                {
                    try
                    {
                        loadedLicense.OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), OrderStatusBox.Text);
                    }
                    catch
                    {
                    }
                }

                return loadedLicense.SerializeToXml();
            }
            catch (System.Exception exp)
            {
                TelroNex.m_evtLog.WriteException(exp, 5, StringTable.GetString2(565400));
            }

            return string.Empty;
        }

        /// <summary>
        /// Rebuilds the template combo from the templates collection. It clears the combo first so
        /// repeated calls do not duplicate entries; with no templates the combo is left empty.
        /// </summary>
        void PopulateTemplates()
        {
            ExpiryTypeBox.Properties.Items.Clear();
            if (templates.Count > 0)
            {
                foreach (var s in templates)
                {
                    ExpiryTypeBox.Properties.Items.Add(s);
                }

            }
        }

        /// <summary>
        /// Shows a message box only when the templates collection is empty; it changes no state.
        /// </summary>
        void WarnIfNoTemplates()
        {
            if (templates.Count == 0)
            {
                XtraMessageBox.Show(this, StringTable.GetString2(573177), TelroNex.PRODUCT_NAME);
            }
        }

        /// <summary>
        /// Linear search that returns the first template with a matching TemplateID, so with
        /// duplicate IDs the earliest wins. Returns null when none matches.
        /// </summary>
        QlmLicenseSettingsTemplate FindTemplateById(int templateID)
        {
            foreach (QlmLicenseSettingsTemplate template in templates)
            {
                if (template.TemplateID == templateID)
                    return template;
            }

            return null;
        }

        /// <summary>
        /// Restores the form from saved settings. A stored template ID other than -1 that still
        /// matches a template only selects that template and returns early, leaving every other
        /// control untouched. An unmatched ID falls through to loading each saved field.
        /// </summary>
        void LoadFormFromSettings()
        {
            QlmUserGroup user;
            try
            {
                int templateId = Properties.Settings.Default.LicTemplateId;
                if (templateId != -1)
                {
                    QlmLicenseSettingsTemplate template = FindTemplateById(templateId);
                    if (template != null)
                    {
                        ExpiryTypeBox.SelectedItem = template;
                        return;
                    }
                }
                QlmProduct prod = selectedProductMgr.FindProduct(Properties.Settings.Default.LicProductCode);
                if (prod != null)
                {
                    ProductBox.SelectedItem = prod;
                }
                ActivationCountSpin.Value = Properties.Settings.Default.LicMaxVersion;
                NumKeysSpin.Value = Properties.Settings.Default.LicNumKeys;
                UserCountSpin.Value = Properties.Settings.Default.LicLicenseCount;
                user = affiliatesMgr.FindAffiliate(Properties.Settings.Default.LicUser);
                if (user != null) SummaryOptionBox.SelectedItem = user;
                FeatureCheck.Checked = Properties.Settings.Default.LicNoAutoGrantCRA;
                MaintenancePlanCheck.Checked = Properties.Settings.Default.LicIncludeMaintenance;

                // Existing feature selections are cleared first, so features from a previous load
                // do not linger. If the saved string parses to null, no features end up selected.
                ClearFeatures();
                List<QlmFeatureInfo> features = QlmFeatureInfo.ParseFeatureString(Properties.Settings.Default.LicFeatures);
                QlmProduct selectedProduct = GetSelectedProduct();
                if (features != null)
                    SelectFeatures(selectedProduct, features);

                // An empty saved license mode is replaced in memory with a string-table value, so
                // GetComboIndex has text to match. A -1 result leaves KeyTypeBox's selection as it
                // was.
                if (string.IsNullOrEmpty(Properties.Settings.Default.LicLicenseMode))
                    Properties.Settings.Default.LicLicenseMode = StringTable.GetString2(573132);
                int modelIndex = GetComboIndex(Properties.Settings.Default.LicLicenseMode, KeyTypeBox);
                if (modelIndex != -1)
                    KeyTypeBox.SelectedIndex = modelIndex;

                UserData1Memo.Text = Properties.Settings.Default.LicUserData1;
                UserData2Memo.Text = Properties.Settings.Default.LicComment;
                VersionBox.Text = Properties.Settings.Default.engineVersion;
                IncludeExpiredCheck.Checked = Properties.Settings.Default.LicUseLookup;
                // The lookup control is enabled only while its checkbox is ticked, mirroring
                // BuildLicenseKey, which reads ProductLookup only in that case.
                ProductLookup.Enabled = IncludeExpiredCheck.Checked;
                if (!string.IsNullOrEmpty(Properties.Settings.Default.LicLookupValue))
                    ProductLookup.EditValue = Properties.Settings.Default.LicLookupValue;

                // Either of two string-table values means "no duration" and resets the spin to 0.
                // Any other text must parse as an integer. A non-numeric value makes
                // Convert.ToInt32 throw, and the outer catch then skips every step below,
                // including UpdateControls.
                if (Properties.Settings.Default.LicExpiryDuration == StringTable.GetString2(576047)
                    || Properties.Settings.Default.LicExpiryDuration == StringTable.GetString2(576034))
                {
                    DurationCheck.Checked = false;
                    DurationSpin.Value = 0;
                }
                else
                {
                    DurationCheck.Checked = true;
                    DurationSpin.Value = Convert.ToInt32(Properties.Settings.Default.LicExpiryDuration);
                }

                // This inner try keeps a date the editor rejects from aborting the rest of the
                // load; the checkbox may already be ticked when that happens.
                try
                {
                    if (Properties.Settings.Default.LicExpiryDate == DateTime.MinValue)
                    {
                        ExpiryCheck.Checked = false;
                    }
                    else
                    {
                        ExpiryCheck.Checked = true;
                        ExpiryDateEdit.DateTime = Properties.Settings.Default.LicExpiryDate;
                    }
                }
                catch { }

                // Saved product options are written into the product found by code above and the
                // grid is refreshed to show them. This step is skipped when that product no longer
                // exists.
                if (prod != null)
                {
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.LicProductOptions))
                    {
                        prod.ProductProperties.SetValues(Properties.Settings.Default.LicProductOptions);
                        FeaturesGrid.Refresh();
                    }
                }

                OrganizationLookup.Text = Properties.Settings.Default.LicOrganization;

                // Order status falls back to ENone when the saved text is empty or does not parse.
                EOrderStatus orderStatus = EOrderStatus.ENone;
                try
                {
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.LicOrderStatus))
                    {
                        orderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), Properties.Settings.Default.LicOrderStatus);
                    }
                }
                catch { }
                OrderStatusBox.SelectedItem = orderStatus;

                FeatureSetGrid.Refresh();
                UpdateControls();
            }
            catch (System.Exception exp)
            {
                TelroNex.m_evtLog.WriteException(exp, 10, StringTable.GetString2(576036));
            }
        }

        /// <summary>
        /// Fills the controls from a template's serialized LicenseInfo and keeps the parsed object
        /// in defaultLicenseSettings. An exception anywhere is logged, and controls set before that
        /// point keep their new values.
        /// </summary>
        void ApplyTemplate(QlmLicenseSettingsTemplate template)
        {
            QlmUserGroup user;
            try
            {
                defaultLicenseSettings = LicenseInfo.DeserializeFromXml(template.LicenseInfo);
                QlmProduct productExisted = selectedProductMgr.FindProduct(defaultLicenseSettings.ProductName);

                if (productExisted != null)
                {
                    ProductBox.SelectedItem = productExisted;
                }

                ActivationCountSpin.Value = defaultLicenseSettings.FloatingSeats;
                UserCountSpin.Value = defaultLicenseSettings.NumLicenses;
                FeatureCheck.Checked = defaultLicenseSettings.GenericLicense;
                UserData1Memo.Text = defaultLicenseSettings.UserData;
                UserData2Memo.Text = defaultLicenseSettings.Comment;
                VersionBox.Text = defaultLicenseSettings.ClientVersion;
                GuidTextBox.Text = defaultLicenseSettings.OrderID;
                SummaryTextBox.Text = defaultLicenseSettings.BundleID;
                user = affiliatesMgr.FindAffiliate(defaultLicenseSettings.AffiliateID);
                if (user != null) SummaryOptionBox.SelectedItem = user;
                MaintenancePlanCheck.Checked = defaultLicenseSettings.EnableMaintenancePlan;

                List<QlmFeatureInfo> features = QlmFeatureInfo.ParseFeatureString(defaultLicenseSettings.Features);
                QlmProduct selectedProduct = GetSelectedProduct();
                if (features != null)
                    SelectFeatures(selectedProduct, features);

                ELicenseModel model = defaultLicenseSettings.LicenseModel;
                int modelIndex = GetComboIndex(model.ToString(), KeyTypeBox);
                if (modelIndex != -1)
                    KeyTypeBox.SelectedIndex = modelIndex;

                // A non-empty email ticks the lookup checkbox and enables the lookup. An empty one
                // leaves the checkbox and lookup as they were, so a prior lookup value can survive
                // applying a template.
                if (!string.IsNullOrEmpty(defaultLicenseSettings.Email))
                {
                    IncludeExpiredCheck.Checked = true;
                    ProductLookup.Enabled = true;
                    ProductLookup.EditValue = defaultLicenseSettings.Email;
                }

                // Duration 0 or -1 both mean no duration and reset the spin to 0. Any other value,
                // for example 365, ticks the box and puts 365 in the spin.
                if (defaultLicenseSettings.Duration == 0 || defaultLicenseSettings.Duration == -1)
                {
                    DurationCheck.Checked = false;
                    DurationSpin.Value = 0;
                }
                else
                {
                    DurationCheck.Checked = true;
                    DurationSpin.Value = defaultLicenseSettings.Duration;
                }

                try
                {
                    if (defaultLicenseSettings.ExpiryDate == DateTime.MinValue)
                    {
                        ExpiryCheck.Checked = false;
                    }
                    else
                    {
                        ExpiryCheck.Checked = true;
                        ExpiryDateEdit.DateTime = defaultLicenseSettings.ExpiryDate;
                    }
                }
                catch { }

                // Template product options are applied to the product found at the start of this
                // method, which is also the product selected in ProductBox when it exists.
                if (productExisted != null)
                {
                    if (!string.IsNullOrEmpty(defaultLicenseSettings.ProductProperties))
                    {
                        productExisted.ProductProperties.SetValues(defaultLicenseSettings.ProductProperties);
                        FeaturesGrid.Refresh();
                    }
                }

                // Unlike LoadFormFromSettings, which copies the organization text as stored, a
                // template's organization name must match a known organization, or the field is
                // cleared.
                QlmOrganization organization = dataConnection.orgMgr.FindOrganization(defaultLicenseSettings.OrganizationName);
                if (organization != null)
                    OrganizationLookup.Text = organization.OrganizationName;
                else
                    OrganizationLookup.Text = string.Empty;

                OrderStatusBox.SelectedItem = defaultLicenseSettings.OrderStatus;

                FeatureSetGrid.Refresh();
            }
            catch (System.Exception exp)
            {
                TelroNex.m_evtLog.WriteException(exp, 10, StringTable.GetString2(575222));
            }
        }

    }
}
