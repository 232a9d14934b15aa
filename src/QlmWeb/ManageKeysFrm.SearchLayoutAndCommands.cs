/*
 * Drives the search bar of the key-management form and several of its menu commands. RefreshLayout
 * chooses which search inputs are visible and how wide the key box is from the type of the
 * selected search field, resets the view combo when its text conflicts with that field, and stores
 * the choice in settings. ActivateKey and ReleaseActivation send requests through a QlmLicense
 * object taken from a data connection and turn the server reply into plain output text and an
 * error flag. The remaining handlers act on the grid and dialogs: emailing selected rows,
 * selecting or clearing rows, print preview and editing user groups. Most of them share webUtils
 * and Properties.Settings.Default, and several write dialog placement back to settings after the
 * dialog closes.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using PelreBex;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;
using QlmUIUtils;
using QlmControls;
using QlmUtils;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using IsOutlook;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.Data;
using Qlmsvc;
using DevExpress.XtraBars.FluentDesignSystem;

namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        /// <summary>
        /// Sets the layout from the selected search field's ItemType; an empty string when ItemType
        /// is null falls through to the final branch. The selected item must be a non-null
        /// ComboItem, because v is dereferenced without a check. The first branch shows the key and
        /// computer-key inputs. The second shows only the computer ID. The third and default
        /// branches show only the key.
        /// </summary>
        private void RefreshLayout(object sender, EventArgs e)
        {
            // Gap in pixels left between the key box and the control to its right. With
            // searchButton.Left = 400 and KeyTextBox.Left = 100, the first branch gives a width of
            // 400 - 100 - 5 = 295.
            int margin = 5;
            string viewType = string.Empty;
            ComboItem v = (ComboItem)OrganizationComboBox.SelectedItem;
            if (v.ItemType != null)
            {
                viewType = v.ItemType.ToString();
            }
            if (viewType == StringTable.GetString2(696182))
            {
                keyLayoutItem.Visibility = LayoutVisibility.Always;
                computerIdLayoutItem.Visibility = LayoutVisibility.Never;
                computerKeyLayoutItem.Visibility = LayoutVisibility.Always;
                // Only this branch stretches the key box up to the search button; every other
                // branch stops it before FieldSelector.
                KeyTextBox.Width = searchButton.Left - KeyTextBox.Left - margin;
                // The third argument makes this comparison ignore case. When the view text equals
                // that entry, comboBoxViewsControl supplies the replacement text for the combo.
                if (string.Compare(BundleComboBox.Text, StringTable.GetString2(696166), true) == 0)
                {
                    BundleComboBox.Text = comboBoxViewsControl(StringTable.GetString2(696155), BundleComboBox);
                }
            }
            else if (viewType == StringTable.GetString2(696151))
            {
                keyLayoutItem.Visibility = LayoutVisibility.Never;
                computerIdLayoutItem.Visibility = LayoutVisibility.Always;
                computerKeyLayoutItem.Visibility = LayoutVisibility.Never;
                KeyTextBox.Width = FieldSelector.Left - KeyTextBox.Left - margin;
                // This branch resets the view on an exact, case-insensitive match, and also when
                // the text contains either of two substrings. The IndexOf checks are
                // case-sensitive.
                if ((string.Compare(BundleComboBox.Text, StringTable.GetString2(696166), true) == 0)
                    || (BundleComboBox.Text.IndexOf(StringTable.GetString2(699739)) != -1)
                    || (BundleComboBox.Text.IndexOf(StringTable.GetString2(699741)) != -1))
                {
                    BundleComboBox.Text = comboBoxViewsControl(StringTable.GetString2(696155), BundleComboBox);
                }
            }
            else if (viewType == StringTable.GetString2(699731))
            {
                keyLayoutItem.Visibility = LayoutVisibility.Always;
                computerIdLayoutItem.Visibility = LayoutVisibility.Never;
                computerKeyLayoutItem.Visibility = LayoutVisibility.Never;
                KeyTextBox.Width = FieldSelector.Left - KeyTextBox.Left - margin;
                if (string.Compare(BundleComboBox.Text, StringTable.GetString2(696166), true) == 0)
                {
                    BundleComboBox.Text = comboBoxViewsControl(StringTable.GetString2(696155), BundleComboBox);
                }
            }
            else
            {
                keyLayoutItem.Visibility = LayoutVisibility.Always;
                computerIdLayoutItem.Visibility = LayoutVisibility.Never;
                computerKeyLayoutItem.Visibility = LayoutVisibility.Never;
                KeyTextBox.Width = FieldSelector.Left - KeyTextBox.Left - margin;
                // The default branch resets the view only on the two substrings, not on the
                // exact-match entry.
                if ((BundleComboBox.Text.IndexOf(StringTable.GetString2(699739)) != -1)
                    || (BundleComboBox.Text.IndexOf(StringTable.GetString2(699741)) != -1))
                {
                    BundleComboBox.Text = comboBoxViewsControl(StringTable.GetString2(696155), BundleComboBox);
                }
            }
            // UpdateSearchLayout runs after the visibility and width changes so that it works from
            // the new state. The displayed text of the field, not its type, is what gets stored as
            // SearchField.
            UpdateSearchLayout();
            Properties.Settings.Default.SearchField = OrganizationComboBox.Text;
        }

        /// <summary>
        /// Static, so it works from any connection passed in rather than from the form's own
        /// webUtils. Both out values are assigned first, so a caller always gets an empty message
        /// and false unless the request or the parsing changes them.
        /// </summary>
        internal static void ActivateKey(global::QlmUIUtils.QlmDataConnection connTrx, string key, string computerID,
            string computerKey, out string output, out bool hasErrors)
        {
            string html;

            output = string.Empty;
            hasErrors = false;
            try
            {
                QlmLicenseLib.QlmLicense qlm = connTrx.GetLicenseObject();
                string errorDetected = string.Empty;
                // The profile URL becomes the default web service URL only when this check returns
                // true. Otherwise the license object keeps whatever default it already had.
                bool resultDetectServer = qlm.UseNetCoreServer(connTrx.CurrentWebServiceProfile.Url);
                string requestInfo = string.Empty;
                if (resultDetectServer == true)
                {
                    qlm.DefaultWebServiceUrl = connTrx.CurrentWebServiceProfile.Url;
                }

                // Only the key and the computer ID are supplied; the other string arguments are
                // empty. The raw reply comes back in requestInfo.
                qlm.ActivateLicense(string.Empty, key, computerID, string.Empty, string.Empty, string.Empty, out requestInfo);
                html = string.Empty;
                // ParseResults reduces the reply to output text and sets hasErrors by reference.
                // The HTML form of the reply is not used.
                QlmServerUtils.QlmApp.ParseResults(requestInfo, string.Empty, false, out output, out html, ref hasErrors);
            }
            catch (System.Exception ex)
            {
                hasErrors = true;
                // Any exception is reported through the same out values, prefixed with a table
                // string and followed by the messages of the whole exception chain, so callers
                // never see it thrown.
                output = StringTable.GetString2(700632) + QlmDataConnection.GetAllExceptionMessages(ex);

            }
        }

        /// <summary>
        /// Releases an activation on the form's own connection and reports the result the same way
        /// ActivateKey does: output text plus a flag, with exceptions turned into a flagged
        /// message.
        /// </summary>
        private void ReleaseActivation(string activationKey, string computerID, int licenseID, bool historyTable, out string output, out bool hasErrors)
        {
            string htmlFragment, html;

            output = string.Empty;
            hasErrors = false;
            try
            {
                // The activation key is handed to PrepareLicenseStringToDB on the data connection
                // before the license object is fetched.
                PrepareLicenseStringToDB(activationKey, webUtils.DataConnection);
                html = string.Empty;
                QlmLicenseLib.QlmLicense qlm = webUtils.DataConnection.GetLicenseObject();
                htmlFragment = string.Empty;
                // historyTable controls only the last boolean argument, in reverse: true passes
                // false and false passes true. The boolean before it is true in both calls.
                if (historyTable == true)
                {
                    qlm.ReleaseLicense(string.Empty, activationKey, computerID, string.Empty, true, false, out htmlFragment);
                }
                else
                {
                    qlm.ReleaseLicense(string.Empty, activationKey, computerID, string.Empty, true, true, out htmlFragment);
                }
                QlmServerUtils.QlmApp.ParseResults(htmlFragment, string.Empty, false, out output, out html, ref hasErrors);
            }
            catch (System.Exception Ex)
            {
                hasErrors = true;
                output = StringTable.GetString2(707962) + QlmDataConnection.GetAllExceptionMessages(Ex);
            }
        }

        /// <summary>
        /// Opens the email dialog for the given rows and columns. A null or empty row list shows an
        /// error box and returns before anything is built.
        /// </summary>
        internal void EmailSelectedRows(List<DataRow> drl, List<DataColumn> dcl)
        {
            QlmUtils.MailProcessor mailProc;
            EmailForm customRawEmailForm;
            string templatesFolder;

            try
            {
                if ((drl == null) || (drl.Count == 0))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, Messages.NoRowsSelected, PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                templatesFolder = webUtils.CurrentWebServiceProfile.EmailTemplatesFolder;
                TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(707851), 290, StringTable.GetString2(707278));
                // The MailProcessor is bound to the current profile and reports progress through
                // the shared ActionEmail callback before the dialog receives it.
                mailProc = new MailProcessor();

                mailProc.webServiceProfile = webUtils.CurrentWebServiceProfile;

                mailProc.callback = new QlmUtils.MailProcessorDelegate(QlmUIUtils.ActionEmail.MailProcessorCallback);

                // The static default paths on EmailForm are set before the dialog is constructed,
                // so the new instance can see them.
                EmailForm.DefaultTemplatesPath = Properties.Settings.Default.EmailTemplatesPath;
                EmailForm.DefaultFolderPath = Properties.Settings.Default.EmailFolderPath;
                customRawEmailForm = new EmailForm(drl, dcl, templatesFolder, TelroNex.smtpSender, TelroNex.soGraphMail, TelroNex.soGmail, mailProc,
                    Properties.Settings.Default.mailBccUserGroupOwner, Properties.Settings.Default.mailSendOnePerCustomer,
                    Properties.Settings.Default.emailDateFormat,
                    (PelreBex.EmailAccountProvider)Properties.Settings.Default.EmailAccountProvider,
                    Properties.Settings.Default.QlmWebSite);
                customRawEmailForm.MailControl.FolderPath = Properties.Settings.Default.EmailFolderPath;
                customRawEmailForm.MailControl.EmailSubject = Properties.Settings.Default.EmailSubject;
                customRawEmailForm.EmailHelper.TemplateDocument = Properties.Settings.Default.EmailTemplate;

                // The connection strings are copied only when a profile is set. The transaction
                // and query connections both get the same profile string.
                if (webUtils.CurrentWebServiceProfile != null)
                {
                    customRawEmailForm.MailControl.QlmConnTrx = webUtils.CurrentWebServiceProfile.DBConnectionString;
                    customRawEmailForm.MailControl.QlmConnQuery = webUtils.CurrentWebServiceProfile.DBConnectionString;
                }
                customRawEmailForm.EmailHelper.UserGroupMgr = webUtils.DataConnection.affiliatesMgr;
                customRawEmailForm.EmailHelper.DsCustomerEmails = webUtils.DataConnection.GetCustomerEmails();

                // Saved placement is applied before the modal dialog is shown. After the dialog
                // closes, its location, size, restore bounds and window state (stored as an int)
                // are written back and saved, so the next dialog reopens where this one closed.
                RestoreEmailFormPlacement(customRawEmailForm);
                customRawEmailForm.ShowDialog(this);
                Properties.Settings.Default.EmailFormLocation = customRawEmailForm.Location;
                Properties.Settings.Default.EmailFormSize = customRawEmailForm.Size;
                Properties.Settings.Default.EmailFormBounds = customRawEmailForm.RestoreBounds;
                Properties.Settings.Default.EmailFormWindowState = (int)customRawEmailForm.WindowState;
                Properties.Settings.Default.Save();
            }
            catch (Exception Ex)
            {
                // Any failure while building or showing the dialog ends here: it shows the
                // templates error message and logs the exception.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, Messages.CouldNotLoadEmailTemplates, PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                TelroNex.m_evtLog.WriteException(Ex, StringTable.GetString2(707260), 145, StringTable.GetString2(707278));
            }

        }

        /// <summary>
        /// Subscribes to a static product-update event and to two grid-level events. C# events keep
        /// every added handler, so each extra call to this method makes those handlers run one more
        /// time per event.
        /// </summary>
        private void SubscribeEvents(object sender, EventArgs e)
        {
            QlmServerUtils.QlmProductMgr.OnProductsUpdated += new QlmServerUtils.QlmProductMgr.ProductsUpdatedEventHandler(OnProductsUpdated);

            // Attach event handlers
            gridControl.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(AttachGridHandlers);
            toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ShowKeyTooltip);

        }

        /// <summary>
        /// Only queriesFilename is read; the products file, vendor and initiator arguments are
        /// ignored.
        /// </summary>
        void OnProductsUpdated(string productsFilename, string queriesFilename, string vendorID, string initiator)
        {
            bool queriesLoaded;
            // Only an update that carries a queries file reloads the queries and refills
            // the query menu.
            if (!string.IsNullOrEmpty(queriesFilename))
            {
                queriesLoaded = webUtils.DataConnection.queriesMgr.LoadQueries(queriesFilename);
                // PopulateQueries(false) runs whether or not LoadQueries reports success.
                PopulateQueries(false);
            }
        }
        /// <summary>
        /// Opens a calendar only when a search field is selected and its type matches one specific
        /// entry. The chosen date is copied into the key box only when the dialog returns OK.
        /// </summary>
        private void ShowDatePicker(object sender, EventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point();
            if (OrganizationComboBox.SelectedIndex != -1)
            {
                if (((ComboItem)OrganizationComboBox.SelectedItem).ItemType.ToString() == StringTable.GetString2(707540))
                {
                    CalendarFrm smallDateControl = new CalendarFrm();

                    // The position is built from the form's Left and Top plus the search button's
                    // offsets, aiming just past the button's right and bottom edges. It is then
                    // passed through PointToScreen.
                    p = new System.Drawing.Point(this.Left + searchButton.Left + searchButton.Width,
                        this.Top + searchButton.Top + searchButton.Height);
                    p = PointToScreen(p);
                    smallDateControl.Left = p.X;
                    smallDateControl.Top = p.Y;
                    smallDateControl.TopMost = true;

                    if (smallDateControl.ShowDialog(this) == DialogResult.OK)
                    {
                        KeyTextBox.Text = smallDateControl.SelectedDate;
                    }
                }
            }
        }

        private void UpdateKeyMask(object sender, EventArgs e)
        {
            bool caseSensitive = CaseSensitive.Checked;
            // Writes the check box state into the key box as the text "True" or "False".
            KeyTextBox.Text = caseSensitive.ToString();
        }

        /// <summary>
        /// Checks the type of the focused view but takes the row count from activeView. A view that
        /// is neither a GridView nor a LayoutView turns the as-cast into null; the resulting
        /// exception is caught and logged.
        /// </summary>
        public void barBtnSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Base.BaseView baseView = gridControl.FocusedView;
                if (baseView is DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    (baseView as DevExpress.XtraGrid.Views.Grid.GridView).SelectRange(0, activeView.RowCount - 1);
                }
                else
                {
                    (baseView as DevExpress.XtraGrid.Views.Layout.LayoutView).SelectRange(0, activeView.RowCount - 1);
                }
            }
            catch (System.Exception Ex)
            {
                TelroNex.m_evtLog.WriteException(Ex, StringTable.GetString2(707482), 135, StringTable.GetString2(707463));
            }
        }

        public void barBtnUnselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Unlike Select All, this tests activeView directly. Any view type other than the
                // two shown ends in the catch block.
                if (activeView is DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    (activeView as DevExpress.XtraGrid.Views.Grid.GridView).ClearSelection();
                }
                else
                {
                    (activeView as DevExpress.XtraGrid.Views.Layout.LayoutView).ClearSelection();
                }
            }
            catch (System.Exception Ex)
            {
                TelroNex.m_evtLog.WriteException(Ex, StringTable.GetString2(707395), 140, StringTable.GetString2(707350));
            }
        }

        public void barBtnLicensePrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Printing stops with a warning when the main view has no rows.
            if (gridControl.MainView.RowCount == 0)
            {
                XtraMessageBox.Show(this, StringTable.GetString2(707335), StringTable.GetString2(706762), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The print options are read from settings before CreateDocument so that the generated
            // document uses them.
            gridView.OptionsPrint.AutoWidth = Properties.Settings.Default.PrintAutoWidth;
            gridView.OptionsPrint.PrintHorzLines = Properties.Settings.Default.PrintHorzLines;

            printLink.CreateDocument();
            printLink.Landscape = true;
            printLink.ShowPreview();
        }

        /// <summary>
        /// Edits user groups in a modal dialog and uploads them to the server. Any result other
        /// than OK returns without uploading.
        /// </summary>
        public void barBtnUserGroups_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //open User Groups Mgmt Form
            try
            {
                DataSet ds = webUtils.DataConnection.GetCustomerEmails();
                EditAffiliatesFrm userGroupsFrm = new EditAffiliatesFrm(webUtils.DataConnection.affiliatesMgr, webUtils.DataConnection.queriesMgr,
                    webUtils.CurrentWebServiceProfile.EmailTemplatesFolder, ds);
                if (userGroupsFrm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string output;
                string fileName;
                DateTime dt;
                long elapsedTickCount;

                dt = DateTime.Now;
                elapsedTickCount = dt.Ticks;
                // The file name is the current tick count followed by two table strings. Ticks are
                // counted in 100-nanosecond units, so separate calls get distinct names; a count
                // of 638400000000000000 gives "638400000000000000" plus the two suffixes.
                fileName = elapsedTickCount.ToString() + StringTable.GetString2(706591) + StringTable.GetString2(707058);

                string affiliatesFile = Path.Combine(TelroNex.UserDir, fileName);
                // The affiliates manager can only write XML to a file, so the file is saved and
                // then loaded back to get the document text for upload.
                webUtils.DataConnection.affiliatesMgr.SaveToXml(affiliatesFile);
                XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(affiliatesFile);
                string affiliatesXml;
                affiliatesXml = doc.OuterXml;
                output = string.Empty;
                // The upload is stamped with the current UTC time. When it fails, the message the
                // server returned in output is shown.
                if (!webUtils.DataConnection.GetLicenseObject().UploadAffiliates(string.Empty,
                    affiliatesXml, DateTime.UtcNow, out output))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, output, PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                // The temporary file is deleted after the upload attempt, whether the upload
                // succeeded or not.
                File.Delete(affiliatesFile);
            }
            catch (System.Exception Ex)
            {
                TelroNex.m_evtLog.WriteException(Ex, StringTable.GetString2(707063), 25, StringTable.GetString2(706915));
            }
        }
    }
}
