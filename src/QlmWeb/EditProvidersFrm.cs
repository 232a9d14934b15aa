/*
 * Lets the user edit the providers held by a QlmProvidersMgr. The grid is bound to the manager's
 * Providers list. Focusing a row copies that provider into the editors on both tabs and runs a
 * license check against its address. Each editor's change handler writes straight back into
 * _currentProvider. Add and delete go through the manager, refresh the grid and move focus. Save
 * and Close only set the dialog result, because edits already live in the provider objects by
 * then.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using QlmServerUtils;
using Qlmsvc;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using QlmLicenseLib;
using PelreBex;

namespace QlmWeb
{
    public partial class EditProvidersFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Owns the Providers collection bound to the grid; adding and deleting providers both go
        /// through it.
        /// </summary>
        private QlmProvidersMgr _providersMgr;
        /// <summary>
        /// Target of every change handler. It is null before any row is focused and while
        /// OnFocusedRowChanged refills the editors, which makes the handlers do nothing during that
        /// refill.
        /// </summary>
        private QlmProvider _currentProvider;
        /// <summary>
        /// Read only for IsVirtualMode when the form loads.
        /// </summary>
        private QlmWebUtils _webUtils;
        /// <summary>
        /// Characters rejected by the URL and user-password Validating handlers through
        /// CheckIdentifierCharacters.
        /// </summary>
        private char[] _invalidCharacters = new char[] { '&', '%' };

        /// <summary> 
        /// Constructor.
        /// </summary>
        /// <param name="providersMgr">The providers list manager.</param>
        /// <param name="webUtils">The web utilities.</param>
        public EditProvidersFrm(
            QlmProvidersMgr providersMgr,
            QlmWebUtils webUtils)
        {
            // Stored before InitializeComponent; the Load handler wired up there reads both
            // fields.
            _providersMgr = providersMgr;
            _webUtils = webUtils;
            InitializeComponent();

            // Must follow InitializeComponent, because edUrl is created there. It leaves 8 pixels
            // between the URL editor and the error icon set by OnTxtUrlValidating.
            errProvider.SetIconPadding(edUrl, 8);
        }

        private void OnEditProvidersFrmLoad(object sender, EventArgs e)
        {
            // Set grid control with provider list.
            navigationGridCtrl.DataSource = _providersMgr.Providers;

            // In virtual mode the License tab is hidden, and the library password and connection
            // string start masked. Otherwise they start unmasked, while the user password is
            // masked by its designer setting.
            if (_webUtils.IsVirtualMode)
            {
                tabPageLicense.PageVisible = false;
                edLibPassword.Properties.PasswordChar = '*';
                edConnectionString.Properties.PasswordChar = '*';
            }
            // Select provider when open window
            if (_providersMgr.Providers.Count > 0)
            {
                // Focusing handle 0, the first row in the grid's ascending name sort, raises
                // FocusedRowChanged, which fills the editors and checks the license. The return
                // skips the disabling below, which runs only for an empty list.
                navigationGridView.SelectRow(0);
                navigationGridView.FocusedRowHandle = 0;
                return;
            }
            EnableControls(false);
        }

        /// <summary>
        /// Toggles all provider editors together. chkDefaultProvider is enabled whatever the
        /// argument is.
        /// </summary>
        private void EnableControls(bool enable)
        {
            edName.Enabled = enable;
            edPricingPlanID.Enabled = enable;
            edWebsiteProviderScript.Enabled = enable;
            edUrl.Enabled = enable;
            edUserPassword.Enabled = enable;
            chkHasBeenChecked.Enabled = enable;
            edUserName.Enabled = enable;
            edLibPassword.Enabled = enable;
            edConnectionString.Enabled = enable;
            edAddress.Enabled = enable;
            chkDefaultProvider.Enabled = true;
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // Nothing is written here, since the change handlers have already updated the provider
            // objects. The OK result is left for the code that opened the form.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            // Close window.
            DialogResult = DialogResult.Cancel;
            // Cancel does not roll back edits that the change handlers already wrote into the
            // providers.
            Close();
        }

        private void OnPricingPlanEnter(object sender, EventArgs e)
        {
            // Each Enter handler copies the hint that the designer attached to the field's label
            // into the status bar, so one string serves as both tooltip and status text.
            lbStatusBar.Text = toolTipController1.GetToolTip(lbPricingPlan);
        }

        private void OnWebsiteProviderScriptEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbWebsiteProviderScript);
        }

        private void OnUrlEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbUrl);
        }

        private void OnUserPasswordEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbUserPassword);
        }

        private void OnUserNameEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbUserName);
        }

        private void OnLibPasswordEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbLibPassword);
        }

        private void OnConnectionStringEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbConnectionString);
        }

        private void OnAddressEnter(object sender, EventArgs e)
        {
            lbStatusBar.Text = toolTipController1.GetToolTip(lbAddress);
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            // Same pattern as every change handler below: copy one editor into one provider
            // property, skipped while _currentProvider is null.
            if (_currentProvider != null)
            {
                _currentProvider.ProviderName = edName.Text;
            }
        }

        private void edPricingPlanID_EditValueChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                // The edPricingPlanID text is stored in ProviderClass, matching how
                // OnFocusedRowChanged fills that editor.
                _currentProvider.ProviderClass = edPricingPlanID.Text;
            }
        }

        private void OnWebsiteProviderScriptChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                _currentProvider.ProviderDll = edWebsiteProviderScript.Text;
            }
        }

        private void OnUrlChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                // edUrl and edAddress both write Url, so the most recent edit in either editor
                // wins.
                _currentProvider.Url = edUrl.Text;
            }
        }

        private void OnUserPasswordChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                // edUserPassword and edLibPassword both write Password, so the last one edited
                // wins.
                _currentProvider.Password = edUserPassword.Text;
            }
        }

        private void OnHasBeenCheckedChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                // The hidden chkHasBeenChecked box maps to PwdEncrypted.
                _currentProvider.PwdEncrypted = chkHasBeenChecked.Checked;
            }
        }

        private void chkDefaultProvider_EditValueChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                // The default-provider check box maps to the provider's Enabled flag.
                _currentProvider.Enabled = chkDefaultProvider.Checked;
            }
        }

        private void chkShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowPassword.Checked)
            {
                // A PasswordChar of '\0' shows the text plainly and '*' masks it; the two handlers
                // below follow the same rule.
                edUserPassword.Properties.PasswordChar = '\0';
            }
            else
            {
                edUserPassword.Properties.PasswordChar = '*';
            }
        }

        private void chkShowLibPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowLibPassword.Checked)
            {
                edLibPassword.Properties.PasswordChar = '\0';
            }
            else
            {
                edLibPassword.Properties.PasswordChar = '*';
            }
        }

        private void chkShowConnectionString_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowConnectionString.Checked)
            {
                edConnectionString.Properties.PasswordChar = '\0';
            }
            else
            {
                edConnectionString.Properties.PasswordChar = '*';
            }
        }

        private void chkDefaultProvider_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary> Helper method get a provider row. </summary> 
        /// <param name="field">Field to search in.</param>
        /// <param name="value">Value to locate.</param>
        /// <returns>The row index of the found provider.</returns>
        private int GetRowHandle(string field, string value)
        {
            // int.MinValue is both the starting handle passed to the search and the result when
            // the field has no column. OnAddProviderClick treats that value as not found.
            int rowHandle = int.MinValue;
            GridColumn col = navigationGridView.Columns.ColumnByFieldName(field);
            if (col != null)
            {
                // Every new provider gets the same default name, so after two adds this search can
                // match either of them.
                rowHandle = navigationGridView.LocateByValue(rowHandle, col, value);
            }

            return rowHandle;
        }

        /// <summary> Helper method to get current selected provider. </summary>
        /// <returns> Current selected provider. </returns>
        private QlmProvider GetSelectedProvider()
        {
            // GetFocusedRow returns null when no row is focused; OnFocusedRowChanged checks for
            // that before using the result.
            return (QlmProvider)navigationGridView.GetFocusedRow();
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            QlmProvider provider = GetSelectedProvider();
            if (provider != null)
            {
                // Without clearing this first, each assignment below would fire its change handler
                // and copy the new row's values into the previously focused provider.
                _currentProvider = null;
                edName.Text = provider.ProviderName;
                edPricingPlanID.Text = provider.ProviderClass;
                edWebsiteProviderScript.Text = provider.ProviderDll;
                edUrl.Text = provider.Url;
                edUserPassword.Text = provider.Password;
                chkHasBeenChecked.Checked = provider.PwdEncrypted;
                chkDefaultProvider.Checked = provider.Enabled;
                edUserName.Text = provider.User;
                edLibPassword.Text = provider.Password;
                edConnectionString.Text = provider.ApiKey;
                edAddress.Text = provider.Url;
                memoResult.Text = string.Empty;
                // Set only after every editor holds the new values, because CheckProviderLicense
                // reads edAddress and uses _currentProvider.
                _currentProvider = provider;
                CheckProviderLicense();
            }
        }

        /// <summary>
        /// Add button click.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="a">Not used.</param>
        private void OnAddProviderClick(object sender, ItemClickEventArgs a)
        {
            int rowHandle = 0;
            // Create new provider.
            QlmProvider newProvider = new QlmProvider(
                StringTable.GetString2(501177),
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                false,
                false,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty
                );
            // The grid is refreshed before the search so that the new item has a row to be found.
            _providersMgr.AddProvider(newProvider);
            navigationGridCtrl.RefreshDataSource();
            rowHandle = GetRowHandle(StringTable.GetString2(501144), newProvider.ProviderName);
            if (rowHandle != int.MinValue)
            {
                // If the row is not found, focus stays where it was.
                navigationGridView.FocusedRowHandle = rowHandle;
            }
            // Re-enables the editors in case deleting the last provider had disabled them.
            EnableControls(true);
        }

        /// <summary>
        /// Remove button click.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="a">Not used.</param>
        private void OnDeleteProviderClick(object sender, ItemClickEventArgs a)
        {
            QlmProvider currProvider = GetSelectedProvider();
            // Captured before deletion so that focus can land on the same position afterward.
            // Example: with 3 rows, deleting handle 2 leaves count 2, so focus moves to 1.
            // Deleting handle 0 leaves focus on handle 0, which is now the next provider.
            int iRemIdx = navigationGridView.FocusedRowHandle;
            // A failed delete shows a message, but the refresh and refocus still run.
            if (!_providersMgr.DeleteProvider(currProvider))
            {
                XtraMessageBox.Show(StringTable.GetString2(501079));
            }
            navigationGridCtrl.RefreshDataSource();
            int count = _providersMgr.Providers.Count;
            if (iRemIdx < count)
            {
                navigationGridView.FocusedRowHandle = iRemIdx;
            }
            else
            {
                // With count 0 this sets handle -1, and the block below disables the editors.
                navigationGridView.FocusedRowHandle = count - 1;
            }
            // Disable controls when last or unique provider is removed.
            if (count == 0)
            {
                EnableControls(false);
            }
        }

        private void OnUserNameChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                _currentProvider.User = edUserName.Text;
            }
        }

        private void OnLibPasswordChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                _currentProvider.Password = edLibPassword.Text;
            }
        }

        private void OnConnectionStringChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                _currentProvider.ApiKey = edConnectionString.Text;
            }
        }

        private void OnAddressChanged(object sender, EventArgs e)
        {
            if (_currentProvider != null)
            {
                _currentProvider.Url = edAddress.Text;
            }
        }

        private void OnTestClick(object sender, EventArgs e)
        {
            string message;
            // Result text goes into memoResult inside ValidateProvider. This handler only adds a
            // message box when the result is false.
            if (!ValidateProvider(out message))
            {
                XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates the provider against its server.
        /// </summary>
        /// <param name="message">The result message.</param>
        /// <returns>True if the provider is valid.</returns>
        private bool ValidateProvider(out string message)
        {
            ILicenseInfo lic;
            bool result = false;
            message = string.Empty;
            // An empty address counts as valid, and no check is run.
            if (string.IsNullOrEmpty(edAddress.Text))
            {
                return true;
            }
            // InitSettings copies the current provider's settings into a new ECommerceProvider. If
            // no provider is focused, the resulting exception is caught below and shown in a
            // message box.
            try
            {
                // Get provider plan.
                ECommerceProvider provider = new ECommerceProvider(); _currentProvider.InitSettings(provider);
                // Get action path
                string actionPath = edAddress.Text.Replace(StringTable.GetString2(500465), "");
                // Validate Provider.
                if (ValidateProviderLicense(actionPath, provider, out lic) == false)
                {
                    // On failure the memo shows _licenseResponse, message stays empty and the
                    // result stays false.
                    memoResult.Text = _licenseResponse;
                }
                else
                {
                    // Only a successful check writes the trimmed address back into the provider.
                    _currentProvider.Url = actionPath;
                    message = string.Format(StringTable.GetString2(500469));
                    // DateTime.MinValue means the license has no expiry date. Only a real date
                    // appends a second line, with Environment.NewLine passed as the first format
                    // argument.
                    if (lic.ExpiryDate != DateTime.MinValue)
                    {
                        DateTime expiryDate = lic.ExpiryDate;
                        message = message + string.Format(StringTable.GetString2(500380), Environment.NewLine, expiryDate.ToString(StringTable.GetString2(500352)));
                    }
                    memoResult.Text = message;
                    result = true;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is shown to the user and the method returns false.
                XtraMessageBox.Show(this, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        private void OnTxtUrlValidating(object sender, CancelEventArgs e)
        {
            // Setting e.Cancel keeps focus in the URL editor until the text passes. Setting the
            // error to "" removes the icon once it does.
            if (CheckIdentifierCharacters(edUrl.Text) == false)
            {
                // The rejected characters are turned into a string, and one substring is replaced,
                // before the list is placed into the error text.
                string invalidChars = new string(_invalidCharacters);
                invalidChars = invalidChars.Replace(StringTable.GetString2(500246), StringTable.GetString2(500238));
                errProvider.SetError(edUrl, string.Format(StringTable.GetString2(500322), invalidChars));
                e.Cancel = true;
            }
            else
            {
                errProvider.SetError(edUrl, "");
            }
        }

        private void OnTxtPasswordValidating(object sender, CancelEventArgs e)
        {
            if (CheckIdentifierCharacters(edUserPassword.Text) == false)
            {
                // Same steps as the URL check, applied to the user password editor.
                string invalidChars = new string(_invalidCharacters);
                invalidChars = invalidChars.Replace(StringTable.GetString2(500715), StringTable.GetString2(500691));
                errProvider.SetError(edUserPassword, string.Format(StringTable.GetString2(500665), invalidChars));
                e.Cancel = true;
            }
            else
            {
                errProvider.SetError(edUserPassword, "");
            }
        }

        /// <summary> 
        /// Check if name has invalid chars. 
        /// </summary>
        /// <param name="val">The string to compare with.</param>
        /// <returns>True if ok.</returns>
        private bool CheckIdentifierCharacters(string val)
        {
            // IndexOfAny returns -1 when none of the characters occur. For example, "a&b" gives 1,
            // so the method returns false.
            if (val.IndexOfAny(_invalidCharacters) != -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the license of the current provider and shows the result.
        /// </summary>
        private void CheckProviderLicense()
        {
            ILicenseInfo lic;
            string message = null;
            try
            {
                // The return inside try means an empty address shows nothing and leaves the
                // cleared memo as it is.
                if (string.IsNullOrEmpty(edAddress.Text))
                {
                    return;
                }

                // Same preparation as ValidateProvider. It runs on every focus change, so failures
                // are reported at once in a message box.
                ECommerceProvider provider = new ECommerceProvider(); _currentProvider.InitSettings(provider);
                // The fixed substring is removed from the address before it is used as the action
                // path; edAddress itself is not changed here.
                string actionPath = edAddress.Text.Replace(StringTable.GetString2(499958), "");

                if (ValidateProviderLicense(actionPath, provider, out lic) == false)
                {
                    // A non-null lic with a failed check shows the stored _licenseResponse in both
                    // the memo and a message box. A null lic instead shows a formatted error that
                    // includes the action path and the provider name.
                    if (lic != null)
                    {
                        memoResult.Text = _licenseResponse;
                        XtraMessageBox.Show(this, _licenseResponse, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string errMsg = string.Format(StringTable.GetString2(499931), actionPath, _currentProvider.ProviderName);
                    XtraMessageBox.Show(this, errMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                message = string.Format(StringTable.GetString2(499858));
                if (lic.ExpiryDate != DateTime.MinValue)
                {
                    DateTime expiryDate = lic.ExpiryDate;
                    message = message + string.Format(StringTable.GetString2(500193), Environment.NewLine, expiryDate.ToString(StringTable.GetString2(507373)));
                }
                // Only a successful check writes the success text, plus any expiry line, into the
                // memo.
                memoResult.Text = message;
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
