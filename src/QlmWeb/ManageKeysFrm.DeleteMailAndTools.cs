/*
 * Handles the form's ribbon buttons and navigation links. License rows can be deleted,
 * activation-attempt and illegal-computer windows opened, a global search started, selected rows
 * mailed, email templates edited and synced, and license queries run. Most handlers start by
 * asking GetSelectedRows for the top-level row handles and detail-row references selected in
 * activeView. Handlers that change or load data reload the grid by calling QueryLicenseKeys and
 * then ProcessSearchResults. The handlers share the webUtils connection, the ActivateOnline flag
 * and the currentQuery field, and they reuse the two cached child windows.
 */
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;
using IsOutlook;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace QlmWeb
{
    public partial class ManageKeysFrm : FluentDesignForm
    {
        // Methods
        public void barBtnLicenseDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deletes the selected top-level licenses, then the activation history of the selected
            // detail rows. Each outcome message goes into one ResultsFrm, which is shown before
            // the grid is reloaded.
            List<int> handles = null;
            List<GridCellRef> detailRows = null;
            string prod = null, key = null;
            int licenseID = 0;
            bool success = false;
            string historyMsg = null;
            bool historyOk = false;
            string queryText = null, message = null;

            bool ok = false;
            // The results form is created up front, but it is only shown when at least one delete
            // call was actually made.
            var frm = new ResultsFrm();

            // With no selection the handler warns and returns before any confirmation prompt.
            if (!GetSelectedRows(activeView, false, out handles, out detailRows))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, QlmStrings.NoRowSelected, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The confirmation count prefers detail rows, even though both lists are processed
            // below. For example, with 2 parent rows and 3 detail rows selected, the prompt says 3
            // but five deletions are attempted.
            int count = (detailRows.Count != 0) ? detailRows.Count : handles.Count;
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Format(QlmStrings.ConfirmDeleteSelectedLines, count), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // Each top-level handle is handled on its own, so an exception on one row is logged
            // and the loop moves on to the next.
            for (int idx = 0; idx < handles.Count; idx++)
            {
                try
                {
                    int handle = handles[idx];
                    prod = GetRowCellText(activeView, handle, StringTable.GetString2(641388));
                    key = GetRowCellText(activeView, handle, StringTable.GetString2(641320));
                    licenseID = GetRowCellInt(activeView, handle, StringTable.GetString2(641315), -1);
                    // The flag cell text goes through byte to bool, so "1" gives true and "0"
                    // gives false; other text throws and is logged by the catch below. A flagged
                    // row whose product equals the configured ProductName is refused with a
                    // warning and does not set ok.
                    if (Convert.ToBoolean(Convert.ToByte(GetRowCellText(activeView, handle, StringTable.GetString2(641470))))
                        && string.Equals(prod, Properties.Settings.Default.ProductName))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, QlmStrings.CannotDeleteKey, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }
                    string msg = string.Empty;
                    // msg and success come back by reference and decide whether the entry is
                    // listed as Information or Error.
                    DataHandlerForDelete(prod, key, licenseID, ActivateOnline, ref msg, ref success);
                    frm.ResultDataMgr.AddItem(msg, success ? ResultData.EItemType.Information : ResultData.EItemType.Error);
                    // ok records that at least one delete was attempted, which later picks the
                    // results dialog over the no-selection warning.
                    ok = true;
                }
                catch (Exception ex)
                {
                    TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(641293), 80, StringTable.GetString2(640680));
                }
            }

            // Detail rows are only processed for a GridView. Start is the parent row handle and
            // End is the row index inside that parent's first detail view.
            if (detailRows != null && activeView is GridView grid)
            {
                foreach (GridCellRef l in detailRows)
                {
                    LicenseInfo item = (LicenseInfo)((GridView)grid.GetDetailView(l.Start, 0)).GetRow(l.End);
                    // A detail row with neither a computer key nor a computer ID has no activation
                    // to remove, so it is skipped without a result entry.
                    if (string.IsNullOrEmpty(item.ComputerKey) && string.IsNullOrEmpty(item.ComputerID))
                    {
                        continue;
                    }
                    historyMsg = string.Empty;
                    DataManagerHistoryLicenseDelete(item.ActivationKey, item.ComputerKey, item.ComputerID, ref historyMsg, ref historyOk);
                    frm.ResultDataMgr.AddItem(historyMsg, historyOk ? ResultData.EItemType.Information : ResultData.EItemType.Error);
                    ok = true;
                }
            }

            // The reload reuses the current ActivateOnline and ActivateOffline values, so the grid
            // shows the same kind of query without the deleted rows. If every row was refused,
            // skipped or threw, the no-selection warning is shown instead.
            if (ok)
            {
                frm.ShowDialog(this);
                QueryLicenseKeys(ActivateOnline, ActivateOffline, ref queryText, ref message);
                ProcessSearchResults(queryText, message, ActivateOnline, false);
                return;
            }
            DevExpress.XtraEditors.XtraMessageBox.Show(this, QlmStrings.NoRowSelected, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Keeps a single ActivationAttemptsFrm. A new one is built only when none exists or the
        /// old one was disposed; otherwise it is re-initialized and reloaded. A hidden window is
        /// shown, and a visible one is brought to the front.
        /// </summary>
        public void barBtnLicenseActivationAttempts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (activationAttemptsForm == null || activationAttemptsForm.IsDisposed)
            {
                activationAttemptsForm = new ActivationAttemptsFrm(webUtils, string.Empty);
            }
            else
            {
                activationAttemptsForm.Initialize(webUtils, string.Empty);
                activationAttemptsForm.LoadData();
            }
            if (!activationAttemptsForm.Visible)
            {
                activationAttemptsForm.Show();
                return;
            }
            activationAttemptsForm.BringToFront();
        }

        /// <summary>
        /// Uses the same reuse pattern as the activation-attempts window. The license object is
        /// fetched on every click and passed both when creating the window and when re-initializing
        /// it.
        /// </summary>
        public void barBtnIllegalComputers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            QlmLicense license = webUtils.DataConnection.GetLicenseObject();
            if (illegalComputersForm == null || illegalComputersForm.IsDisposed)
            {
                illegalComputersForm = new IllegalComputersFrm2(license, string.Empty, webUtils.CurrentWebServiceProfile, webUtils.DataConnection.queriesMgr);
            }
            else
            {
                illegalComputersForm.Initialize(license, string.Empty);
                illegalComputersForm.LoadData();
            }
            if (!illegalComputersForm.Visible)
            {
                illegalComputersForm.Show();
                return;
            }
            illegalComputersForm.BringToFront();
        }

        public void barBtnGlobalSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<int> handles = null;
            List<GridCellRef> detailRows = null;

            // The data connection's owner window is set before the search form is built from that
            // connection.
            webUtils.DataConnection.SetOwnerWindow(this);
            GlobalSearchFrm doGlobalSearch = new GlobalSearchFrm(webUtils.DataConnection);
            LicenseInfo info = new LicenseInfo();
            // When rows are selected, the first top-level row's license details pre-fill the modal
            // search form; otherwise it opens with an empty LicenseInfo.
            if (GetSelectedRows(activeView, false, out handles, out detailRows))
            {
                QlmLicense license = webUtils.DataConnection.GetLicenseObject();
                info = InitLicenseInfo(license, activeView, handles[0]);
                doGlobalSearch.LoadLicenseInfo(info);
            }
            doGlobalSearch.ShowDialog(this);
        }

        /// <summary>
        /// Collects the selected rows as DataRow objects, with a DataColumn for each view column,
        /// and hands both to EmailSelectedRows.
        /// </summary>
        public void barBtnMailSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<int> handles = null;
            List<GridCellRef> detailRows = null;
            List<DataRow> listOfRows;
            List<DataColumn> columns;
            bool useDetailRow;
            BaseView view;
            DataRow row;

            if (!GetSelectedRows(activeView, false, out handles, out detailRows))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, QlmStrings.NoRowSelected, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            listOfRows = new List<DataRow>();
            columns = new List<DataColumn>();
            int handle = 0;
            useDetailRow = false;
            // Rows and columns are read from gridControl.MainView, even though the selection was
            // taken from activeView.
            view = gridControl.MainView;

            // When only a detail row is selected, its parent row handle stands in as the row to
            // mail, and useDetailRow makes the parent row carry that activation's computer fields.
            if (handles.Count == 0 && detailRows.Count > 0)
            {
                handles.Insert(0, detailRows[0].Start);
                useDetailRow = true;
            }

            // A GridView contributes every column. A LayoutView contributes all columns but one,
            // whose field name matches the string compared below.
            if (view is GridView)
            {
                foreach (GridColumn column in ((GridView)view).Columns)
                {
                    DataColumn dataColumn = new DataColumn(column.FieldName, column.ColumnType);
                    columns.Add(dataColumn);
                }
            }
            else
            {
                foreach (LayoutViewColumn column in ((LayoutView)view).Columns)
                {
                    if (!string.Equals(column.FieldName, StringTable.GetString2(640103)))
                    {
                        DataColumn dataColumn3 = new DataColumn(column.FieldName, column.ColumnType);
                        columns.Add(dataColumn3);
                    }
                }
            }

            // In the detail case this loop runs once, over the single inserted parent handle.
            for (int idx = 0; idx < handles.Count; idx++)
            {
                handle = handles[idx];
                if (view is GridView grid3)
                {
                    // The parent's data row is always added. Only in the detail case are its
                    // computer and activation fields overwritten from the selected detail item.
                    row = grid3.GetDataRow(handle);
                    listOfRows.Add(row);
                    if (!useDetailRow)
                    {
                        continue;
                    }
                    // The same detail index, detailRows[0].End, is applied to every handle; in practice
                    // useDetailRow leaves only the one inserted parent handle.
                    LicenseInfo item = (LicenseInfo)((GridView)grid3.GetDetailView(handle, 0)).GetRow(detailRows[0].End);
                    row[StringTable.GetString2(646763)] = item.ComputerID;
                    row[StringTable.GetString2(646278)] = item.ComputerKey;
                    row[StringTable.GetString2(646721)] = item.ComputerName;
                    row[StringTable.GetString2(645824)] = item.ActivationFullName;
                    row[StringTable.GetString2(645805)] = item.ComputerType;
                    row[StringTable.GetString2(646794)] = item.ActivationDate;
                    row[StringTable.GetString2(646253)] = item.LastAccessedDate;
                    row[StringTable.GetString2(646283)] = item.ClientVersion;
                    // This column is set to true when the item has any ReleaseDate other than
                    // DateTime.MinValue, and to false otherwise.
                    row[StringTable.GetString2(645746)] = item.ReleaseDate != DateTime.MinValue;
                }
                else
                {
                    DataRow row3 = ((LayoutView)view).GetDataRow(handle);
                    listOfRows.Add(row3);
                }
            }

            EmailSelectedRows(listOfRows, columns);
        }

        public void barBtnMailTemplates_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The profile's EmailTemplatesFolder is both the download target and the upload source
            // for the templates.
            string dataFileName = webUtils.CurrentWebServiceProfile.EmailTemplatesFolder;
            bool isOK = true;
            try
            {
                webUtils.DataConnection.DownloadEmailTemplates(dataFileName);
            }
            catch (Exception ex)
            {
                string error = string.Format(StringTable.GetString2(645962), ex.Message);
                DevExpress.XtraEditors.XtraMessageBox.Show(this, error, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                isOK = false;
            }
            EmailTemplateForm emailDataForm = new EmailTemplateForm(dataFileName, Properties.Settings.Default.OutlookProfile, Properties.Settings.Default.EmailFormat);
            try
            {
                // The chosen email format is written to settings and saved only when it differs
                // from the stored one. Errors from the dialog are logged as a warning, not shown
                // to the user.
                emailDataForm.ShowDialog();
                if (emailDataForm.EmailFormat != Properties.Settings.Default.EmailFormat)
                {
                    Properties.Settings.Default.EmailFormat = emailDataForm.EmailFormat;
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex2)
            {
                TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(645294), ex2.Message), 370, StringTable.GetString2(645244));
            }
            // Templates are uploaded only when they changed and the earlier download succeeded, so
            // edits made on top of a failed download are never uploaded.
            if (emailDataForm.TemplatesChanged & isOK)
            {
                try
                {
                    webUtils.DataConnection.UploadEmailTemplates(dataFileName);
                }
                catch (Exception ex3)
                {
                    string error2 = string.Format(StringTable.GetString2(645226), ex3.Message);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, error2, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Runs a query built from the given SQL, with the online and offline flags both false. On
        /// failure it clears the grid and shows the message. Any exception is swallowed without
        /// logging.
        /// </summary>
        public void ShowData(string sql)
        {
            string message = null, queryText = null;
            try
            {
                SetQuerySource(StringTable.GetString2(645142), sql, true);
                if (QueryLicenseKeys(false, false, ref queryText, ref message))
                {
                    ProcessSearchResults(queryText, message, false, false);
                }
                else
                {
                    gridControl.DataSource = null;
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
            }
        }

        private bool IsVersionSupported()
        {
            try
            {
                var minServerVersion = new Version(11, 1, 19032, 2);
                return webUtils.ServerVersion >= minServerVersion;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Runs the query stored in the Tag of the clicked navigation link, shows a wait form while
        /// it runs, and reloads the grid with the results.
        /// </summary>
        private void OnNavLinkClicked(object sender, NavBarLinkEventArgs e)
        {
            SplashScreenManager splashScreenManager = null;
            NavBarItem item = null;
            bool offline = false;
            string message = null, queryText = null;
            try
            {
                // Without a working connection the click is logged and ignored, and no wait form
                // is created.
                if (webUtils == null || !webUtils.ConnectionOk)
                {
                    TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(645566)), 405, StringTable.GetString2(645421));
                    return;
                }

                // The point is derived from the form's bounds. For example, with Left 100, Width
                // 800, Top 50 and Height 600, loc is (377, 314) before PointToScreen converts it.
                Point loc = new Point(Left + Width / 2 - 123, Top + Height / 2 - 36);
                Point screenLoc = PointToScreen(loc);
                splashScreenManager = new SplashScreenManager(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Manual, screenLoc);

                try
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(644791)), 410, StringTable.GetString2(645421));
                        splashScreenManager.ShowWaitForm();
                        // A sender or Tag of the wrong type throws InvalidCastException, which the
                        // inner catch logs. A null sender or Tag is only logged as a warning.
                        item = (NavBarItem)sender;
                        if (item == null)
                        {
                            TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(644959)), 430, StringTable.GetString2(645421));
                        }
                        else
                        {
                            currentQuery = (IsQuery)item.Tag;
                            if (currentQuery == null)
                            {
                                TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(645073)), 435, StringTable.GetString2(645421));
                            }
                            else if (string.IsNullOrEmpty(currentQuery.kindOfQry))
                            {
                                TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(645110)), 440, StringTable.GetString2(645421));
                            }
                            else
                            {
                                // pendingQuery is cleared before the new query runs. The query
                                // kind is compared case-insensitively with two strings: one sets
                                // offline, the other sets the ActivateOnline field that the delete
                                // handler later reuses. Any other kind leaves both false.
                                pendingQuery = null;
                                offline = string.Compare(currentQuery.kindOfQry, StringTable.GetString2(644654), true) == 0;
                                ActivateOnline = string.Compare(currentQuery.kindOfQry, StringTable.GetString2(644639), true) == 0;
                                if (QueryLicenseKeys(ActivateOnline, offline, ref queryText, ref message))
                                {
                                    ProcessSearchResults(queryText, message, ActivateOnline, false);
                                    // LastQuery is assigned only after a successful query, and
                                    // this method does not call Save.
                                    Properties.Settings.Default.LastQuery = currentQuery.Name;
                                }
                                else
                                {
                                    gridControl.DataSource = null;
                                    DevExpress.XtraEditors.XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TelroNex.m_evtLog.WriteException(ex, 425, StringTable.GetString2(645421));
                    }
                    finally
                    {
                        // The wait form is closed in the inner finally even when the query throws.
                        // The outer finally then disposes the manager.
                        splashScreenManager.CloseWaitForm();
                    }
                }
                finally
                {
                    if (splashScreenManager != null)
                    {
                        splashScreenManager.Dispose();
                    }
                }
            }
            catch (Exception ex5)
            {
                TelroNex.m_evtLog.WriteException(ex5, 420, StringTable.GetString2(645421));
            }
        }
    }
}
