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

            if (CollectionCounter.Count(ComboItemsProvider.GetItems(ComboEditProvider.GetProperties(cboxProducts))) == 0)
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

                            if (CodeWarningSetting.IsEnabled(AppContext.GetCurrent()))
                            {
                                dialog = CodeGeneratorWarningFactory.Create();

                                StartupLauncher.ShowDialog(dialog, this);

                                CodeWarningSettingWriter.SetEnabled(AppContext.GetCurrent(), !CodeWarningDialogReader.IsDontShowChecked(dialog));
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
                text = MessageFormatter2.Format(SaveErrorMessage.GetText(), ExceptionFormatter.GetMessage(exc));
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
            if (SingletonHolder524.IsChecked(enabledCheck))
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
            if (SingletonHolder524.IsChecked(maskSecondCheck))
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

                    GridRefresher.RefreshDataSource(featureGrid);
                    ProductFormRefresher.Refresh(this);
                    ProductFormLoader.Load(this, true);
                    return;
                }

                int featureId = FeatureIdAllocator.GetFreeId(this, DialogNameReader.GetName(dialog));

                if (featureId != -1)
                {
                    FeatureNameWriter.SetName(featureInfo, DialogNameReader.GetName(dialog));
                    FeatureDescriptionWriter.SetDescription(featureInfo, DialogDescriptionReader.GetDescription(dialog));
                    FeatureIdWriter.SetId(featureInfo, featureId);

                    GridRefresher.RefreshDataSource(featureGrid);
                    ProductFormRefresher.Refresh(this);
                    ProductFormLoader.Load(this, true);
                    return;
                }

                FeatureMessageBox.Show(MessageFormatter2.Format(FeatureLimitMessage.GetText(), 8), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ShowEvalDialog(object sender, EventArgs e)
        {
            Guid guid;

            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseEvalOK)
            {
                MessageDisplay.Show(AppContext2.CreateMessageBox(), this, DialogSizer.Fit(RegistryReader.GetTrialReminder(AppContext.GetCurrent()), new Size(500, 320)), ReminderCheckboxText.GetText(), TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            AppContext2.CreateMessageBox();

            if (ConfirmationBox.Show(this, NewKeyPairWarning.GetText(), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                guid = GuidFactory.NewGuid();

                ControlTextSetter.SetText(versionEdit, StringJoiner2.Concat(StringTable.GetString2(60790), guid.ToString(), StringTable.GetString2(60704)));

                ProductFormRefresher.Refresh(this);
                ProductFormLoader.Load(this, true);
            }
        }

        private void ConfirmRefresh(object sender, EventArgs e)
        {
            QlmWeb.SoXtraMessageBox dialog = AppContext2.CreateMessageBox();

            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseEvalOK)
            {
                MessageDisplay.Show(dialog, this, DialogSizer.Fit(RegistryReader.GetTrialReminder(AppContext.GetCurrent()), new Size(500, 320)), ReminderCheckboxText.GetText(), TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            if (SingletonHolder479.Show(this, RegenerateKeysQuestion.GetText(), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                AddFirstKey();
                GenerateKeys();
            }
        }

        private int GetBitStrength()
        {
            int bitStrength = BitStrengthPreference.Get(AppContext.GetCurrent());

            string bitStrengthString = SingletonHolder238.GetText(channelComboBox);

            if (StringEmptyChecker.IsNullOrEmpty(bitStrengthString) == false)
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
            KeyHistoryList.Add(FirstKeyHistoryReader.GetHistory(_origProduct), KeyHistoryEntryFactory.Create(SingletonHolder238.GetText(minorVersionEdit), SingletonHolder238.GetText(majorVersionEdit), Clock.GetNow()));

            GridRefresher.RefreshDataSource(actionsGrid);
        }

        private void AddSecondKey()
        {
            KeyHistoryList.Add(SecondKeyHistoryReader.GetHistory(_origProduct), KeyHistoryEntryFactory.Create(SingletonHolder238.GetText(maskSecondEdit), SingletonHolder238.GetText(maskFirstEdit), Clock.GetNow()));

            GridRefresher.RefreshDataSource(secondaryGrid);
        }

        private void GenerateKeys()
        {
            string privateKeyString = default, publicKeyString = default;

            try
            {
                KeyPairGenerator.Generate(KeyGeneratorFactory.Create(5), ref privateKeyString, ref publicKeyString);

                ControlTextSetter.SetText(majorVersionEdit, privateKeyString);
                ControlTextSetter.SetText(minorVersionEdit, publicKeyString);

                ProductFormRefresher.Refresh(this);
            }
            catch (Exception exc)
            {
                SingletonHolder011.Show(this, ExceptionFormatter.GetMessage(exc), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GenerateKeyPair(int bitStrength)
        {
            string privateKeyString = default, publicKeyString = default;

            int keySize = bitStrength == -1 ? BitStrengthPreference.Get(AppContext.GetCurrent()) : bitStrength;

            privateKeyString = string.Empty;
            publicKeyString = string.Empty;

            if (RsaKeyExporter.TryExport(RsaCryptFactory.Create(string.Empty, keySize), ref privateKeyString, ref publicKeyString))
            {
                ControlTextSetter.SetText(maskFirstEdit, privateKeyString);
                ControlTextSetter.SetText(maskSecondEdit, publicKeyString);

                ProductFormRefresher.Refresh(this);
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
            ProductFormRefresher.Refresh(this);

            ProductFormLoader.Load(this, true);
        }

        private void OpenVendorsDialog(object sender, EventArgs e)
        {
            VendorsDialogLauncher.Show(this);
        }

        private void ResetForm(object sender, EventArgs e)
        {
            ProductFormRefresher.Refresh(this);
        }

        private void ShowGenerateDialog(object sender, EventArgs e)
        {
            ApplyBitStrength(-1);
        }

        private void ApplyBitStrength(int bitStrength)
        {
            if (SingletonHolder412.GetLicenseState() == TelroNex.ELicenseState.LicenseEvalOK)
            {
                MessageDisplay.Show(AppContext2.CreateMessageBox(), this, DialogSizer.Fit(RegistryReader.GetTrialReminder(AppContext.GetCurrent()), new Size(500, 320)), ReminderCheckboxText.GetText(), TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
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
                if (SingletonHolder431.GetLength(SingletonHolder238.GetText(minorVersionEdit)) > 0)
                {
                    ClipboardWriter.SetText(SingletonHolder238.GetText(minorVersionEdit), TextDataFormat.Text);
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
                if (SingletonHolder431.GetLength(SingletonHolder238.GetText(majorVersionEdit)) > 0)
                {
                    ClipboardWriter.SetText(SingletonHolder238.GetText(majorVersionEdit), TextDataFormat.Text);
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
                if (SingletonHolder431.GetLength(SingletonHolder238.GetText(maskSecondEdit)) > 0)
                {
                    ClipboardWriter.SetText(SingletonHolder238.GetText(maskSecondEdit), TextDataFormat.Text);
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
                if (SingletonHolder431.GetLength(SingletonHolder238.GetText(maskFirstEdit)) > 0)
                {
                    ClipboardWriter.SetText(SingletonHolder238.GetText(maskFirstEdit), TextDataFormat.Text);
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
            string productName = MessageFormatter2.Format(StringTable.GetString2(57871), index);
            string fullName = SingletonHolder113.Format(StringTable.GetString2(60007), productName, release);

            while (ObjectComparer.AreNotEqual(ProductFinder.FindByName(QlmServerUtils.QlmApp.productMgr, fullName), null))
            {
                index++;

                productName = MessageFormatter2.Format(StringTable.GetString2(57871), index);
                fullName = SingletonHolder113.Format(StringTable.GetString2(60007), productName, release);

                if (index > maxIndex)
                {
                    break;
                }
            }

            string description = StringJoiner2.Concat(StringTable.GetString2(58366), StringConverter.Convert(GuidFactory.NewGuid()), StringTable.GetString2(58313));

            Guid guid = GuidFactory.NewGuid();

            return ProductFactory.Create(productName, ProductFormReader.GetSelectedValue(this), 1, 0, "", description, "", Clock2.GetDate(), Clock.GetNow(), guid.ToString());
        }

        private void ExportFeatures(object sender, EventArgs e)
        {
            FeatureGridExporter.Export(featureGridView, FeatureGridReader.GetSelection(featureGridView));

            ProductFormRefresher.Refresh(this);
        }

        private void OpenProductDetails(object sender, EventArgs e)
        {
            ProductDetailsViewer.Show(ProductIdReader.GetProductId(_origProduct));

            ProductFormRefresher.Refresh(this);
        }

        private void ExecuteProductAction()
        {
            try
            {
                ProductActionRunner.Run(this, ProductIdReader.GetProductId(_origProduct));
            }
            catch (Exception exc)
            {
                EventLogWriter.WriteException(TelroNex.m_evtLog, exc, StringTable.GetString2(57595), 65, StringTable.GetString2(57503));
            }
        }
    }
}
