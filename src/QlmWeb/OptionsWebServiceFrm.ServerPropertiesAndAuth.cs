/*
 * Sends the form's grid of server properties to the license web service and manages the web
 * authentication choices. ApplyChanges and SyncLicenseEntries run only while m_sendHandshake is
 * set. Each clears the grid's filter and find text so every row is read, writes the rows into an
 * IsXmlArgument and sends it through a QlmLicense from BuildLicense. Each clears m_sendHandshake
 * only when the send succeeds, and restores the filter and ends the grid update in a finally
 * block. FillAuthOptions adds the WebAuthOption items that FindAuthOption and SelectAuthentication
 * search by enum member, and OnSiteSelectionChanged validates, applies and closes the form.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Windows.Forms;

namespace QlmWeb {

    public partial class OptionsWebServiceFrm : XtraForm {

        /// <summary>
        /// Tries numbered names for i from 1 to 999 and returns the first one no grid row already
        /// shows. For example, if names numbered 1 and 2 exist, the one numbered 3 is returned. If
        /// all are taken, the fixed default name is returned; if an exception is thrown, it is
        /// logged first.
        /// </summary>
        string GetNewPropertyName() {
            string defaultName = StringTable.GetString2(519692);
            try {
                for (int i = 1; i < 1000; i++) {
                    string newName = string.Format(StringTable.GetString2(517736), i);
                    if (!ContainsPropertyName(newName))
                        return newName;
                }
            }
            catch (Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 130, StringTable.GetString2(517735));
            }
            return defaultName;
        }
        /// <summary>
        /// Compares the trimmed display text of one column in each row, ignoring case. A DevExpress
        /// GridView's RowCount covers only rows passing the active filter, so rows hidden by a
        /// filter are not checked here.
        /// </summary>
        bool ContainsPropertyName(string propertyName) {
            int rowCount = mainGridView.RowCount;
            for (int row = 0; row < rowCount; row++) {
                if (string.Compare(mainGridView.GetRowCellDisplayText(row, StringTable.GetString2(517704)).Trim(), propertyName, true) == 0)
                    return true;
            }
            return false;
        }
        bool ApplyChanges() {
            // With no handshake pending, nothing is sent and the grid is left untouched.
            if (m_sendHandshake == false)
                return true;

            // Saved so the finally block can put them back after they are cleared below.
            string filterString = mainGridView.ActiveFilterString;
            string findText = mainGridView.FindFilterText;

            try {
                // Holds only rows of one kind. Hashtable.Add throws on a repeated key, which is
                // how duplicate keys of that kind are detected.
                Hashtable settings = new Hashtable();
                QlmLicenseLib.IsXmlArgument xml = new QlmLicenseLib.IsXmlArgument();
                xml.AddFullElement(StringTable.GetString2(517661));
                // Paired with EndUpdate in the finally block, so the view does not redraw while
                // filters are cleared and restored.
                mainGridView.BeginUpdate();

                // Cleared before RowCount is read so the loop sees every row and not just the
                // visible ones.
                if (!string.IsNullOrEmpty(filterString))
                    mainGridView.ActiveFilterString = string.Empty;
                if (!string.IsNullOrEmpty(findText))
                    mainGridView.FindFilterText = string.Empty;

                int rowCount = mainGridView.RowCount;
                for (int row = 0; row < rowCount; row++) {
                    try {
                        // The value is read as the raw cell value, while kind and key come from
                        // display text.
                        string value = Convert.ToString(mainGridView.GetRowCellValue(row, StringTable.GetString2(516454))).Trim();
                        string kind = mainGridView.GetRowCellDisplayText(row, StringTable.GetString2(461601)).Trim();
                        string key = mainGridView.GetRowCellDisplayText(row, StringTable.GetString2(461589)).Trim();
                        // The key is rewritten before it is used both as the element name and as
                        // the duplicate-check key.
                        key = key.Replace(StringTable.GetString2(461574), StringTable.GetString2(461048));
                        // An element is added for every row, whatever its kind. Only rows of the
                        // matching kind below are checked for duplicates.
                        xml.AddElement(key, value);
                        if (string.Compare(kind, StringTable.GetString2(461052), true) == 0) {
                            try {
                                settings.Add(key, value);
                            }
                            catch (Exception ex) {
                                // Returning false here skips the upload entirely, but the finally
                                // block still restores the filter and find text and ends the
                                // update.
                                string message = string.Format(StringResources.DuplicateServerSettingKey, key, ex.Message);
                                MessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                    catch {
                    }
                }

                xml.EndFullElement();
                QlmLicenseLib.QlmLicense license = BuildLicense();
                string response = string.Empty;
                // On failure the server's response is shown and m_sendHandshake stays set, so a
                // later call sends again.
                if (license.SetServerProperties(string.Empty, xml.GetStringFragment(), out response) == false) {
                    MessageBox.Show(this, response, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                    m_sendHandshake = false;
            }
            catch (Exception ex) {
                // The exception is logged and the method still returns true.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 40, StringTable.GetString2(461043));
            }
            finally {
                if (!string.IsNullOrEmpty(filterString))
                    mainGridView.ActiveFilterString = filterString;
                if (!string.IsNullOrEmpty(findText))
                    mainGridView.FindFilterText = findText;
                mainGridView.EndUpdate();
            }
            // True after a successful send, a failed send or a logged exception. Only a duplicate
            // key of the checked kind returns false.
            return true;
        }
        /// <summary>
        /// Follows the same handshake check, filter clearing and restoring as ApplyChanges, but
        /// writes each row as an IsXmlItem with section, kind, value and description, and sends it
        /// with UploadServerPropertiesEx.
        /// </summary>
        bool SyncLicenseEntries() {
            if (m_sendHandshake == false)
                return true;

            string filterString = mainGridView.ActiveFilterString;
            string findText = mainGridView.FindFilterText;

            try {
                QlmLicenseLib.IsXmlArgument xml = new QlmLicenseLib.IsXmlArgument();
                xml.AddFullElement(StringTable.GetString2(465998));
                mainGridView.BeginUpdate();

                if (!string.IsNullOrEmpty(filterString))
                    mainGridView.ActiveFilterString = string.Empty;
                if (!string.IsNullOrEmpty(findText))
                    mainGridView.FindFilterText = string.Empty;

                // valueMatches is reassigned on every row of one kind, so the last such row
                // decides it. hasValue becomes true once any row in one section has a non-empty
                // value and is never reset.
                bool valueMatches = false;
                bool hasValue = false;
                int rowCount = mainGridView.RowCount;
                for (int row = 0; row < rowCount; row++) {
                    try {
                        string value = Convert.ToString(mainGridView.GetRowCellValue(row, StringTable.GetString2(466416))).Trim();
                        string section = mainGridView.GetRowCellDisplayText(row, StringTable.GetString2(465446)).Trim();
                        string kind = mainGridView.GetRowCellDisplayText(row, StringTable.GetString2(465554)).Trim();
                        string description = mainGridView.GetRowCellDisplayText(row, StringTable.GetString2(465449)).Trim();

                        // When qlmEntEnabled is false, rows of one kind have their value replaced
                        // by a fixed string before upload. This kind comparison is case-sensitive,
                        // unlike the others.
                        if (!QlmServerUtils.QlmApp.qlmEntEnabled) {
                            if (string.Equals(kind, StringTable.GetString2(465306)))
                                value = StringTable.GetString2(465284);
                        }

                        if (string.Compare(kind, StringTable.GetString2(465274), true) == 0) {
                            valueMatches = string.Compare(value, StringTable.GetString2(465259), true) == 0;
                        }
                        else if (string.Compare(section, StringTable.GetString2(465216), true) == 0) {
                            if (!string.IsNullOrEmpty(value))
                                hasValue = true;
                        }

                        // Writes each row's section, kind and value to the trace listeners before
                        // the row is serialized.
                        System.Diagnostics.Trace.WriteLine($"{section}{StringTable.GetString2(465215)}{kind}{StringTable.GetString2(465201)}{value}");
                        new IsXmlItem(section, kind, value, description).WriteTo(xml);
                    }
                    catch {
                    }
                }

                xml.EndFullElement();
                // The warning appears only when both flags are set. It is informational, and the
                // upload still goes ahead afterwards.
                if (hasValue && valueMatches)
                    MessageBox.Show(this, StringTable.GetString2(465203), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                QlmLicenseLib.QlmLicense license = BuildLicense();
                string response = string.Empty;
                if (license.UploadServerPropertiesEx(string.Empty, xml.GetStringFragment(), out response) == false) {
                    // The server's response is shown only while this form is not disposed.
                    if (IsDisposed == false)
                        MessageBox.Show(this, response, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                    m_sendHandshake = false;

            }
            catch (Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 40, StringTable.GetString2(464569));
            }
            finally {
                if (!string.IsNullOrEmpty(filterString))
                    mainGridView.ActiveFilterString = filterString;
                if (!string.IsNullOrEmpty(findText))
                    mainGridView.FindFilterText = findText;
                mainGridView.EndUpdate();
            }
            // Always returns true, whether the upload succeeded, failed or threw.
            return true;
        }
        /// <summary>
        /// Gets a fresh license object on each call and overwrites three of its properties with the
        /// current text of the form's boxes, so every upload uses what is on screen at that moment.
        /// </summary>
        QlmLicenseLib.QlmLicense BuildLicense() {
            QlmLicenseLib.QlmLicense license = webUtils.DataConnection.GetLicenseObject();
            license.CommunicationEncryptionKey = DatabaseServer.Text;
            license.AdminEncryptionKey = DatabaseName.Text;
            license.DefaultWebServiceUrl = ServerUrl.Text;
            return license;
        }
        /// <summary>
        /// Adds the Anonymous, Windows and Forms options in that order. A second call would add
        /// another set, and FindAuthOption would then return the first match for each.
        /// </summary>
        void FillAuthOptions() {
            try {
                WebAuthOption anonymous = new WebAuthOption();
                anonymous.NameText = StringTable.GetString2(464124);
                anonymous.EnumMember = QlmLicenseLib.EWebAuthentication.EAnonymous;
                authComboBox.Properties.Items.Add(anonymous);

                WebAuthOption windows = new WebAuthOption();
                windows.NameText = StringTable.GetString2(464736);
                windows.EnumMember = QlmLicenseLib.EWebAuthentication.EWindows;
                authComboBox.Properties.Items.Add(windows);

                WebAuthOption forms = new WebAuthOption();
                forms.NameText = StringTable.GetString2(464107);
                forms.EnumMember = QlmLicenseLib.EWebAuthentication.EForms;
                authComboBox.Properties.Items.Add(forms);
            }
            catch (Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 65, StringTable.GetString2(463527));
            }
        }
        /// <summary>
        /// A null profile leaves option null, which clears the combo's selection. Null credentials
        /// or any authentication other than Windows or Forms selects Anonymous.
        /// </summary>
        void SelectAuthentication(QlmServerUtils.WebServiceProfile profile) {
            try {
                WebAuthOption option = null;
                if (profile != null) {
                    if (profile.WSCredentials != null && profile.WSCredentials.Authentication == QlmLicenseLib.EWebAuthentication.EWindows)
                        option = FindAuthOption(QlmLicenseLib.EWebAuthentication.EWindows);
                    else if (profile.WSCredentials != null && profile.WSCredentials.Authentication == QlmLicenseLib.EWebAuthentication.EForms)
                        option = FindAuthOption(QlmLicenseLib.EWebAuthentication.EForms);
                    else
                        option = FindAuthOption(QlmLicenseLib.EWebAuthentication.EAnonymous);
                }
                authComboBox.SelectedItem = option;
            }
            catch (Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 85, StringTable.GetString2(463835));
            }
        }
        /// <summary>
        /// A linear search that returns null when no item matches, for example before
        /// FillAuthOptions has run.
        /// </summary>
        WebAuthOption FindAuthOption(QlmLicenseLib.EWebAuthentication authentication) {
            foreach (WebAuthOption option in authComboBox.Properties.Items) {
                if (option.EnumMember == authentication)
                    return option;
            }
            return null;
        }
        bool ValidateForm() {
            // ValidateChildren raises Validating on the child controls and returns false if any
            // handler cancels.
            return ValidateChildren();
        }
        /// <summary>
        /// The flag is set before validation, so it keeps its new value even when validation or
        /// ApplyFormToProfile fails and the form stays open.
        /// </summary>
        void OnSiteSelectionChanged(object sender, EventArgs e) {
            if ((SelectedSite)siteSelector.EditValue == SelectedSite.ActiveSite)
                connectToPrimarySiteFlag = true;
            else
                connectToPrimarySiteFlag = false;

            if (ValidateForm() == false)
                return;

            if (ApplyFormToProfile(currentProfile) == false)
                return;

            // The grid layout is restored before the dialog closes with OK.
            RestoreGridLayout();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
