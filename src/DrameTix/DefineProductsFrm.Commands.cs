/*
 * Event handlers and helpers for a product-definition form. They add and remove license features
 * on the product selected in cboxProducts, create a product or a follow-on version of one, delete
 * a product and save or reload edits. Most handlers change the shared product manager in
 * QlmServerUtils.QlmApp.productMgr and then resync the combo box, the feature grid and the isDirty
 * flag. The new and delete commands first check PelreBex.TelroNex.LicenseStatus and stop when it
 * is expired or invalid. Feature ids come from FindFreeFeatureBit, so each feature holds one bit
 * within its feature set.
 */
using DevExpress.XtraGrid.Views.Grid;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using QlmWeb;
using QuickLicenseMgr;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrameTix;

public partial class DefineProductsFrm : QlmForm
{
    /// <summary>
    /// Adds a feature chosen in AddFeatureFrm to the selected product, giving it the first unused
    /// bit in its feature set. It does nothing when no product is selected and refuses once the
    /// product already has 32 features.
    /// </summary>
    private void AddFeatureButton_Click(object sender, EventArgs e)
    {
        int bitValue = default;
        QlmServerUtils.QlmProduct product = (cboxProducts.SelectedItem as QlmServerUtils.QlmProduct);
        if (product == null)
        {
            return;
        }

        // The 32-feature cap is checked before the dialog opens, so a full product never reaches
        // the dialog.
        if (product.Features.Count == 32)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.FeatureLimitMessage, 32), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        AddFeatureFrm addFeatureFrm = new AddFeatureFrm(PelreBex.TelroNex.PRODUCT_NAME);
        if (addFeatureFrm.ShowDialog(this) == DialogResult.OK)
        {
            if (product != null)
            {
                QlmLicenseLib.QlmFeatureInfo featureInfo = new QlmLicenseLib.QlmFeatureInfo();
                featureInfo.Set = addFeatureFrm.FeatureSet;
                // Per-set limit: -1 means all eight bits (1 through 128) in the chosen set are
                // taken, so the warning passes 8 as the limit.
                bitValue = FindFreeFeatureBit(addFeatureFrm.FeatureSet);
                if (bitValue == -1)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.FeatureLimitMessage, 8), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The feature's Id is its bit mask, not a sequence number. For example, if bits 1
                // and 2 are used in the set, the new feature gets Id 4.
                featureInfo.Id = bitValue;
                featureInfo.Name = addFeatureFrm.FeatureName;
                product.AddFeature(featureInfo);
                // The grid is refreshed and isDirty is raised so the new feature shows at once and
                // the change counts as unsaved.
                featureGrid.RefreshDataSource();
                Refresh();
                isDirty = true;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(Properties.Resources.FeatureLimitMessage, 8), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    /// <summary>
    /// Removes the feature in the focused grid row from the selected product's list. Nothing
    /// happens when no row is focused. Removing it frees its bit, so FindFreeFeatureBit can hand
    /// that bit out again.
    /// </summary>
    private void RemoveFeatureButton_Click(object sender, EventArgs e)
    {
        QlmLicenseLib.QlmFeatureInfo featureInfo = (featureGridView.GetFocusedRow() as QlmLicenseLib.QlmFeatureInfo);
        if (featureInfo != null)
        {
            (cboxProducts.SelectedItem as QlmServerUtils.QlmProduct).Features.Remove(featureInfo);
            featureGrid.RefreshDataSource();
            Refresh();
            isDirty = true;
        }
    }

    /// <summary>
    /// Returns the lowest single-bit value from 1 &lt;&lt; 0 up to 1 &lt;&lt; 7 that no feature of
    /// the selected product uses within the given featureSet. It returns -1 (msgAlert) when all
    /// eight are taken. Matching needs both Set and Id to be equal, so the same bit may be reused
    /// in a different set. For example, with set 2 holding Ids 1, 2 and 8, the result is 4.
    /// </summary>
    private int FindFreeFeatureBit(int featureSet)
    {
        int fsIndex = default, bitValue = default, msgAlert = -1, minorVersionNumber = 0;
        QlmServerUtils.QlmProduct product = (cboxProducts.SelectedItem as QlmServerUtils.QlmProduct);

        while (true)
        {
            if (minorVersionNumber > 3)
            {
                break;
            }

            fsIndex = 0;
            while (true)
            {
                if (fsIndex > 7)
                {
                    break;
                }

                // Candidates are powers of two: fsIndex 0 gives 1, and fsIndex 7 gives 128.
                bitValue = 1 << fsIndex;
                bool found = false;
                // The enumerator is walked by hand and disposed in the finally block, which is
                // what a foreach over the list would do.
                List<QlmLicenseLib.QlmFeatureInfo>.Enumerator enumerator = product.Features.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        QlmLicenseLib.QlmFeatureInfo fInfo = enumerator.Current;
                        if (fInfo.Set == featureSet && fInfo.Id == bitValue)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                // The first candidate that no feature in the set claims is returned at once, so
                // lower bits are always filled first.
                if (!found)
                {
                    return bitValue;
                }
                fsIndex = fsIndex + 1;
            }
            minorVersionNumber = minorVersionNumber + 1;
        }
        return msgAlert;
    }

    private void HandleLayoutChanged(object sender, System.Windows.Forms.LayoutEventArgs e)
    {

    }

    /// <summary>
    /// Validates the form. If all child controls pass, it clears the modified state and reloads the
    /// original product from the manager by ID, major and minor version, so the editors show the
    /// stored copy. If validation fails, the form stays marked modified.
    /// </summary>
    private void SaveProductChanges(object sender, EventArgs e)
    {
        Validate();

        if (ValidateChildren())
        {
            SetModified(false);
            if (_origProduct != null)
            {
                _origProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(_origProduct.ID, _origProduct.MajorVersion, _origProduct.MinorVersion);
                LoadProduct(_origProduct);
            }
        }
        else
        {
            SetModified(true);
        }
    }

    /// <summary>
    /// Writes the full layout of the feature grid view as XML to a file under the user directory.
    /// The file name comes from the string table.
    /// </summary>
    private void ExportGridToFile()
    {
        string tmpDir;
        tmpDir = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(49971));
        featureGridView.SaveLayoutToXml(tmpDir, DevExpress.Utils.OptionsLayoutBase.FullLayout);
    }

    /// <summary>
    /// Starts the new-product flow. It blocks this when the license is expired or invalid, shows a
    /// notice in evaluation mode, and enforces the product limit in bestCost unless that value is
    /// -1. NewProductFrm then chooses between building a brand-new product and deriving a new
    /// version of an existing one.
    /// </summary>
    public void barBtnNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        int nNewMinorVersion = default;
        QlmServerUtils.QlmProduct tempProduct = default;
        NewProductFrm newProductFrm = null;
        if ((PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseExpired) || (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid))
        {
            string strMsg = "";
            strMsg = Properties.Resources.MsgLicenseNotValid;
            DevExpress.XtraEditors.XtraMessageBox.Show(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
        {
            new QlmWeb.SoXtraMessageBox(false).ShowMessage(this, DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new System.Drawing.Size(500, 320)), Properties.Resources.MsgEvaluationNotice, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Information, DialogResult.OK);
        }

        if (bestCost != -1)
        {
            // The limit counts the entries already in the combo box. With bestCost 5 and five
            // products listed, the command stops here.
            if (cboxProducts.Properties.Items.Count >= bestCost)
            {
                string strMsg = "";
                strMsg = string.Format(Properties.Resources.MsgProductLimit, bestCost);
                DevExpress.XtraEditors.XtraMessageBox.Show(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

        }
        newProductFrm = new NewProductFrm();
        if (newProductFrm.ShowDialog(this) == DialogResult.OK)
        {
            Validate();
            isDirty = false;
            SetControlsEnabled(true);
            // Brand-new product: it is built from the form, stored in the manager under
            // UniqueName(), and selected. Its key fields are then copied from the edit controls,
            // each read only after the matching generate call has run.
            if (newProductFrm.m_bNewProduct)
            {
                QlmServerUtils.QlmProduct product = null;
                product = BuildProduct();
                QlmServerUtils.QlmApp.productMgr.Products[product.UniqueName()] = product;
                cboxProducts.Properties.Items.Add(product);
                cboxProducts.SelectedItem = product;
                GenerateKeys();
                product.PrivateKey = majorVersionEdit.Text;
                product.PublicKey = minorVersionEdit.Text;
                GenerateKeyPair(DrameTix.Properties.Settings.Default.rsaBitStrength);
                product.MobilePrivateKey = maskFirstEdit.Text;
                product.MobilePublicKey = maskSecondEdit.Text;
                nameEdit.Select();
                nameEdit.Focus();
            }
            else
            {
                string strProductCode = newProductFrm.m_guidProduct;
                // Existing product: the follow-on version is derived from the product
                // NewProductFrm identified.
                QlmServerUtils.QlmProduct qProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(newProductFrm.m_nProductID, newProductFrm.m_majorVersion, newProductFrm.m_minorVersion, false);
                if (qProduct != null)
                {
                    largestProdId = qProduct.ID;
                    codeEdit.Enabled = false;
                    // The search starts at the source's MajorVersion and probes upward, matching
                    // by ID and then by name, until neither lookup finds a product at that number
                    // with version 0. For example, with MajorVersion 3 and version 4 taken, the
                    // loop stops at 5.
                    nNewMinorVersion = qProduct.MajorVersion;
                    tempProduct = qProduct;
                    while (tempProduct != null)
                    {
                        nNewMinorVersion = nNewMinorVersion + 1;
                        tempProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(newProductFrm.m_nProductID, nNewMinorVersion, 0, false);
                        if (tempProduct == null)
                        {
                            tempProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(qProduct.Name, nNewMinorVersion, 0, false);
                        }
                    }
                    if (!productPricingVisible)
                    {
                        addButton.Enabled = false;
                    }
                    // This is a second lookup at the chosen number, made with the last argument
                    // true. When it finds a product, that product is only set back to Valid and no
                    // new one is created.
                    tempProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(qProduct.Name, nNewMinorVersion, 0, true);
                    if (tempProduct == null)
                    {
                        string product_code = qProduct.Name;
                        int major_version = qProduct.ID;
                        int minor_version = nNewMinorVersion;
                        int build_version = 0;
                        string product_name = qProduct.EncryptionKey;
                        string product_id = strProductCode;
                        string notes_file = "";
                        DateTime utc_date_created = DateTime.Now;
                        DateTime utc_date_expires = DateTime.Now;
                        Guid guidLicAuthKey = default;
                        guidLicAuthKey = Guid.NewGuid();
                        string licAuthKey = guidLicAuthKey.ToString();
                        // A new product is built from the source's fields and gets a fresh GUID as
                        // its licAuthKey. Keys, vendor data, description, engine version, cloned
                        // features and latest-version details are copied so the new version
                        // matches the source.
                        tempProduct = new QlmServerUtils.QlmProduct(product_code, major_version, minor_version, build_version, product_name, product_id, notes_file, utc_date_created, utc_date_expires, licAuthKey);
                        tempProduct.PrivateKey = qProduct.PrivateKey;
                        tempProduct.PublicKey = qProduct.PublicKey;
                        tempProduct.MobilePrivateKey = qProduct.MobilePrivateKey;
                        tempProduct.MobilePublicKey = qProduct.MobilePublicKey;
                        tempProduct.LatestVersion = string.Format(StringTable.GetString2(49397), nNewMinorVersion, 0);
                        tempProduct.VendorID = qProduct.VendorID;
                        tempProduct.VendorProductID = qProduct.VendorProductID;
                        tempProduct.Description = qProduct.Description;
                        tempProduct.EngineVersion = qProduct.EngineVersion;
                        ShowProductNotes(qProduct);
                        // CloneFeatures is used, so later feature edits on one version do not
                        // change the other's list.
                        tempProduct.Features = qProduct.CloneFeatures();
                        tempProduct.LatestVersionUrl = qProduct.LatestVersionUrl;
                        tempProduct.LatestVersionNotes = qProduct.LatestVersionNotes;
                        QlmServerUtils.QlmApp.productMgr.Products[tempProduct.UniqueName()] = tempProduct;
                    }
                    else
                    {
                        tempProduct.Status = QlmServerUtils.QlmProduct.EProductStatus.Valid;
                    }
                    SetFormEditable(false);
                    cboxProducts.Properties.Items.Add(tempProduct);
                    cboxProducts.SelectedItem = tempProduct;
                    Refresh();
                }
            }

            // Both branches end by flagging the latest-version page, updating the button state and
            // refreshing the product count label.
            latestVersionPage = true;
            UpdateButtonStates(1);
            UpdateCountLabel();
        }
    }

    /// <summary>
    /// Deletes the selected product after the user confirms. The license gate and evaluation notice
    /// match those of the new-product command. The product is marked Deleted and is removed from
    /// the manager only when none of the Enterprise, Pro or document-protection flags is on. The
    /// manager is then saved to the products file, and the combo box reselects a product near the
    /// old index.
    /// </summary>
    public void barBtnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        int nIndex = default;
        QlmServerUtils.QlmProduct qProduct = default;
        string strMsg;
        if ((PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseExpired) || (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid))
        {
            strMsg = Properties.Resources.MsgLicenseNotValid;
            DevExpress.XtraEditors.XtraMessageBox.Show(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
        {
            new QlmWeb.SoXtraMessageBox(false).ShowMessage(this, DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new System.Drawing.Size(500, 320)), Properties.Resources.MsgEvaluationNotice, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Information, DialogResult.OK);
        }
        else if (cboxProducts.Properties.Items.Count == 0)
        {
            return;
        }

        string strErrorMsg = string.Empty;
        try
        {
            strMsg = Properties.Resources.MsgConfirmDeleteProduct;

            // strErrorMsg describes the product from the name and the two HTML editors. It is
            // built before the prompt so that the catch block can name the product in its error
            // text.
            strErrorMsg = string.Format(StringTable.GetString2(57037), nameEdit.Text, htmlEdit2.Text, htmlEdit1.Text);
            strMsg = string.Format(strMsg, strErrorMsg);

            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            nIndex = cboxProducts.SelectedIndex;
            qProduct = (cboxProducts.SelectedItem as QlmServerUtils.QlmProduct);

            if (qProduct != null)
            {
                qProduct.Status = QlmServerUtils.QlmProduct.EProductStatus.Deleted;
                // With none of the three flags enabled, the product leaves the manager entirely.
                // Otherwise it stays in memory with Deleted status before the save.
                if (!QlmServerUtils.QlmApp.qlmEntEnabled && !QlmServerUtils.QlmApp.qlmProEnabled && !QlmServerUtils.QlmApp.qlmDocProtectionEnabled)
                {
                    QlmServerUtils.QlmApp.productMgr.RemoveProduct(qProduct);
                }
                QlmServerUtils.QlmApp.productMgr.Save(QlmServerUtils.QlmApp.ProductsFile, StringTable.GetString2(56980));
                cboxProducts.Properties.Items.Remove(qProduct);
            }
            else
            {
                strMsg = Properties.Resources.MsgCannotDeleteProduct;
                strMsg = string.Format(strMsg, nameEdit.Text);
                DevExpress.XtraEditors.XtraMessageBox.Show(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            SetFormEditable(false);

            latestVersionPage = false;
            isDirty = false;
            cboxProducts.Select();
            // The previous index is passed through ClampProductIndex before being applied. A
            // result of -1 leads to the branch below, which clears and disables the editors.
            cboxProducts.SelectedIndex = ClampProductIndex(nIndex);

            if (cboxProducts.SelectedIndex == -1)
            {
                ClearFields();
                SetControlsEnabled(false);
                cboxProducts.Text = "";
            }
            else
            {
                SetFormEditable(false);
                SetControlsEnabled(true);
                // A product is still selected, so OnProductCommand loads it into the editors.
                OnProductCommand(cboxProducts, null);
            }
            SetFormEditable(false);
            isDirty = false;
            cboxProducts.Select();
            UpdateCountLabel();
        }
        catch (Exception ex)
        {
            string strDetails;
            strDetails = string.Format(Properties.Resources.MsgDeleteProductFailed, strErrorMsg, ex.Message);

            DevExpress.XtraEditors.XtraMessageBox.Show(this, strDetails, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            PelreBex.TelroNex.m_evtLog.WriteException(ex, 35, StringTable.GetString2(57271));

            latestVersionPage = false;
            SetFormEditable(false);
            cboxProducts.Select();
            cboxProducts.SelectedIndex = ClampProductIndex(nIndex);
            ReloadForm(this, EventArgs.Empty);
            isDirty = true;
        }
    }

    /// <summary>
    /// Shows how many products the combo box lists, using a format string from the string table.
    /// </summary>
    private void UpdateCountLabel()
    {
        countLayoutItem.Text = (string.Format(StringTable.GetString2(56390), cboxProducts.Properties.Items.Count));
    }
}
