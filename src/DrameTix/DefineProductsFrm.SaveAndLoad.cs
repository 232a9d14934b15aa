/*
 * Validates and saves the product being edited on this form, and keeps the product combo box,
 * feature grid and tab pages in step with it. ValidateAndSave checks the name and the three
 * numeric fields, and rejects a name, ID and version combination already held by another product.
 * SaveProduct then copies the editor fields into _origProduct and re-keys it in
 * QlmApp.productMgr.Products when its identity fields change. The isDirty, latestVersionPage and
 * largestProdId fields are shared with the rest of the form and are reset by ConfirmAndSave,
 * ClearFields and LoadProducts. The index helpers turn product objects and item counts into combo
 * box indexes, using -1 for no selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;
using QlmWeb;

namespace DrameTix
{
    public partial class DefineProductsFrm : QlmForm
    {
        /// <summary>
        /// Returns true only when every check passes; message holds the text of the last failed
        /// check, or stays empty when the user declines a version change. It saves nothing itself;
        /// SaveProduct does that. Throughout, htmlEdit2 carries the major version and htmlEdit1 the
        /// minor version.
        /// </summary>
        bool ValidateAndSave(bool bNew, out string message)
        {
            int nMajor = -1;
            int nMinor = -1;
            message = "";
            bool bValid = true;

            if (nameEdit.Text == "")
            {
                message = MiscFunc.CommonErrMsg(51);
                nameEdit.Focus();
                bValid = false;
            }
            else
            {
                // Only the first empty field among name, major and minor is reported here, in that
                // order.
                if (htmlEdit2.Text == "")
                {
                    message = MiscFunc.CommonErrMsg(54);
                    htmlEdit2.Focus();
                    bValid = false;
                }
                else if (htmlEdit1.Text == "")
                {
                    message = MiscFunc.CommonErrMsg(55);
                    htmlEdit1.Focus();
                    bValid = false;
                }
            }

            // Both conversions run even after a failure above, so message ends up holding the last
            // failing step. For example, an empty name with "x" in the major field leaves error
            // 54, not 51.
            try
            {
                nMinor = Convert.ToInt32(htmlEdit1.Text);
            }
            catch
            {
                message = MiscFunc.CommonErrMsg(55);
                htmlEdit1.Focus();
                bValid = false;
            }

            try
            {
                nMajor = Convert.ToInt32(htmlEdit2.Text);
            }
            catch
            {
                message = MiscFunc.CommonErrMsg(54);
                htmlEdit2.Focus();
                bValid = false;
            }

            // The build number is checked only when the earlier checks passed; its parsed value is
            // discarded here and converted again below.
            if (bValid && !int.TryParse(buildNumberEdit.Text, out _))
            {
                message = MiscFunc.CommonErrMsg(52);
                buildNumberEdit.Focus();
                bValid = false;
            }

            if (bValid)
            {
                // When an existing product's major or minor version differs from the stored one,
                // the user must confirm the change in a Yes/No prompt that names the original
                // product; No is the default button.
                if (bNew == false)
                {
                    if (_origProduct != null)
                    {
                        if (_origProduct.MajorVersion != nMajor || _origProduct.MinorVersion != nMinor)
                        {
                            string message0 = string.Format(ResStrings.StrResources.IDS_ADAPT_THEIR_LICENSES_TOO, Convert.ToString(_origProduct));
                            message0 = message0.Replace("&", "&&");
                            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, message0, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                // Declining puts the original version numbers back into the
                                // editors and returns false with message still empty, so callers
                                // see a failure without an error text.
                                htmlEdit2.Text = _origProduct.MajorVersion.ToString();
                                htmlEdit1.Text = _origProduct.MinorVersion.ToString();
                                return false;
                            }
                        }
                    }
                }
            }

            if (bValid)
            {
                // The duplicate check looks first by build number plus major and minor, then by
                // name plus major and minor. A match counts only when it is a different object
                // than _origProduct, so re-saving an unchanged product passes. For example,
                // changing ID 4 v2.1 to ID 5 v2.1 fails if another product with ID 5 v2.1 exists.
                QlmProduct productByName;

                productByName = QlmApp.productMgr.FindProduct(Convert.ToInt32(buildNumberEdit.Text), Convert.ToInt32(htmlEdit2.Text), Convert.ToInt32(htmlEdit1.Text));
                if (productByName == null)
                {
                    productByName = QlmApp.productMgr.FindProduct(nameEdit.Text, Convert.ToInt32(htmlEdit2.Text), Convert.ToInt32(htmlEdit1.Text));
                }

                if (productByName != null && productByName != _origProduct)
                {
                    message = ResStrings.StrResources.IDS_THIS_PROD_EXISTS;
                    bValid = false;
                }
            }

            return bValid;
        }

        /// <summary>
        /// Takes the combo box item as a QlmProduct; if the cast throws or yields null, the
        /// exception is swallowed and the product is looked up by the item's string form instead.
        /// </summary>
        QlmProduct GetSelectedProduct()
        {
            QlmProduct product = null;

            try
            {
                product = (QlmProduct)cboxProducts.SelectedItem;
            }
            catch
            {
            }

            if (product == null)
            {
                string productNameToClone = Convert.ToString(cboxProducts.SelectedItem);
                product = QlmApp.productMgr.FindProduct(productNameToClone);
            }

            return product;
        }

        /// <summary>
        /// Only the first selected grid row is returned, or null when nothing is selected.
        /// </summary>
        QlmFeatureInfo GetSelectedFeature()
        {
            int[] rows = featureMainView.GetSelectedRows();
            if (rows == null || rows.Length == 0)
                return null;

            return (QlmFeatureInfo)featureMainView.GetRow(rows[0]);
        }

        /// <summary>
        /// Writes the editor contents into _origProduct in place and returns true. With no original
        /// product, or if any step throws, it returns false, sets message and reassigns the combo
        /// box selection via FindProductIndex. The numeric fields are converted here without
        /// checks, so a non-numeric value lands in the catch block unless ValidateAndSave ran
        /// first.
        /// </summary>
        bool SaveProduct(out string message)
        {
            message = "";
            bool bSaved = false;
            bool bResult = false;

            try
            {
                QlmProduct product = _origProduct;
                if (product != null)
                {
                    string name = nameEdit.Text;
                    int nProductID = Convert.ToInt32(buildNumberEdit.Text);
                    int nMajor = Convert.ToInt32(htmlEdit2.Text);
                    int nMinor = Convert.ToInt32(htmlEdit1.Text);
                    bool bKeyChanged = false;

                    // The entry is removed under the product's old ToString() key before any field
                    // changes and re-added under the new one afterwards, so the Products
                    // collection is keyed by the edited product. When name, ID and both versions
                    // are unchanged, the entry is left in place. The name comparison is
                    // case-sensitive.
                    if (String.Compare(product.Name, name, false) != 0 || product.ID != nProductID ||
                        nMajor != product.MajorVersion || nMinor != product.MinorVersion)
                    {
                        QlmApp.productMgr.Products.Remove(product.ToString());
                        bKeyChanged = true;
                    }

                    product.Name = nameEdit.Text;
                    product.ID = Convert.ToInt32(buildNumberEdit.Text);
                    product.MajorVersion = Convert.ToInt32(htmlEdit2.Text);
                    product.MinorVersion = Convert.ToInt32(htmlEdit1.Text);
                    product.VendorProductID = codeEdit.Text;
                    product.EncryptionKey = versionEdit.Text;
                    product.GUID = downloadUrlEdit.Text;
                    product.ReleaseDate = releaseDateEdit.DateTime;
                    product.Currency = currencyEdit.Text;
                    product.Price = priceEdit.Text;
                    product.Description = descriptionMemo.Text;
                    product.PrivateKey = majorVersionEdit.Text;
                    product.PublicKey = minorVersionEdit.Text;
                    product.MobilePrivateKey = maskFirstEdit.Text;
                    product.MobilePublicKey = maskSecondEdit.Text;
                    product.Notes = notesMemo.Text;
                    product.Enabled = htmlCheck.Checked;
                    product.IncludeOnCustomerSite = publishCheck.Checked;
                    ApplyFeatures();

                    // The vendor ID defaults to a string-table value and is replaced by the
                    // selected vendor's ID. A combo box item that is not a QlmVendor keeps the
                    // default, because the cast exception is swallowed.
                    string vendorCode = StringTable.GetString2(45145);
                    try
                    {
                        QlmVendor vendor = (QlmVendor)vendorComboBox.SelectedItem;
                        if (vendor != null)
                        {
                            vendorCode = vendor.VendorID;
                        }
                    }
                    catch
                    {
                    }
                    product.VendorID = vendorCode;

                    product.VendorProductID = productCodeEdit.Text;
                    // ModifiedDate is stamped with local time and echoed into expiryDateEdit using
                    // a format string from the string table.
                    product.ModifiedDate = DateTime.Now;
                    expiryDateEdit.Text = product.ModifiedDate.ToString(StringTable.GetString2(45099));

                    // Re-adding happens only after every field is set, so the new key is built
                    // from the final values.
                    if (bKeyChanged)
                    {
                        QlmApp.productMgr.Products.Add(product.ToString(), product);
                    }

                    bSaved = true;
                }
                else
                {
                    message = ResStrings.StrResources.EVT_LOG_SAVE_PROD_FAILED;
                    // _origProduct is null on this branch, so FindProductIndex skips its search
                    // and the current selection index is simply reassigned.
                    cboxProducts.SelectedIndex = FindProductIndex(_origProduct);
                    bSaved = false;
                }

                bResult = bSaved;
            }
            catch (Exception ex)
            {
                // The failure is logged and also returned in message, with the exception text
                // appended on a new line.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 30,
                    ResStrings.StrResources.EVT_LOG_SAVE_PROD_FAILED);
                message = ResStrings.StrResources.EVT_LOG_SAVE_PROD_FAILED + "\n" + QlmLicenseLib.Utils.GetExceptionString(ex);
                cboxProducts.SelectedIndex = FindProductIndex(_origProduct);
                bSaved = false;
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Keeps an index within the combo box item range. With 3 items, 5 gives 2 and 1 stays 1;
        /// with no items, any index gives -1. Indexes below zero are returned unchanged.
        /// </summary>
        int ClampProductIndex(int index)
        {
            int nItemCount = cboxProducts.Properties.Items.Count;

            if (nItemCount == 0)
            {
                return -1;
            }
            else
                if (index > nItemCount - 1)
                {
                    return (nItemCount - 1);
                }
                else
                {
                    return index;
                }
        }

        /// <summary>
        /// Returns 0 when the combo box has items, otherwise -1 for no selection.
        /// </summary>
        int GetFirstProductIndex()
        {
            if (cboxProducts.Properties.Items.Count > 0)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// When the combo box already has a selection, its index is returned as is, whatever
        /// product is passed. Only with no selection are the items walked, each cast to QlmProduct
        /// and compared by reference. The result is the position of the match, or -1 when product
        /// is null or not in the list.
        /// </summary>
        int FindProductIndex(QlmProduct product)
        {
            int nIndex = cboxProducts.SelectedIndex;
            if (nIndex == -1)
            {
                if (product != null)
                {
                    int nResultIndex = 0;
                    IEnumerator enumerator = cboxProducts.Properties.Items.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            if ((QlmProduct)enumerator.Current == product)
                            {
                                nIndex = nResultIndex;
                                break;
                            }

                            nResultIndex++;
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed when it supports IDisposable, as a foreach
                        // loop would do.
                        IDisposable disposableIter =
                            enumerator as IDisposable;
                        if (disposableIter != null)
                        {
                            disposableIter.Dispose();
                        }
                    }
                }
            }

            return nIndex;
        }

        /// <summary>
        /// Returns Count - 1, for example 2 for three items, or -1 when the list is empty.
        /// </summary>
        int GetLastProductIndex()
        {
            if (cboxProducts.Properties.Items.Count > 0)
            {
                return cboxProducts.Properties.Items.Count - 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns one more than the largest ID among the known products: IDs 3, 7 and 5 give 8.
        /// With no products, or only IDs of zero or below, it returns 1, because the scan starts
        /// from 0.
        /// </summary>
        int GetNextProductId()
        {
            int nIndex = 0;
            IEnumerator<QlmProduct> enumerator =
                QlmApp.productMgr.Products.Values.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    QlmProduct product = enumerator.Current;
                    if (product.ID > nIndex)
                    {
                        nIndex = product.ID;
                    }
                }
            }
            finally
            {
                IDisposable disposableIter =
                    enumerator as IDisposable;
                if (disposableIter != null)
                {
                    disposableIter.Dispose();
                }
            }

            nIndex++;

            return nIndex;
        }

        /// <summary>
        /// Stores the value in largestProdId, which LoadProducts resets to 0.
        /// </summary>
        void SetNextId(int nNextID)
        {
            largestProdId = nNextID;
        }

        void OnHelpRequested(object sender, EventArgs e)
        {
            // Opens help for this form, keyed by formName.
            MiscFunc.InternetIconSiteHelp(formName);
        }

        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            _ = isDirty;
        }

        /// <summary>
        /// Acts only when the form has unsaved edits. Yes runs the Apply handler with the combo box
        /// as sender; the state reset below then runs only if isDirty is still set after that
        /// handler returns. No drops the edits by clearing the flags and re-enabling the tabs, then
        /// runs OnProductCommand with null arguments.
        /// </summary>
        private void ConfirmAndSave()
        {
            if (isDirty)
            {
                // The prompt text is formatted with the name, major version and minor version, in
                // that order.
                string message = string.Format(StringTable.GetString2(52861), nameEdit.Text, htmlEdit2.Text, htmlEdit1.Text);
                DialogResult rc = DevExpress.XtraEditors.XtraMessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (rc == DialogResult.Yes)
                {
                    OnApplyClick(cboxProducts, null);

                    if (isDirty)
                    {
                        UpdateButtonStates(1);

                        latestVersionPage = false;

                        isDirty = false;

                        SetControlsEnabled(true);
                    }
                }
                else
                {
                    latestVersionPage = false;

                    isDirty = false;

                    SetControlsEnabled(true);

                    OnProductCommand(null, null);
                }
            }
        }

        void OnShown(object sender, EventArgs e)
        {
            ResetLayout();
        }

        /// <summary>
        /// Empties every editor, sets the vendor box to a string-table default, unbinds the feature
        /// grid and sets the release date to today. The form is then marked clean with all tabs
        /// enabled, so a blank form does not count as unsaved.
        /// </summary>
        void ClearFields()
        {
            nameEdit.Text = "";
            buildNumberEdit.Text = "";
            versionEdit.Text = "";
            downloadUrlEdit.Text = "";
            expiryDateEdit.Text = "";
            htmlEdit2.Text = "";
            htmlEdit1.Text = "";
            currencyEdit.Text = "";
            priceEdit.Text = "";
            descriptionMemo.Text = "";
            SetBrowserDocument(htmlLatestVersionNotes, "");
            notesMemo.Text = "";
            codeEdit.Text = "";
            productCodeEdit.Text = "";
            vendorComboBox.Text = StringTable.GetString2(53176);
            featureGrid.DataSource = null;
            releaseDateEdit.DateTime = DateTime.Today;
            isDirty = false;
            SetControlsEnabled(true);
        }

        void SetControlsEnabled(bool enable)
        {
            try
            {
                // The selected tab index is saved before toggling and restored afterwards, so
                // disabling and re-enabling tabs leaves the user on the same page. Any exception
                // is logged and not rethrown.
                int nSelIndex = mainTabControl.SelectedTabPageIndex;
                generalTab.Enabled = enable;
                licenseTab.Enabled = enable;
                pricingTab.Enabled = enable;
                propertiesTab.Enabled = enable;
                notesTab.Enabled = enable;
                mediaTab.Enabled = enable;
                mainTabControl.SelectedTabPageIndex = nSelIndex;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 80, StringTable.GetString2(50924));
            }
        }

        void ResetLayout()
        {
        }

        /// <summary>
        /// Does nothing for the BOOKMARKS initiator (compared case-insensitively) or for an empty
        /// file name. Otherwise it resets the edit state, makes the form read-only, restores a
        /// valid combo box selection and stores productsFilename in the user settings. That setting
        /// is saved only when every earlier step succeeds, since an exception skips straight to
        /// logging.
        /// </summary>
        void LoadProducts(string productsFilename, string queriesFilename, string vendorID, string initiator)
        {
            int nSelIndex = 0;
            try
            {
                if (String.Compare(initiator, "BOOKMARKS", true) == 0 || string.IsNullOrEmpty(productsFilename))
                {
                    return;
                }

                SetControlsEnabled(true);

                nSelIndex = cboxProducts.SelectedIndex;
                latestVersionPage = false;
                isDirty = false;
                largestProdId = 0;
                SetFormEditable(false);
                cboxProducts.Focus();

                if (cboxProducts.Properties.Items.Count > 0)
                {
                    // With no current selection, the index of _origProduct is searched for; it may
                    // come back -1, which clears the selection. An index past the end falls back
                    // to the first item, so 4 with three items becomes 0.
                    if (nSelIndex == -1)
                    {
                        nSelIndex = FindProductIndex(_origProduct);
                    }

                    if (nSelIndex >= cboxProducts.Properties.Items.Count)
                    {
                        nSelIndex = 0;
                    }

                    cboxProducts.SelectedIndex = nSelIndex;
                }

                UpdateButtonStates(1);
                DrameTix.Properties.Settings.Default.productsXmlFile = productsFilename;
                DrameTix.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(50440), productsFilename), 5,
                    StringTable.GetString2(50120));
            }
        }

        void RefreshPosition(object sender, EventArgs e)
        {
            // Shrinks the form by one pixel and grows it back, so it ends at the same width but
            // goes through two size changes.
            Width = Width - 1;
            Width = Width + 1;
        }

        void BindProductGrid(QlmProduct product)
        {
            // Binds the grid directly to the product's Features collection, so the grid shows that
            // collection itself rather than a separate list.
            featureGrid.DataSource = product.Features;
        }
    }
}
