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

            if (PelreBex.TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseExpired)
            {
                text = Properties.Resources.ExpiredLicenseMessage;

                DevExpress.XtraEditors.XtraMessageBox.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (PelreBex.TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseInvalid)
            {
                text = Properties.Resources.InvalidLicenseMessage;
                DevExpress.XtraEditors.XtraMessageBox.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                SetModified(false);

                message = string.Empty;

                if (latestVersionPage)
                {
                    if (ValidateAndSave(true, out message))
                    {
                        if (SaveProduct(out message))
                        {
                            QlmServerUtils.QlmApp.productMgr.Save(QlmServerUtils.QlmApp.ProductsFile, StringTable.GetString2(55347));

                            latestVersionPage = false;
                            SetModified(false);
                            cboxProducts.Refresh();
                            PopulateProducts(true);
                        }
                        else
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (ValidateAndSave(false, out message))
                    {
                        if (SaveProduct(out message))
                        {
                            QlmServerUtils.QlmApp.productMgr.Save(QlmServerUtils.QlmApp.ProductsFile, StringTable.GetString2(55347));

                            SetModified(false);
                            cboxProducts.Refresh();
                            PopulateProducts(true);

                            if (DrameTix.Properties.Settings.Default.showCodeGeneratorWarning)
                            {
                                dialog = new QuickLicenseMgr.CodeGeneratorWarning();

                                dialog.ShowDialog(this);

                                DrameTix.Properties.Settings.Default.showCodeGeneratorWarning = !dialog.DoNowShowAgain;
                            }
                        }
                        else
                            DevExpress.XtraEditors.XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (System.Exception exc)
            {
                text = string.Format(Properties.Resources.SaveErrorMessage, exc.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void barBtnGenerateCode_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void OnToolTipShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            if (e.SelectedObject == helpLabel)
            {
                e.AutoHide = false;
            }
        }

        private void UpdateMaskFirst(object sender, EventArgs e)
        {
            if (enabledCheck.Checked)
            {
                majorVersionEdit.Properties.PasswordChar = '\0';
            }
            else
            {
                majorVersionEdit.Properties.PasswordChar = '*';
            }
        }

        private void UpdateMaskSecond(object sender, EventArgs e)
        {
            if (maskSecondCheck.Checked)
            {
                maskFirstEdit.Properties.PasswordChar = '\0';
            }
            else
            {
                maskFirstEdit.Properties.PasswordChar = '*';
            }
        }

        private void EditFeature(object sender, EventArgs e)
        {
            QlmFeatureInfo featureInfo;

            featureInfo = (featureGridView.GetFocusedRow() as QlmLicenseLib.QlmFeatureInfo);

            if (featureInfo != null)
            {
                QuickLicenseMgr.AddFeatureFrm dialog = new QuickLicenseMgr.AddFeatureFrm(TelroNex.PRODUCT_NAME, featureInfo.Set, featureInfo.Name);

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                if (featureInfo.Set == dialog.FeatureSet)
                {
                    featureInfo.Name = dialog.FeatureName;

                    featureGrid.RefreshDataSource();
                    this.Refresh();
                    PopulateProducts(true);
                    return;
                }

                int featureId = FindFreeFeatureBit(dialog.FeatureSet);

                if (featureId != -1)
                {
                    featureInfo.Set = dialog.FeatureSet;
                    featureInfo.Name = dialog.FeatureName;
                    featureInfo.Id = featureId;

                    featureGrid.RefreshDataSource();
                    this.Refresh();
                    PopulateProducts(true);
                    return;
                }

                DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.FeatureLimitMessage, 8), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ShowEvalDialog(object sender, EventArgs e)
        {
            Guid guid;

            if (PelreBex.TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseEvalOK)
            {
                new QlmWeb.SoXtraMessageBox(false).ShowMessage(this, DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new Size(500, 320)), Properties.Resources.ReminderCheckboxText, TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            new QlmWeb.SoXtraMessageBox(false);

            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.NewKeyPairWarning, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                guid = Guid.NewGuid();

                versionEdit.Text = string.Concat(StringTable.GetString2(60790), guid.ToString(), StringTable.GetString2(60704));

                this.Refresh();
                PopulateProducts(true);
            }
        }

        private void ConfirmRefresh(object sender, EventArgs e)
        {
            QlmWeb.SoXtraMessageBox dialog = new QlmWeb.SoXtraMessageBox(false);

            if (PelreBex.TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseEvalOK)
            {
                dialog.ShowMessage(this, DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new Size(500, 320)), Properties.Resources.ReminderCheckboxText, TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.RegenerateKeysQuestion, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                AddFirstKey();
                GenerateKeys();
            }
        }

        private int GetBitStrength()
        {
            int bitStrength = DrameTix.Properties.Settings.Default.rsaBitStrength;

            string bitStrengthString = channelComboBox.Text;

            if (string.IsNullOrEmpty(bitStrengthString) == false)
            {
                int newBitStrength = bitStrength;

                if (int.TryParse(bitStrengthString, out newBitStrength) == true)
                {
                    bitStrength = newBitStrength;
                }
            }

            return bitStrength;
        }

        private void AddFirstKey()
        {
            _origProduct.PreviousEncryptionKeys.Add(new QlmServerUtils.QlmKeyPair(minorVersionEdit.Text, majorVersionEdit.Text, DateTime.Now));

            actionsGrid.RefreshDataSource();
        }

        private void AddSecondKey()
        {
            _origProduct.PreviousMEncryptionKeys.Add(new QlmServerUtils.QlmKeyPair(maskSecondEdit.Text, maskFirstEdit.Text, DateTime.Now));

            secondaryGrid.RefreshDataSource();
        }

        private void GenerateKeys()
        {
            string privateKeyString = default, publicKeyString = default;

            try
            {
                new EvmeVia.IsCrypto(5).GenerateKeyPair(out privateKeyString, out publicKeyString);

                majorVersionEdit.Text = privateKeyString;
                minorVersionEdit.Text = publicKeyString;

                this.Refresh();
            }
            catch (Exception exc)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, exc.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GenerateKeyPair(int bitStrength)
        {
            string privateKeyString = default, publicKeyString = default;

            int keySize = bitStrength == -1 ? DrameTix.Properties.Settings.Default.rsaBitStrength : bitStrength;

            privateKeyString = string.Empty;
            publicKeyString = string.Empty;

            if (new PelreBex.IsRSACrypt(string.Empty, keySize).GenerateKeys(out privateKeyString, out publicKeyString))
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
                foreach (QlmServerUtils.QlmVendor vendor in vendorsMgr.Vendors)
                {
                    if (string.Compare(vendorID, vendor.VendorID, true) == 0)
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

            PopulateProducts(true);
        }

        private void OpenVendorsDialog(object sender, EventArgs e)
        {
            LoadVendorChoices();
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
            if (PelreBex.TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseEvalOK)
            {
                new QlmWeb.SoXtraMessageBox(false).ShowMessage(this, DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new Size(500, 320)), Properties.Resources.ReminderCheckboxText, TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
            }

            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, Properties.Resources.RegenerateCodesQuestion, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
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
                if (minorVersionEdit.Text.Length > 0)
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
                if (majorVersionEdit.Text.Length > 0)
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
                if (maskSecondEdit.Text.Length > 0)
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
                if (maskFirstEdit.Text.Length > 0)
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
            string fullName = string.Format(StringTable.GetString2(60007), productName, release);

            while (QlmServerUtils.QlmApp.productMgr.FindProduct(fullName) != null)
            {
                index++;

                productName = string.Format(StringTable.GetString2(57871), index);
                fullName = string.Format(StringTable.GetString2(60007), productName, release);

                if (index > maxIndex)
                {
                    break;
                }
            }

            string description = string.Concat(StringTable.GetString2(58366), Guid.NewGuid().ToString(), StringTable.GetString2(58313));

            Guid guid = Guid.NewGuid();

            return new QlmServerUtils.QlmProduct(productName, GetNextProductId(), 1, 0, "", description, "", DateTime.Now, DateTime.Now, guid.ToString());
        }

        private void ExportFeatures(object sender, EventArgs e)
        {
            ExportGridToFile();

            this.Refresh();
        }

        private void OpenProductDetails(object sender, EventArgs e)
        {
            LoadProduct(_origProduct);

            this.Refresh();
        }

        private void ExecuteProductAction()
        {
            try
            {
                SyncProductsFromServer();
            }
            catch (Exception exc)
            {
                TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(57595), 65, StringTable.GetString2(57503));
            }
        }
    }
}
