/*
 * Builds server queries from the checked search fields, loads the matching data into three result
 * grids, and handles progress, cancel, dock layout and form sizing for the global search form.
 * BuildSearchExpressions, BuildResultsExpressions and SearchLicenses each read the checked fields,
 * split their text into terms and join the per-field filters with AppendFilter. They store the
 * results in primaryResults, licenseResults and detailData, and the filters in keywordFilter,
 * licenseFilter and companyFilter. OnRunWorkerCompleted then calls the Update methods, which bind
 * those DataSets to mainGrid, filterGrid and detailGrid, so each grid shows only what its build
 * method last stored.
 */
namespace QlmWeb
{
    using System;
    using System.ComponentModel;
    using System.Data;

    using DevExpress.Utils;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    using QlmLicenseLib;
    using QlmUIUtils;

    public partial class GlobalSearchFrm : XtraForm
    {
        /// <summary>
        /// Any exception thrown while formatting the text or setting the label or bar is swallowed,
        /// so a failed update leaves the previous status text and bar position on screen.
        /// </summary>
        private void OnProgressChanged_BackgroundWorker(object? sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Builds the status text from the progress event and then pushes a value from the
                // same event to progressBar.
                string msg = string.Format(StringTable.GetString2(651038), Convert.ToString(e.UserState));
                statusLabel.Text = msg;
                progressBar.Position = e.ProgressPercentage;
            }
            catch
            {
            }
        }

        /// <summary>
        /// CancelAsync only sets a pending-cancel flag that the work code has to check. If the run
        /// then ends as Cancelled, OnRunWorkerCompleted skips every grid update but still
        /// re-enables the fields.
        /// </summary>
        private void OnCancelButton_Click(object? sender, EventArgs e) => backgroundWorker.CancelAsync();

        private void OnGlobalSearchFrm_Shown(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each check box gates one text field. Its text becomes a filter on that field's own
        /// column, using the match type chosen in that field's combo, and is appended to
        /// dataBatching.Filter. Unchecked or empty fields add nothing.
        /// </summary>
        private void BuildSearchExpressions()
        {
            DataBatching dataBatching = new DataBatching(this, dataConnection.CurrentWebServiceProfile, dataConnection.queriesMgr, StringTable.GetString2(650463), StringTable.GetString2(650431), StringTable.GetString2(650400));
            // Commas and semicolons both separate terms, and RemoveEmptyEntries drops empty
            // pieces, so "a;b,,c" yields the three terms "a", "b" and "c".
            char[] chArray = { ',', ';' };

            if (emailCheck.Checked)
            {
                // Terms are not trimmed, so "a, b" splits into "a" and " b" with the leading space
                // kept in the second term.
                if (!string.IsNullOrEmpty(activationKeyEdit.Text))
                {
                    var licenseKeyCodeList = activationKeyEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(licenseKeyCodeList, StringTable.GetString2(650403), GetMatchType(keywordMatchCombo)));
                }
            }

            if (noteCheck.Checked)
            {
                if (!string.IsNullOrEmpty(noteEdit.Text))
                {
                    var licenseNoteList = noteEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(licenseNoteList, StringTable.GetString2(650385), GetMatchType(noteMatchCombo)));
                }
            }

            if (urlCheck.Checked)
            {
                if (!string.IsNullOrEmpty(commentEdit.Text))
                {
                    var notesList = commentEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(notesList, StringTable.GetString2(650356), GetMatchType(commentMatchCombo)));
                }
            }

            if (enableProductFilter.Checked)
            {
                if (!string.IsNullOrEmpty(customerLookup.Text))
                {
                    var licUserList = customerLookup.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(licUserList, StringTable.GetString2(650337), GetMatchType(emailMatchCombo)));
                }
            }

            if (enableCodeFilter.Checked)
            {
                if (!string.IsNullOrEmpty(fullNameEdit.Text))
                {
                    var contactNameList = fullNameEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(contactNameList, StringTable.GetString2(650343), GetMatchType(nameMatchCombo)));
                }
            }

            if (enableNameFilter.Checked)
            {
                if (!string.IsNullOrEmpty(companyEdit.Text))
                {
                    var nameList = companyEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(nameList, StringTable.GetString2(650320), GetMatchType(companyMatchCombo)));
                }
            }

            if (companyCheck.Checked)
            {
                if (!string.IsNullOrEmpty(companyEdit2.Text))
                {
                    var additionalFieldList = companyEdit2.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching.Filter = AppendFilter(dataBatching.Filter, BuildSearchFilter(additionalFieldList, StringTable.GetString2(650312), GetMatchType(tagMatchCombo)));
                }
            }

            // The combined filter is kept in keywordFilter, and primaryResults is replaced by the
            // server result, which UpdateSearchResultsGridControl binds later.
            keywordFilter = dataBatching.Filter;
            primaryResults = dataBatching.GetDataFromServer();
        }


        /// <summary>
        /// With no DataSet or no tables, the grid is cleared instead, so results from an earlier
        /// search are not left on screen.
        /// </summary>
        private void UpdateSearchResultsGridControl()
        {
            if ((primaryResults != null) && (primaryResults.Tables.Count > 0))
            {
                // The extra column is added only when table 0 already has the column this check
                // looks up.
                if ((primaryResults.Tables[0].Columns)[StringTable.GetString2(650577)] != null)
                {
                    var columnTypeSource = string.Empty;
                    // columnTypeSource.GetType() is typeof(string), so the new column holds
                    // strings and starts as an empty string in every row until
                    // PopulateEnabledFeatures fills it.
                    DataColumn addedColumn = new DataColumn(StringTable.GetString2(650552), columnTypeSource.GetType());
                    addedColumn.DefaultValue = string.Empty;
                    (primaryResults.Tables[0].Columns).Add(addedColumn);
                    var columnValue = string.Empty;
                    // The column is filled in place in table 0 before binding, so the grid creates
                    // a grid column for it along with the others.
                    QlmServerUtils.QlmDbUtils.PopulateEnabledFeatures(null, primaryResults.Tables[0], StringTable.GetString2(650552), ref columnValue);
                }

                // DataMember names the table inside the DataSet that the grid binds to; DataSource
                // alone would not choose a table.
                mainGrid.DataMember = StringTable.GetString2(650530);
                mainGrid.DataSource = primaryResults;
                mainGrid.RefreshDataSource();
                // InitGridView runs after binding because the view has grid columns only once data
                // is bound; with no columns it returns without adding a footer.
                InitGridView(mainGridView);

                foreach (GridColumn column in mainGridView.Columns)
                {
                    // Only columns matched against columnValueType get the DateTime format and format string.
                    // All other columns keep their default display.
                    if (column.ColumnType == columnValueType)
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = StringTable.GetString2(650520);
                    }
                }

                // BestFitColumns measures only the first 100 rows, which bounds the cost on large
                // results; a wider value further down can still be clipped.
                mainGridView.BestFitMaxRowCount = 100;
                mainGridView.BestFitColumns();
                return;
            }

            mainGrid.DataSource = null;
        }

        /// <summary>
        /// Clearing the summaries before adding the count keeps a single footer count even though
        /// this runs after every search, and the footer is switched on so the count is visible.
        /// </summary>
        private void InitGridView(GridView gridView)
        {
            var columnIndex = GetFirstColumnIndex(gridView);
            if (columnIndex == -1)
            {
                return;
            }

            (gridView.Columns[columnIndex].Summary).Clear();
            (gridView.Columns[columnIndex].Summary).Add(DevExpress.Data.SummaryItemType.Count, "", StringTable.GetString2(648839));
            gridView.OptionsView.ShowFooter = true;
        }


        /// <summary>
        /// Follows the same pattern as BuildSearchExpressions but reads only the first three fields
        /// and uses its own table and column strings. Its filter goes to licenseFilter and its
        /// result to licenseResults.
        /// </summary>
        private void BuildResultsExpressions()
        {
            DataBatching dataBatching1 = new DataBatching(this, dataConnection.CurrentWebServiceProfile, dataConnection.queriesMgr, StringTable.GetString2(648807), StringTable.GetString2(648775), StringTable.GetString2(648758));
            char[] chArray = { ',', ';' };

            if (emailCheck.Checked)
            {
                if (!string.IsNullOrEmpty(activationKeyEdit.Text))
                {
                    string[] array = activationKeyEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching1.Filter = AppendFilter(dataBatching1.Filter, BuildSearchFilter(array, StringTable.GetString2(648726), GetMatchType(keywordMatchCombo)));
                }
            }

            if (noteCheck.Checked)
            {
                if (!string.IsNullOrEmpty(noteEdit.Text))
                {
                    string[] array = noteEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching1.Filter = AppendFilter(dataBatching1.Filter, BuildSearchFilter(array, StringTable.GetString2(647987), GetMatchType(noteMatchCombo)));
                }
            }

            if (urlCheck.Checked)
            {
                if (!string.IsNullOrEmpty(commentEdit.Text))
                {
                    string[] array = commentEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    dataBatching1.Filter = AppendFilter(dataBatching1.Filter, BuildSearchFilter(array, StringTable.GetString2(647266), GetMatchType(commentMatchCombo)));
                }
            }

            // licenseResults is replaced on every call, so filterGrid always reflects the latest
            // run of this method.
            licenseFilter = dataBatching1.Filter;
            licenseResults = dataBatching1.GetDataFromServer();
        }

        /// <summary>
        /// The whole update sits in a catch-all, so an error partway through leaves filterGrid
        /// bound but possibly without the date formats, footer count or fitted widths.
        /// </summary>
        private void UpdateResultsGridControl()
        {
            try
            {
                if ((licenseResults == null) || (licenseResults.Tables.Count == 0))
                {
                    filterGrid.DataSource = null;
                    return;
                }

                filterGrid.DataMember = StringTable.GetString2(647188);
                filterGrid.DataSource = licenseResults;
                filterGrid.RefreshDataSource();

                // Here the date format is applied before InitGridView, the reverse of the main
                // grid's order; both orders work because the columns already exist after binding.
                foreach (GridColumn column in filterGridView.Columns)
                {
                    if (column.ColumnType == columnValueType)
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = StringTable.GetString2(647445);
                    }
                }

                InitGridView(filterGridView);
                filterGridView.BestFitMaxRowCount = 100;
                filterGridView.BestFitColumns();
            }
            catch
            {
            }
        }

        /// <summary>
        /// companyFilter is reset at the start so terms from an earlier search never pile up. Six
        /// fields feed it, and companyCheck with companyEdit2 is not read here.
        /// </summary>
        private void SearchLicenses()
        {
            companyFilter = string.Empty;
            char[] chArray = { ',', ';' };

            if (emailCheck.Checked)
            {
                if (!string.IsNullOrEmpty(activationKeyEdit.Text))
                {
                    string[] array = activationKeyEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    // Every field here uses the same column string and always Like matching, not
                    // the match type chosen for the field.
                    companyFilter = AppendFilter(companyFilter, BuildSearchFilter(array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (noteCheck.Checked)
            {
                if (!string.IsNullOrEmpty(noteEdit.Text))
                {
                    string[] array = noteEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    companyFilter = AppendFilter(companyFilter, BuildSearchFilter(array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (urlCheck.Checked)
            {
                if (!string.IsNullOrEmpty(commentEdit.Text))
                {
                    string[] array = commentEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    companyFilter = AppendFilter(companyFilter, BuildSearchFilter(array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (enableProductFilter.Checked)
            {
                if (!string.IsNullOrEmpty(customerLookup.Text))
                {
                    string[] array = customerLookup.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    companyFilter = AppendFilter(companyFilter, BuildSearchFilter(array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (enableCodeFilter.Checked)
            {
                if (!string.IsNullOrEmpty(fullNameEdit.Text))
                {
                    string[] array = fullNameEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    companyFilter = AppendFilter(companyFilter, BuildSearchFilter(array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (enableNameFilter.Checked)
            {
                if (!string.IsNullOrEmpty(companyEdit.Text))
                {
                    string[] array = companyEdit.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    companyFilter = AppendFilter(companyFilter, BuildSearchFilter(array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            string dataSetXml = string.Empty;
            string response = null;
            // GetDataSetEx fills dataSetXml through ref and hands back the server reply through
            // response, which ParseResults then checks.
            QlmLicense license = dataConnection.GetLicenseObject();
            license.GetDataSetEx(string.Empty, StringTable.GetString2(654876), companyFilter, ref dataSetXml, out response);
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            // detailData is replaced only when the response is accepted. Otherwise it keeps the previous
            // search's data, and UpdateLicensesGridControl shows that older data again.
            if (license.ParseResults(response, ref licenseInfo, ref message))
            {
                // The returned XML is turned into a DataSet, and UpdateLicensesGridControl binds
                // it to detailGrid.
                detailData = QlmXmlUtils.LoadDataSetFromXml(dataSetXml);
            }
        }

        private void UpdateLicensesGridControl()
        {
            // Unlike the other grids, the date format and format rule are applied to fixed named
            // columns, not by matching each column against columnValueType.
            if ((detailData != null) && (detailData.Tables.Count > 0))
            {
                // The table is picked by DataMember before the DataSource is set, as in the other
                // grids.
                detailGrid.DataMember = StringTable.GetString2(597884);
                detailGrid.DataSource = detailData;
                (detailGridViewMain.Columns[StringTable.GetString2(595762)].DisplayFormat).FormatType = FormatType.DateTime;
                (detailGridViewMain.Columns[StringTable.GetString2(595762)].DisplayFormat).FormatString = StringTable.GetString2(595756);
                // Cells in this column open popupContainerRepositoryItem as their editor instead
                // of a plain text editor.
                detailGridViewMain.Columns[StringTable.GetString2(595743)].ColumnEdit = popupContainerRepositoryItem;
                // The refresh runs after the formats and editor are set, and InitGridView then
                // adds the count footer. Column widths are not best-fitted in this grid.
                detailGrid.RefreshDataSource();
                InitGridView(detailGridViewMain);
                return;
            }

            detailGrid.DataSource = null;
        }

        /// <summary>
        /// Returns 0 whenever the view has at least one column, since IndexOf of Columns[0] is 0,
        /// and returns -1 for a view with no columns, which InitGridView treats as nothing to do.
        /// </summary>
        private int GetFirstColumnIndex(GridView gridView)
        {
            GridColumn gridColumn = gridView.Columns.Count > 0 ? gridView.Columns[0] : null;

            if (gridColumn != null)
            {
                return gridView.Columns.IndexOf(gridColumn);
            }

            return -1;
        }

        private void OnSaveLayout_OpenLink(object? sender, OpenLinkEventArgs e)
        {
            // The dock layout is written as XML to a file in the user directory, and the form
            // geometry is stored as a string in the globalSearchFormGeometry setting, which
            // OnGlobalSearchFrm_Load reads back.
            string layoutPath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(595130));
            dockManager.SaveLayoutToXml(layoutPath);
            Properties.Settings.Default.globalSearchFormGeometry = IsUIUtils.IsForm.GeometryToString(this);
        }

        private void OnResetLayout_OpenLink(object? sender, OpenLinkEventArgs e)
        {
            // Errors while deleting the layout file are swallowed, so the panel sizes are still
            // reset even if the file stays on disk.
            string layoutPath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(601392));
            if (File.Exists(layoutPath))
            {
                try
                {
                    File.Delete(layoutPath);
                }
                catch
                {
                }
            }

            // Each root dock panel is set back to its OriginalSize, undoing any resizing done in
            // this session.
            foreach (DockPanel panel in dockManager.RootPanels)
            {
                panel.Size = panel.OriginalSize;
            }
        }

        private void OnGlobalSearchFrm_Load(object? sender, EventArgs e)
        {
            // Geometry is restored before AdjustDockPanelWidth so the width check runs against the
            // restored form size.
            IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.globalSearchFormGeometry, this, true);
            AdjustDockPanelWidth();
        }

        private void AdjustDockPanelWidth()
        {
            // Only hintLabel's background is changed here; it is set to transparent.
            hintLabel.Appearance.BackColor = System.Drawing.Color.Transparent;

            // The cap ends the loop once step passes 10, that is after 11 widenings, so the panel
            // grows by at most 110 pixels.
            int maxSteps = 10;
            int step = 0;
            // Widens leftDockPanel by 10 each pass until the form's check succeeds. If it already succeeds,
            // the width is unchanged.
            while (layoutControl.HorizontalScroll.Visible)
            {
                DockPanel panel = leftDockPanel;
                panel.Width = panel.Width + 10;
                step++;
                if (step > maxSteps)
                {
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, not when called with disposing false.
            // The base disposal below runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows what the background search found and gives the search fields back to the user.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The grids are rebuilt only when the run finished normally. BindResultGrid is called
            // before the three Update methods.
            if (!e.Cancelled && e.Error == null)
            {
                BindResultGrid();
                UpdateSearchResultsGridControl();
                UpdateResultsGridControl();
                UpdateLicensesGridControl();
            }
            // The fields are re-enabled whether the run finished, was cancelled or failed, so the
            // user can always start another search.
            SetFieldsEnabled(true);
        }

        /// <summary>
        /// Enables each search field according to its check box.
        /// </summary>
        private void InitializeSearchFields()
        {
            // The handlers are called directly with the form as sender and EventArgs.Empty, so any
            // handler that reads sender receives the form rather than its check box.
            OnFullNameCheckedChanged(this, EventArgs.Empty);
            OnCompanyCheckedChanged(this, EventArgs.Empty);
            OnIpAddressCheckedChanged(this, EventArgs.Empty);
            OnActivationKeyCheckedChanged(this, EventArgs.Empty);
            OnInstallIdCheckedChanged(this, EventArgs.Empty);
            OnComputerIdCheckedChanged(this, EventArgs.Empty);
            OnComputerNameCheckedChanged(this, EventArgs.Empty);
        }
    }
}
