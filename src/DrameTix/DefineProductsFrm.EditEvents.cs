/*
 * Fills the product editing form from a QlmProduct and keeps the form's enabled, read-only and
 * button states in line with the product list and the settings. LoadProduct copies each product
 * value into its editor, picks a vendor (falling back to a default vendor written back into the
 * product), then calls SetFormEditable and UpdateButtonStates. UpdateButtonStates counts matching
 * IDs in cboxProducts through CountProductsById to gate addButton and codeEdit, and uses
 * allowEditEncryptionKeys to gate the four key editors. The click and validation handlers each
 * call UpdateStatus, and all but OnFieldChanged then repaint with Invalidate(true).
 */
using System;
using System.Threading;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using QlmWeb;
using PelreBex;
using QlmServerUtils;

namespace DrameTix
{
    public partial class DefineProductsFrm : QlmForm
    {
        /// <summary>
        /// With a null product, no editor is written; only the field locking, repaint and
        /// button-state steps run, so the editors keep what they held. downloadChecked is reset by
        /// the finally block even if a step throws.
        /// </summary>
        void LoadProduct(QlmProduct aProduct)
        {
            try
            {
                // Set to true only when the product's vendor is not found and the default vendor
                // is substituted; it is then passed to SetFormEditable.
                bool vendorDefaulted = false;
                if (aProduct != null)
                {
                    downloadChecked = true;

                    ClearFields();
                    SetLoadingMode(true);
                    allowEdit = false;
                    // _origProduct holds the same object that is edited below, so the vendor
                    // fallback's change to VendorID also shows through _origProduct.
                    _origProduct = aProduct;
                    buildNumberEdit.Text = aProduct.ID.ToString();
                    nameEdit.Text = aProduct.Name;
                    htmlEdit2.Text = aProduct.MajorVersion.ToString();
                    htmlEdit1.Text = aProduct.MinorVersion.ToString();
                    currencyEdit.Text = aProduct.Currency;
                    priceEdit.Text = aProduct.Price;

                    descriptionMemo.Text = aProduct.Description;
                    LoadFeatures(aProduct);

                    codeEdit.Text = aProduct.VendorProductID;
                    versionEdit.Text = aProduct.EncryptionKey;
                    downloadUrlEdit.Text = aProduct.GUID;
                    DateTime expiryDate = aProduct.ModifiedDate;
                    // ModifiedDate is shown in expiryDateEdit as text, using a format string taken
                    // from the string table.
                    expiryDateEdit.Text = expiryDate.ToString(StringTable.GetString2(35269));
                    majorVersionEdit.Text = aProduct.PrivateKey;
                    minorVersionEdit.Text = aProduct.PublicKey;
                    maskFirstEdit.Text = aProduct.MobilePrivateKey;
                    maskSecondEdit.Text = aProduct.MobilePublicKey;

                    // Detach these handlers while channelComboBox is set from code, so loading a product does
                    // not fire the change handlers; they are reattached right after.
                    channelComboBox.EditValueChanging -= OnProductChanging;
                    featureGridView.CellValueChanged -= OnGridCellValueChanged;
                    // The bit strength comes from MobilePrivateKey, not PrivateKey, and is shown
                    // as text in channelComboBox.
                    int keyLength = IsRSACrypt.GetBitStrengthFromPrivateKey(aProduct.MobilePrivateKey);
                    channelComboBox.Text = keyLength.ToString();
                    channelComboBox.EditValueChanging += OnProductChanging;
                    featureGridView.CellValueChanged += OnGridCellValueChanged;

                    productCodeEdit.Text = aProduct.VendorProductID;
                    notesMemo.Text = aProduct.Notes;

                    // If VendorID matches no vendor, a default vendor found by a string-table key
                    // is tried next. If that also fails, the combo selection is left as it was and
                    // vendorDefaulted stays false.
                    QlmVendor vendor = FindVendor(aProduct.VendorID);
                    if (vendor != null)
                    {
                        vendorComboBox.SelectedItem = vendor;
                    }
                    else
                    {
                        QlmVendor defaultVendor = FindVendor(StringTable.GetString2(33312));
                        if (defaultVendor != null)
                        {
                            vendorComboBox.SelectedItem = defaultVendor;
                            // This writes into the loaded product itself, so it differs from its
                            // source from here on.
                            aProduct.VendorID = StringTable.GetString2(33312);
                            vendorDefaulted = true;
                        }
                    }

                    try
                    {
                        // DateTime.MinValue marks a missing release date. That case is logged
                        // instead of shown, so releaseDateEdit keeps its previous value. An
                        // exception while setting the date is logged and loading goes on.
                        if (aProduct.ReleaseDate != DateTime.MinValue)
                        {
                            releaseDateEdit.DateTime = aProduct.ReleaseDate;
                        }
                        else
                        {
                            TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(33311), aProduct.ReleaseDate.ToUniversalTime()), 45, StringTable.GetString2(40443));
                        }
                    }
                    catch (Exception ex)
                    {
                        TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(33311), aProduct.ReleaseDate.ToUniversalTime()), 50, StringTable.GetString2(40443));
                    }

                    LoadProductGrid(aProduct.ProductProperties);

                    RefreshGrids();
                    htmlCheck.Checked = aProduct.Enabled;
                    publishCheck.Checked = aProduct.IncludeOnCustomerSite;
                    // Both grids are bound straight to the product's previous key lists rather
                    // than to copies made here.
                    actionsGrid.DataSource = aProduct.PreviousEncryptionKeys;
                    secondaryGrid.DataSource = aProduct.PreviousMEncryptionKeys;

                    Thread.Sleep(50);
                }
                // Clear latestVersionPage before SetFormEditable, so an empty product list locks the fields.
                latestVersionPage = false;
                SetFormEditable(vendorDefaulted);
                Invalidate(true);

                // Allow exactly one product per ID. For example, two list entries with ID 5 give a
                // count of 2, which is more than 1, so addButton is disabled and codeEdit becomes
                // read-only.
                UpdateButtonStates(1);
            }
            finally
            {
                downloadChecked = false;
            }
        }

        /// <summary>
        /// numberOfVersionsAllowed is the highest number of list entries sharing the form's ID that
        /// still permits adding. int.Parse throws on non-numeric text in buildNumberEdit. Example:
        /// ID 7 listed once gives a count of 1, which is not above 1, so addButton is enabled and
        /// codeEdit is read-only only if allowEditEncryptionKeys is set. With an empty ID, codeEdit
        /// is always editable.
        /// </summary>
        private void UpdateButtonStates(int numberOfVersionsAllowed)
        {
            // This is the same setting that unlocks the key editors below. When it is set,
            // codeEdit is read-only whenever an ID is present, whatever the count.
            bool isServerMode = Properties.Settings.Default.allowEditEncryptionKeys;
            if (!string.IsNullOrEmpty(buildNumberEdit.Text))
            {
                int productID = int.Parse(buildNumberEdit.Text);
                bool tooManyVersions = CountProductsById(productID) > numberOfVersionsAllowed;
                // addButton is left untouched while productPricingVisible is set.
                if (!productPricingVisible)
                {
                    addButton.Enabled = !tooManyVersions;
                }
                browseButton.Enabled = true;
                propertyAddButton.Enabled = true;
                codeEdit.Properties.ReadOnly = tooManyVersions || isServerMode;
            }
            else
            {
                if (!productPricingVisible)
                {
                    addButton.Enabled = true;
                }
                browseButton.Enabled = true;
                propertyAddButton.Enabled = true;
                codeEdit.Properties.ReadOnly = false;
            }

            // The four key editors accept input only when allowEditEncryptionKeys is set.
            majorVersionEdit.Properties.ReadOnly = !Properties.Settings.Default.allowEditEncryptionKeys;
            minorVersionEdit.Properties.ReadOnly = !Properties.Settings.Default.allowEditEncryptionKeys;
            maskSecondEdit.Properties.ReadOnly = !Properties.Settings.Default.allowEditEncryptionKeys;
            maskFirstEdit.Properties.ReadOnly = !Properties.Settings.Default.allowEditEncryptionKeys;

            // Removing the handler before adding it leaves exactly one OnFieldChanged subscription
            // per editor, however often this method runs. An editor that becomes read-only later
            // keeps a subscription added earlier.
            if (!majorVersionEdit.Properties.ReadOnly)
            {
                majorVersionEdit.EditValueChanged -= OnFieldChanged;
                majorVersionEdit.EditValueChanged += OnFieldChanged;
            }
            if (!minorVersionEdit.Properties.ReadOnly)
            {
                minorVersionEdit.EditValueChanged -= OnFieldChanged;
                minorVersionEdit.EditValueChanged += OnFieldChanged;
            }
            if (!maskFirstEdit.Properties.ReadOnly)
            {
                maskFirstEdit.EditValueChanged -= OnFieldChanged;
                maskFirstEdit.EditValueChanged += OnFieldChanged;
            }
            if (!maskSecondEdit.Properties.ReadOnly)
            {
                maskSecondEdit.EditValueChanged -= OnFieldChanged;
                maskSecondEdit.EditValueChanged += OnFieldChanged;
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }

        /// <summary>
        /// This is subscribed to the four key editors by UpdateButtonStates. It updates the status
        /// but, unlike the other handlers, does not repaint.
        /// </summary>
        private void OnFieldChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// The same thirteen editors are toggled together in both branches. The key editors and
        /// grids are not touched here. An exception is logged and can leave only some editors
        /// changed.
        /// </summary>
        private void SetFormEditable(bool bSave)
        {
            try
            {
                // Fields are locked only when the product list is empty and latestVersionPage is false. Any
                // product in the list, or latestVersionPage set, enables them all.
                if (cboxProducts.Properties.Items.Count == 0 && !latestVersionPage)
                {
                    nameEdit.Enabled = false;
                    buildNumberEdit.Enabled = false;
                    versionEdit.Enabled = false;
                    htmlEdit2.Enabled = false;
                    htmlEdit1.Enabled = false;
                    currencyEdit.Enabled = false;
                    priceEdit.Enabled = false;
                    descriptionMemo.Enabled = false;
                    notesMemo.Enabled = false;
                    releaseDateEdit.Enabled = false;
                    codeEdit.Enabled = false;
                    htmlCheck.Enabled = false;
                    publishCheck.Enabled = false;
                }
                else
                {
                    nameEdit.Enabled = true;
                    buildNumberEdit.Enabled = true;
                    versionEdit.Enabled = true;
                    htmlEdit2.Enabled = true;
                    htmlEdit1.Enabled = true;
                    currencyEdit.Enabled = true;
                    priceEdit.Enabled = true;
                    descriptionMemo.Enabled = true;
                    releaseDateEdit.Enabled = true;
                    codeEdit.Enabled = true;
                    notesMemo.Enabled = true;
                    htmlCheck.Enabled = true;
                    publishCheck.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 70, StringTable.GetString2(37433));
            }
        }

        /// <summary>
        /// Counts the products in cboxProducts whose ProductID matches. Every item must be a QlmProduct, or
        /// the cast throws.
        /// </summary>
        private int CountProductsById(int productID)
        {
            int count = 0;
            // If a cast throws part way, the exception is logged and the count reached so far is
            // returned, so later matches are not counted.
            try
            {
                for (int i = 0; i < cboxProducts.Properties.Items.Count; ++i)
                {
                    if (((QlmProduct)cboxProducts.Properties.Items[i]).ID == productID)
                    {
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 55, StringTable.GetString2(37816));
            }
            return count;
        }

        /// <summary>
        /// Like the handlers below, this ends by recomputing status with UpdateStatus and
        /// repainting the form and its child controls.
        /// </summary>
        private void OnNameEditValidated(object sender, EventArgs e)
        {
            nameEdit.Text.Contains(StringTable.GetString2(43447));
            UpdateStatus();
            Invalidate(true);
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }

        /// <summary>
        /// Works on currencyEdit, the editor LoadProduct fills from the product's Currency.
        /// </summary>
        private void OnMaxUsersValidated(object sender, EventArgs e)
        {
            currencyEdit.Text.Contains(StringTable.GetString2(48362));
            UpdateStatus();
            Invalidate(true);
        }

        /// <summary>
        /// Works on priceEdit, filled from the product's Price.
        /// </summary>
        private void OnPriceValidated(object sender, EventArgs e)
        {
            priceEdit.Text.Contains(StringTable.GetString2(48613));
            UpdateStatus();
            Invalidate(true);
        }

        /// <summary>
        /// Works on descriptionMemo, filled from the product's Description.
        /// </summary>
        private void OnDescriptionValidated(object sender, EventArgs e)
        {
            descriptionMemo.Text.Contains(StringTable.GetString2(48434));
            UpdateStatus();
            Invalidate(true);
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }

        /// <summary>
        /// Works on codeEdit, which UpdateButtonStates may have made read-only. This handler does
        /// not check for that.
        /// </summary>
        private void OnCodeValidated(object sender, EventArgs e)
        {
            codeEdit.Text.Contains(StringTable.GetString2(47808));
            UpdateStatus();
            Invalidate(true);
        }

        /// <summary>
        /// The button handlers from here to the end only refresh status and repaint. They change no
        /// field and no list entry themselves.
        /// </summary>
        private void OnClearClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            UpdateStatus();
            Invalidate(true);
        }
    }
}
