/*
 * Runs a license search on a BackgroundWorker and shows the results in a grid, and also copies one
 * license's fields into the form's editors. ResetSearchState resets the progress bar, disables the
 * fields and starts the worker. RunSearchWork, given that worker and its DoWork arguments, fills
 * the shared licenseInfos list in fixed stages: license keys, then analytics, then a second key
 * pass, then duplicate removal, then expression building and the search. BindResultGrid later
 * binds licenseInfos to mainGrid. Cancellation is polled between steps: the Retrieve methods
 * return null, while CheckCancellation throws to cut the stage sequence short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using PelreBex;
using QlmLicenseLib;

namespace QlmWeb
{
    public partial class GlobalSearchFrm : XtraForm
    {
        public void ApplyLicense(ILicenseInfo originalLicenseInfo)
        {
        }

        private void OnEmailLookUpChanged(object sender, EventArgs e)
        {
            // The lookup editor follows the check box: checked enables it, unchecked disables it.
            customerLookup.Enabled = enableProductFilter.Checked;
        }

        /// <summary>
        /// A value counts as blank when it is null, empty, or equal to one string table text,
        /// ignoring case. Whitespace-only text is not blank.
        /// </summary>
        private bool IsBlankValue(string val)
        {
            // The true argument makes the comparison case-insensitive, so any casing of the string
            // table text is treated as blank.
            if (string.IsNullOrEmpty(val) || string.Compare(val, StringTable.GetString2(627170), true) == 0)
                return true;
            return false;
        }

        public void LoadLicenseInfo(ILicenseInfo licenseInfo)
        {
            TelroNex.m_evtLog.WriteInformation("LoadLicenseInfo started", 5, "GlobalSearchFrm");
            // With a null license, no editor is touched and the form keeps its previous values;
            // only the two log lines are written.
            if (licenseInfo != null)
            {
                // Email, FullName and Company go through IsBlankValue, so the string table text is
                // also cleared for them. The later fields only test for null or empty and show
                // that text as it is.
                if (!IsBlankValue(licenseInfo.Email))
                {
                    customerLookup.Text = licenseInfo.Email;
                }
                else
                {
                    customerLookup.Text = string.Empty;
                }
                if (!IsBlankValue(licenseInfo.FullName))
                {
                    fullNameEdit.Text = licenseInfo.FullName;
                }
                else
                {
                    fullNameEdit.Text = string.Empty;
                }

                if (!IsBlankValue(licenseInfo.Company))
                {
                    companyEdit.Text = licenseInfo.Company;
                }
                else
                {
                    companyEdit.Text = string.Empty;
                }

                if (!string.IsNullOrEmpty(licenseInfo.IP_Address))
                {
                    addressEdit.Text = licenseInfo.IP_Address;
                }
                else
                {
                    addressEdit.Text = string.Empty;
                }

                if (!string.IsNullOrEmpty(licenseInfo.ActivationKey))
                {
                    activationKeyEdit.Text = licenseInfo.ActivationKey;
                }
                else
                {
                    activationKeyEdit.Text = string.Empty;
                }

                if (!string.IsNullOrEmpty(licenseInfo.ComputerID))
                {
                    companyEdit2.Text = licenseInfo.ComputerID;
                }
                else
                {
                    companyEdit2.Text = string.Empty;
                }

                if (!string.IsNullOrEmpty(licenseInfo.ComputerName))
                {
                    computerNameEdit.Text = licenseInfo.ComputerName;
                }
                else
                {
                    computerNameEdit.Text = string.Empty;
                }


                if (!string.IsNullOrEmpty(licenseInfo.Comment))
                {
                    commentEdit.Text = licenseInfo.Comment;
                }
                else
                {
                    commentEdit.Text = string.Empty;
                }


                if (!string.IsNullOrEmpty(licenseInfo.UserData))
                {
                    noteEdit.Text = licenseInfo.UserData;
                }
                else
                {
                    noteEdit.Text = string.Empty;
                }
            }

            TelroNex.m_evtLog.WriteInformation("LoadLicenseInfo finished", 10, "GlobalSearchFrm");
        }

        private void OnFormShown(object sender, EventArgs e)
        {

        }

        #region Utilities

        private string BuildSearchFilter(string[] items, string fieldName, MatchTypeInfo.MatchType matchType)
        {
            // Joins one filter term per distinct, non-blank item. If every item is blank, or the
            // array is empty, the result is an empty string.
            string text = string.Empty;
            Hashtable seenItems = new Hashtable();
            foreach (string item in items)
            {
                if (!IsBlankValue(item))
                {
                    // Duplicates are detected on the untrimmed item, so "abc" and "abc " both
                    // produce terms even though both are trimmed to the same value below.
                    if (!seenItems.ContainsKey(item))
                    {
                        seenItems[item] = item;

                        // The joining text goes only between terms, never before the first one, so
                        // a single item gives a term with no leading joiner.
                        if (!string.IsNullOrEmpty(text))
                        {
                            text = text + StringTable.GetString2(627175);
                        }

                        // Single quotes are doubled so the value stays inside a quoted literal;
                        // for example O'Neil becomes O''Neil.
                        string value = item.Trim().Replace("'", "''");
                        string val = "";
                        // Items containing a particular string table text use their own format
                        // whatever matchType is. Only the remaining items choose between the Like
                        // format and the other one.
                        if (item.Contains(StringTable.GetString2(627164)))
                        {
                            val = string.Format(StringTable.GetString2(627166), value);

                        } else
                        {
                            if (matchType == MatchTypeInfo.MatchType.Like)
                            {
                                val = string.Format(StringTable.GetString2(626956), value);

                            } else
                            {
                                val = string.Format(StringTable.GetString2(634520), value);
                            }
                        }

                        // Each term is built from the field name and the formatted value. Every
                        // term in one call uses the same fieldName.
                        text = text + string.Format(StringTable.GetString2(634514), fieldName, val);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Joins two filter fragments. An empty newFilter returns filter unchanged; an empty filter
        /// returns newFilter alone. Only when both are present is the joining text placed between
        /// them, so "A" and "B" give A, joiner, B.
        /// </summary>
        private string AppendFilter(string filter, string newFilter)
        {
            string filter0 = filter;

            if (!string.IsNullOrEmpty(newFilter))
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    filter0 = filter0 + StringTable.GetString2(632934);
                }
                filter0 = filter0 + newFilter;
            }

            return filter0;
        }

        private void ResetProgress()
        {
            // Sets the bar to a 0 to 100 range at position 0. progressValue is reset with it
            // because the worker rounds that field to get the percentage it reports.
            progressBar.Properties.Step = 1;
            progressBar.Properties.ShowTitle = true;
            progressBar.Properties.Maximum = 100;
            progressBar.Properties.Minimum = 0;
            progressBar.Position = 0;
            progressBar.EditValue = 0;
            progressValue = 0;
        }

        private void ResetSearchState(object sender, EventArgs e)
        {
            // isSearching is set to false here and to true at the end of RunSearchWork, so it
            // reads true only after a pass has finished.
            isSearching = false;
            gridLayoutItem.Visibility = LayoutVisibility.Always;
            progressLayoutItem.Visibility = LayoutVisibility.Always;
            ResetProgress();
            // Fields are disabled before the worker starts so they cannot change while the search
            // reads them.
            SetFieldsEnabled(false);
            // RunWorkerAsync throws if the worker is already busy, so this handler must not run
            // again while a search is still in progress.
            backgroundWorker.RunWorkerAsync();
        }

        private void RunSearchWork(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                // An early cancellation returns before anything is cleared, so licenseInfos keeps
                // the results of the previous search.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(632880));

                #region License Keys
                // The shared list is emptied before each search, so results never accumulate
                // across runs.
                licenseInfos.Clear();
                progressValue = 5;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(637161));
                List<MiniLicenseInfo> records = GetDataFromLicenseKeys(worker, e);
                if (records != null)
                {
                    licenseInfos.AddRange(records);
                }
                // The count after the first stage lets the related-keys pass run only when the
                // activation log stage added rows.
                int licenseKeyCount = licenseInfos.Count;
                #endregion

                #region Activation Log
                // CheckCancellation throws when cancelled; the catch below absorbs it, so the
                // remaining stages are skipped and the list keeps whatever was already gathered.
                CheckCancellation(worker, e);
                progressValue = 5;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(637039));
                List<MiniLicenseInfo> activationLog = GetDataFromAnalytics(worker, e);
                if (activationLog != null)
                {
                    licenseInfos.AddRange(activationLog);
                }
                CheckCancellation(worker, e);
                #endregion

                #region Related License Keys
                if (licenseInfos.Count > licenseKeyCount)
                {
                    progressValue = 5;
                    worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(642641));
                    // The second key pass receives the activation log records just fetched, and
                    // its results are appended after them.
                    records = GetDataFromLicenseKeysPass2(worker, e, activationLog);
                    if (records != null)
                    {
                        licenseInfos.AddRange(records);
                    }
                }
                CheckCancellation(worker, e);
                #endregion

                progressValue = 5;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(640304));
                // Duplicate removal runs only after all three retrieval stages, so it sees keys
                // from every pass.
                FilterLicenseHistory(worker, e);
                CheckCancellation(worker, e);

                progressValue = 5;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(640364));
                BuildSearchExpressions();
                CheckCancellation(worker, e);

                progressValue = 5;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(640115));
                BuildResultsExpressions();
                CheckCancellation(worker, e);

                progressValue = 5;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(640386));
                SearchLicenses();
                CheckCancellation(worker, e);

                // Each stage reports a percentage of 5; only this last report reaches 100.
                progressValue = 100;
                worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), StringTable.GetString2(640397));
            }
            catch (Exception)
            {
            }
            // This runs whether the stages completed, were cancelled or threw, because the catch
            // above swallows every exception.
            isSearching = true;
        }

        private void BindResultGrid()
        {
            this.mainGrid.DataSource = licenseInfos;

            // PopulateColumns rebuilds the columns from licenseInfos, so the format settings below
            // must come after it or they would be lost.
            mainGridView.PopulateColumns();
            // The columns are looked up by name, and the indexer gives null for a name that is not
            // there, so each of these names must be a column that PopulateColumns creates.
            mainGridView.Columns[StringTable.GetString2(646604)].DisplayFormat.FormatType = FormatType.DateTime;
            // All five date columns share one format string from the string table.
            mainGridView.Columns[StringTable.GetString2(646604)].DisplayFormat.FormatString = StringTable.GetString2(646321);
            mainGridView.Columns[StringTable.GetString2(639491)].DisplayFormat.FormatType = FormatType.DateTime;
            mainGridView.Columns[StringTable.GetString2(639491)].DisplayFormat.FormatString = StringTable.GetString2(646321);
            mainGridView.Columns[StringTable.GetString2(645453)].DisplayFormat.FormatType = FormatType.DateTime;
            mainGridView.Columns[StringTable.GetString2(645453)].DisplayFormat.FormatString = StringTable.GetString2(646321);
            mainGridView.Columns[StringTable.GetString2(646257)].DisplayFormat.FormatType = FormatType.DateTime;
            mainGridView.Columns[StringTable.GetString2(646257)].DisplayFormat.FormatString = StringTable.GetString2(646321);
            mainGridView.Columns[StringTable.GetString2(646323)].DisplayFormat.FormatType = FormatType.DateTime;
            mainGridView.Columns[StringTable.GetString2(646323)].DisplayFormat.FormatString = StringTable.GetString2(646321);
            // Best fit runs after the display formats are set, so the widths are measured with
            // those formats in place.
            mainGridView.BestFitColumns();
            InitGridView(mainGridView);
            // Row handle 0 focuses the first data row once the grid is configured.
            mainGridView.FocusedRowHandle = 0;
        }

        private void FilterLicenseHistory(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The table holds the keys already seen; the first record with a given key stays and
            // each later one with the same key is removed.
            Hashtable seenKeys = new Hashtable();
            try
            {
                List<MiniLicenseInfo> duplicates = new List<MiniLicenseInfo>();
                foreach (MiniLicenseInfo info in licenseInfos)
                {
                    // Activation log and both history sources are never deduplicated, so repeated
                    // keys from those sources all remain.
                    if (info.Source == MiniLicenseInfo.SourceType.ActivationLog)
                        continue;
                    if (info.Source == MiniLicenseInfo.SourceType.LicenseKeysHistory)
                        continue;
                    if (info.Source == MiniLicenseInfo.SourceType.AnalyticsHistory)
                        continue;

                    // The key combines Source and ActivationKey, so the same activation key from
                    // two different sources is not a duplicate.
                    string key = string.Format(StringTable.GetString2(643869), info.Source, info.ActivationKey);
                    if (seenKeys.ContainsKey(key))
                    {
                        duplicates.Add(info);
                    }
                    else
                    {
                        seenKeys.Add(key, info);
                    }
                }

                // Removal waits until the loop ends because changing a List while enumerating it
                // with foreach throws.
                foreach (MiniLicenseInfo duplicate in duplicates)
                {
                    licenseInfos.Remove(duplicate);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fetches one table through GetDataSetEx with the given filter and wraps each parsed
        /// license as a MiniLicenseInfo. Returns null when cancelled and an empty list when parsing
        /// yields nothing.
        /// </summary>
        private List<MiniLicenseInfo> RetrieveLicenseKeysFromServer(BackgroundWorker worker, DoWorkEventArgs e, QlmLicense qlmLicense, string filter, string table)
        {
            List<MiniLicenseInfo> result = new List<MiniLicenseInfo>();
            string dataSet = string.Empty;
            progressValue = 5;
            string error;
            string message = string.Format("Retrieving License Keys records ({0})...", table);
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), message);
            qlmLicense.GetDataSetEx(string.Empty, table, filter, ref dataSet, out error);

            progressValue = 5;
            message = string.Format("Processing License Keys records ({0})...", table);
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), message);
            // Cancellation is checked after the fetch, after parsing and after each record, so a
            // cancelled call returns null instead of a partial list.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            string version;
            List<ILicenseInfo> records = LicenseInfo.LoadLicenseInfoListFromDataset(dataSet, out version);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            MiniLicenseInfo.SourceType sourceType = MiniLicenseInfo.SourceType.LicenseKeys;
            // Only the history query tables its rows as LicenseKeysHistory; any other table gives
            // LicenseKeys. That tag decides whether FilterLicenseHistory deduplicates the rows.
            if (table == "qryLicenseHistoryInfo")
            {
                sourceType = MiniLicenseInfo.SourceType.LicenseKeysHistory;
            }

            if (records != null)
            {
                foreach (ILicenseInfo licenseInfo in records)
                {
                    result.Add(new MiniLicenseInfo(sourceType, licenseInfo));
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Works like the license key retrieval, but every record is tagged ActivationLog whatever
        /// table is read. FilterLicenseHistory therefore never removes these rows.
        /// </summary>
        private List<MiniLicenseInfo> RetrieveActivationLogFromServer(BackgroundWorker worker, DoWorkEventArgs e, QlmLicense qlmLicense, string filter, string table)
        {
            List<MiniLicenseInfo> result = new List<MiniLicenseInfo>();
            progressValue = 5;
            string dataSet = string.Empty;
            string error;
            string message = string.Format("Retrieving Activation Log records ({0})...", table);
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), message);
            qlmLicense.GetDataSetEx(string.Empty, table, filter, ref dataSet, out error);
            // Here cancellation is checked right after the fetch, before the processing message is
            // reported.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            progressValue = 5;
            message = string.Format("Processing Activation Log records ({0})...", table);
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), message);

            string version;
            List<ILicenseInfo> records = LicenseInfo.LoadLicenseInfoListFromDataset(dataSet, out version);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            if (records != null)
            {
                foreach (ILicenseInfo licenseInfo in records)
                {
                    result.Add(new MiniLicenseInfo(MiniLicenseInfo.SourceType.ActivationLog, licenseInfo));
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Marks the DoWork result as cancelled, then throws so the caller leaves its stage
        /// sequence at once instead of checking a return value.
        /// </summary>
        private void CheckCancellation(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                throw new Exception(StringTable.GetString2(643261));
            }
        }

        /// <summary>
        /// Returns the match type of the combo box's selected item, defaulting to Equals.
        /// </summary>
        private MatchTypeInfo.MatchType GetMatchType(ComboBoxEdit cbo)
        {
            try
            {
                // If the selected item is not a MatchTypeInfo, the as cast gives null and the
                // member access throws. The empty catch then falls through to the Equals default
                // below.
                return (cbo.SelectedItem as MatchTypeInfo).MatchTypeValue;
            }
            catch { }
            return MatchTypeInfo.MatchType.Equals;
        }

        #endregion
    }
}
