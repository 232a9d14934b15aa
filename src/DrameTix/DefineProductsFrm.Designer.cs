using DevExpress.Utils;
using DevExpress.XtraBars;
using PelreBex;
using QlmLicenseLib;
using QlmWeb;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class DefineProductsFrm : QlmForm
    {
        public void barBtnSave_ItemClick(System.Object sender, ItemClickEventArgs e)
        {
            string text;

            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseExpired)
            {
                text = ExpiredLicenseMessage.GetText();

                SingletonHolder011.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseInvalid)
            {
                text = InvalidLicenseMessage.GetText();
                SingletonHolder011.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (cboxProducts.Properties.Items.Count == 0)
            {
                return;
            }

            string message;

            QuickLicenseMgr.CodeGeneratorWarning dialog;

            try
            {
                ProductFormState.SetEditing(this, false);

                message = string.Empty;

                if (latestVersionPage)
                {
                    if (ProductValidator.Validate(this, true, ref message))
                    {
                        if (VendorValidator.Validate(this, ref message))
                        {
                            ProductStore.Save(QlmServerUtils.QlmApp.productMgr, ProductSource.GetCurrent(), StringTable.GetString2(55347));

                            latestVersionPage = false;
                            ProductFormState.SetEditing(this, false);
                            ProductComboLoader.Reload(cboxProducts);
                            ProductFormLoader.Load(this, true);
                        }
                        else
                            SingletonHolder011.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        SingletonHolder011.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (ProductValidator.Validate(this, false, ref message))
                    {
                        if (VendorValidator.Validate(this, ref message))
                        {
                            ProductStore.Save(QlmServerUtils.QlmApp.productMgr, ProductSource.GetCurrent(), StringTable.GetString2(55347));

                            ProductFormState.SetEditing(this, false);
                            ProductComboLoader.Reload(cboxProducts);
                            ProductFormLoader.Load(this, true);

                            if (CodeWarningSetting.IsEnabled(DrameTix.Properties.Settings.Default))
                            {
                                dialog = CodeGeneratorWarningFactory.Create();

                                dialog.ShowDialog(this);

                                CodeWarningSettingWriter.SetEnabled(DrameTix.Properties.Settings.Default, !CodeWarningDialogReader.IsDontShowChecked(dialog));
                            }
                        }
                        else
                            SingletonHolder011.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        SingletonHolder011.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (System.Exception exc)
            {
                text = string.Format(SaveErrorMessage.GetText(), exc.Message);
                SingletonHolder011.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void barBtnGenerateCode_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void OnToolTipShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            if (ToolTipArgsReader.GetSelectedObject(e) == helpLabel)
            {
                ToolTipArgsWriter.SetAutoHide(e, false);
            }
        }

        private void UpdateMaskFirst(object sender, EventArgs e)
        {
            if (enabledCheck.Checked)
            {
                CharMaskSetter.SetPasswordChar(SingletonHolder490.GetProperties(majorVersionEdit), '\0');
            }
            else
            {
                CharMaskSetter.SetPasswordChar(SingletonHolder490.GetProperties(majorVersionEdit), '*');
            }
        }

        private void UpdateMaskSecond(object sender, EventArgs e)
        {
            if (maskSecondCheck.Checked)
            {
                CharMaskSetter.SetPasswordChar(SingletonHolder490.GetProperties(maskFirstEdit), '\0');
            }
            else
            {
                CharMaskSetter.SetPasswordChar(SingletonHolder490.GetProperties(maskFirstEdit), '*');
            }
        }

        private void EditFeature(object sender, EventArgs e)
        {
            QlmFeatureInfo featureInfo;

            featureInfo = SelectedFeatureReader.GetSelectedFeature(this);

            if (featureInfo != null)
            {
                QuickLicenseMgr.AddFeatureFrm dialog = AddFeatureFrmFactory.Create(TelroNex.PRODUCT_NAME, FeatureNameReader.GetName(featureInfo), FeatureDescriptionReader.GetDescription(featureInfo));

                if (StartupLauncher.ShowDialog(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                if (FeatureNameReader.GetName(featureInfo) == DialogNameReader.GetName(dialog))
                {
                    FeatureDescriptionWriter.SetDescription(featureInfo, DialogDescriptionReader.GetDescription(dialog));

                    featureGrid.RefreshDataSource();
                    this.Refresh();
                    ProductFormLoader.Load(this, true);
                    return;
                }

                int featureId = FeatureIdAllocator.GetFreeId(this, DialogNameReader.GetName(dialog));

                if (featureId != -1)
                {
                    FeatureNameWriter.SetName(featureInfo, DialogNameReader.GetName(dialog));
                    FeatureDescriptionWriter.SetDescription(featureInfo, DialogDescriptionReader.GetDescription(dialog));
                    FeatureIdWriter.SetId(featureInfo, featureId);

                    featureGrid.RefreshDataSource();
                    this.Refresh();
                    ProductFormLoader.Load(this, true);
                    return;
                }

                FeatureMessageBox.Show(string.Format(FeatureLimitMessage.GetText(), 8), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ShowEvalDialog(object sender, EventArgs e)
        {
            Guid guid;

            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseEvalOK)
            {
                MessageDisplay.Show(AppContext2.CreateMessageBox(), this, DialogSizer.Fit(RegistryReader.GetTrialReminder(DrameTix.Properties.Settings.Default), new Size(500, 320)), ReminderCheckboxText.GetText(), TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            AppContext2.CreateMessageBox();

            if (ConfirmationBox.Show(this, NewKeyPairWarning.GetText(), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                guid = GuidFactory.NewGuid();

                versionEdit.Text = StringJoiner2.Concat(StringTable.GetString2(60790), guid.ToString(), StringTable.GetString2(60704));

                this.Refresh();
                ProductFormLoader.Load(this, true);
            }
        }

        private void ConfirmRefresh(object sender, EventArgs e)
        {
            QlmWeb.SoXtraMessageBox dialog = AppContext2.CreateMessageBox();

            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseEvalOK)
            {
                MessageDisplay.Show(dialog, this, DialogSizer.Fit(RegistryReader.GetTrialReminder(DrameTix.Properties.Settings.Default), new Size(500, 320)), ReminderCheckboxText.GetText(), TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            if (SingletonHolder479.Show(this, RegenerateKeysQuestion.GetText(), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                AddFirstKey();
                GenerateKeys();
            }
        }

        private int GetBitStrength()
        {
            int bitStrength = BitStrengthPreference.Get(DrameTix.Properties.Settings.Default);

            string bitStrengthString = channelComboBox.Text;

            if (string.IsNullOrEmpty(bitStrengthString) == false)
            {
                int newBitStrength = bitStrength;

                if (IntParser.TryParse(bitStrengthString, ref newBitStrength) == true)
                {
                    bitStrength = newBitStrength;
                }
            }

            return bitStrength;
        }

        private void AddFirstKey()
        {
            KeyHistoryList.Add(FirstKeyHistoryReader.GetHistory(_origProduct), KeyHistoryEntryFactory.Create(minorVersionEdit.Text, majorVersionEdit.Text, DateTime.Now));

            actionsGrid.RefreshDataSource();
        }

        private void AddSecondKey()
        {
            KeyHistoryList.Add(SecondKeyHistoryReader.GetHistory(_origProduct), KeyHistoryEntryFactory.Create(maskSecondEdit.Text, maskFirstEdit.Text, DateTime.Now));

            secondaryGrid.RefreshDataSource();
        }

        private void GenerateKeys()
        {
            string privateKeyString = default, publicKeyString = default;

            try
            {
                KeyPairGenerator.Generate(KeyGeneratorFactory.Create(5), ref privateKeyString, ref publicKeyString);

                majorVersionEdit.Text = privateKeyString;
                minorVersionEdit.Text = publicKeyString;

                this.Refresh();
            }
            catch (Exception exc)
            {
                SingletonHolder011.Show(this, exc.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GenerateKeyPair(int bitStrength)
        {
            string privateKeyString = default, publicKeyString = default;

            int keySize = bitStrength == -1 ? BitStrengthPreference.Get(DrameTix.Properties.Settings.Default) : bitStrength;

            privateKeyString = string.Empty;
            publicKeyString = string.Empty;

            if (RsaKeyExporter.TryExport(RsaCryptFactory.Create(string.Empty, keySize), ref privateKeyString, ref publicKeyString))
            {
                maskFirstEdit.Text = privateKeyString;
                maskSecondEdit.Text = publicKeyString;

                this.Refresh();
            }
        }

        private QlmServerUtils.QlmVendor FindVendor(string vendorID)
        {
            if (vendorsMgr != null)
            {
                foreach (QlmServerUtils.QlmVendor vendor in VendorListReader.GetVendors(vendorsMgr))
                {
                    if (StringComparer2.Compare(vendorID, VendorIdReader.GetVendorId(vendor), true) == 0)
                    {
                        return vendor;
                    }
                }
            }
            return null;
        }

        private void ReloadForm(object sender, EventArgs e)
        {
            this.Refresh();

            ProductFormLoader.Load(this, true);
        }

        private void OpenVendorsDialog(object sender, EventArgs e)
        {
            VendorsDialogLauncher.Show(this);
        }

        private void ResetForm(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void ShowGenerateDialog(object sender, EventArgs e)
        {
            ApplyBitStrength(-1);
        }

        private void ApplyBitStrength(int bitStrength)
        {
            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseEvalOK)
            {
                MessageDisplay.Show(AppContext2.CreateMessageBox(), this, DialogSizer.Fit(RegistryReader.GetTrialReminder(DrameTix.Properties.Settings.Default), new Size(500, 320)), ReminderCheckboxText.GetText(), TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            if (SingletonHolder479.Show(this, RegenerateCodesQuestion.GetText(), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                AddSecondKey();
                GenerateKeyPair(bitStrength);
            }
        }

        private bool CanEdit
        {
            get
            {
                if (downloadChecked)
                {
                    return false;
                }
                return adminPage;
            }
            set
            {
                adminPage = value;
            }
        }

        private void CopySecondKey(object sender, EventArgs e)
        {
            try
            {
                if (SingletonHolder431.GetLength(minorVersionEdit.Text) > 0)
                {
                    Clipboard.SetText(minorVersionEdit.Text, TextDataFormat.Text);
                }
            }
            catch
            {
            }
        }

        private void CopyFirstKey(object sender, EventArgs e)
        {
            try
            {
                if (SingletonHolder431.GetLength(majorVersionEdit.Text) > 0)
                {
                    Clipboard.SetText(majorVersionEdit.Text, TextDataFormat.Text);
                }
            }
            catch
            {
            }
        }

        private void CopySecondCode(object sender, EventArgs e)
        {
            try
            {
                if (SingletonHolder431.GetLength(maskSecondEdit.Text) > 0)
                {
                    Clipboard.SetText(maskSecondEdit.Text, TextDataFormat.Text);
                }
            }
            catch
            {
            }
        }

        private void CopyFirstCode(object sender, EventArgs e)
        {
            try
            {
                if (SingletonHolder431.GetLength(maskFirstEdit.Text) > 0)
                {
                    Clipboard.SetText(maskFirstEdit.Text, TextDataFormat.Text);
                }
            }
            catch
            {
            }
        }

        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }

        private QlmServerUtils.QlmProduct BuildProduct()
        {
            int index = 1;
            int maxIndex = 1000;

            string release = StringTable.GetString2(57908);
            string productName = string.Format(StringTable.GetString2(57871), index);
            string fullName = SingletonHolder113.Format(StringTable.GetString2(60007), productName, release);

            while (ObjectComparer.AreNotEqual(ProductFinder.FindByName(QlmServerUtils.QlmApp.productMgr, fullName), null))
            {
                index++;

                productName = string.Format(StringTable.GetString2(57871), index);
                fullName = SingletonHolder113.Format(StringTable.GetString2(60007), productName, release);

                if (index > maxIndex)
                {
                    break;
                }
            }

            string description = StringJoiner2.Concat(StringTable.GetString2(58366), StringConverter.Convert(GuidFactory.NewGuid()), StringTable.GetString2(58313));

            Guid guid = GuidFactory.NewGuid();

            return ProductFactory.Create(productName, ProductFormReader.GetSelectedValue(this), 1, 0, "", description, "", Clock2.GetDate(), DateTime.Now, guid.ToString());
        }

        private void ExportFeatures(object sender, EventArgs e)
        {
            FeatureGridExporter.Export(featureGridView, FeatureGridReader.GetSelection(featureGridView));

            this.Refresh();
        }

        private void OpenProductDetails(object sender, EventArgs e)
        {
            ProductDetailsViewer.Show(ProductIdReader.GetProductId(_origProduct));

            this.Refresh();
        }

        private void ExecuteProductAction()
        {
            try
            {
                ProductActionRunner.Run(this, ProductIdReader.GetProductId(_origProduct));
            }
            catch (Exception exc)
            {
                TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(57595), 65, StringTable.GetString2(57503));
            }
        }
    }
}
