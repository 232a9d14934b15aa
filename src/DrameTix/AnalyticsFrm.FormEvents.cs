/*
 * Event handlers and loaders for the analytics form. They read trial settings from the admin
 * license client's product table, map combo and radio choices onto period presets and trial lists,
 * and fill grids or refresh the form. Period lookups match the combo text against PeriodPresets by
 * name. For a custom kind, PickDateRange must succeed before anything reloads. Tab switches choose
 * between a first load and a filtered reload, depending on whether the tab's grid already has a
 * data source.
 */
using System;
using System.Collections;
using System.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DrameTix
{
    public partial class AnalyticsFrm : XtraForm
    {
        /// <summary>
        /// Fills editionTitle, endDateText and startDateText from a key/value table that the admin
        /// client returns for the product code. Each row's key column decides which field receives
        /// its value column. Rows with other keys are skipped, and if a key repeats, the last row
        /// wins.
        /// </summary>
        private void LoadTrialData()
        {
            string valuesProduct;
            string productsTable = string.Empty;
            string productCode;
            QlmLicenseLib.ILicenseInfo OutLicense;
            string licenseFullFilename = string.Empty;
            string licenseMessage;
            productCode = StringTable.GetString2(95616);
            QlmLicenseLib.AdminLicenseClient Qlm = CreateAdminClient();
            try
            {
                Qlm.QueryTableDataSet(string.Empty, productCode, out productsTable, out licenseFullFilename);
                OutLicense = new QlmLicenseLib.LicenseInfo();
                licenseMessage = string.Empty;
                // Rows are read only when ParseResults accepts the returned license file;
                // otherwise the three fields keep their earlier values.
                if (Qlm.ParseResults(licenseFullFilename, ref OutLicense, ref licenseMessage))
                {
                    DataSet ProductsDs = QlmLicenseLib.QlmXmlUtils.LoadDataSetFromXml(productsTable);
                    // A data set with no tables makes Tables[0] throw. That exception lands in the
                    // catch below and is logged rather than reaching the caller.
                    if (ProductsDs != null && ProductsDs.Tables[0].Rows.Count > 0)
                    {
                        var productRows = ProductsDs.Tables[0].Rows;
                        if (productRows != null)
                        {
                            // The enumerator is disposed only if it implements IDisposable, as
                            // foreach does over a non-generic collection.
                            IEnumerator enumerator = productRows.GetEnumerator();
                            try {
                            while (enumerator.MoveNext())
                            {
                                var row = (DataRow)enumerator.Current;
                                valuesProduct = Convert.ToString(row[StringTable.GetString2(167565)]);
                                if (valuesProduct == StringTable.GetString2(167461))
                                {
                                    editionTitle = Convert.ToString(row[StringTable.GetString2(167424)]);
                                }
                                else if (valuesProduct == StringTable.GetString2(167914))
                                {
                                    endDateText = Convert.ToString(row[StringTable.GetString2(167424)]);
                                }
                                else if (valuesProduct == StringTable.GetString2(167901))
                                {
                                    startDateText = Convert.ToString(row[StringTable.GetString2(167424)]);
                                }
                            }
                            }
                            finally {
                                System.IDisposable d = enumerator as System.IDisposable;
                                if (d != null) {
                                    d.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the query, the parse or the XML load are logged and swallowed
                // here, so the form still opens with whatever values were already set.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(167872), 90, StringTable.GetString2(167860));
            }
        }
        //
        private void ConvertDateEditValue(object sender, ConvertEditValueEventArgs a)
        {
            try
            {
                // A null or non-DateTime value makes the cast throw; the catch logs it and leaves
                // a.Value unchanged.
                DateTime dateTimeFormat = (DateTime)a.Value;
                // ToLocalTime treats an Unspecified kind as UTC and returns a Local value
                // unchanged, so 12:00 UTC shows as 14:00 on a UTC+2 machine.
                a.Value = dateTimeFormat.ToLocalTime();
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(167116), 120, StringTable.GetString2(167040));
            }
        }
        //
        private void OnFormShown(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void OnPeriodChanged(object sender, EventArgs e)
        {
            UpdateSelectionState();
        }

        /// <summary>
        /// Finds the entry in PeriodPresets whose name matches the combo text. If none matches,
        /// SelectedPeriod keeps its previous value.
        /// </summary>
        private void ApplyPeriodSelection()
        {
            // Exceptions are discarded, so a failed lookup or refresh leaves the form as it was.
            try
            {
                string selectedName = Convert.ToString(periodCombo.SelectedItem);
                var enumerator = PeriodPresets.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var period = enumerator.Current;
                        if (period.name == selectedName)
                        {
                            SelectedPeriod = period;
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                // When the user declines the custom range, the method returns before Refresh.
                // SelectedPeriod already holds the custom entry, but the display keeps the earlier
                // range.
                if (SelectedPeriod.SearchKind == SearchItem.SearchKindType.Custom && !PickDateRange())
                {
                    return;
                }

                this.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does the same lookup as ApplyPeriodSelection but stores the match in SelectedTrialPeriod and
        /// uses a different refresh routine.
        /// </summary>
        private void ApplyTrialPeriodSelection(object sender, EventArgs e)
        {
            try
            {
                // Matches against PeriodPresets, so VersionCombo's item names must equal preset
                // names. Text with no match leaves SelectedTrialPeriod unchanged.
                string selectedName = Convert.ToString(VersionCombo.SelectedItem);
                var enumerator = PeriodPresets.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var period = enumerator.Current;
                        if (period.name == selectedName)
                        {
                            SelectedTrialPeriod = period;
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                if (SelectedTrialPeriod.SearchKind == SearchItem.SearchKindType.Custom && !PickDateRange())
                {
                    return;
                }

                // Reached only after a non-custom match or an accepted custom range.
                LoadActiveTrials();
            }
            catch (Exception)
            {
            }
        }

        private void OnIdleEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All three chart hooks share one drawing routine, so changes to per-point styling belong
        /// in OnCustomDrawSeriesPoint.
        /// </summary>
        private void DrawChartPointOne(object sender, CustomDrawSeriesPointEventArgs a)
        {
            OnCustomDrawSeriesPoint(sender, a);
        }

        private void DrawChartPointTwo(object sender, CustomDrawSeriesPointEventArgs a)
        {
            OnCustomDrawSeriesPoint(sender, a);
        }

        private void DrawChartPointThree(object sender, CustomDrawSeriesPointEventArgs a)
        {
            OnCustomDrawSeriesPoint(sender, a);
        }

        private void OnLicenseModelFilterChanged(object sender, EventArgs e)
        {
            // The chosen license model is written to the settings object before the trial list is
            // reloaded.
            DrameTix.Properties.Settings.Default.analyticsLastLicenseModel = Convert.ToString(actionFilter.EditValue);
            LoadActiveTrials();
        }

        private void OnTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs a)
        {
            // A grid with no data source means its tab has not been loaded yet. The second filter
            // tab then only refreshes, while the actions tab runs LoadActiveTrials instead of
            // re-filtering the details.
            if (analyticsTabs.SelectedTabPage == filterTabTwo)
            {
                if (PageGrid.DataSource == null)
                {
                    this.Refresh();
                    return;
                }
                LoadInstalledSystems();
            }
            else if (analyticsTabs.SelectedTabPage == actionsTab)
            {
                if (DetailGrid.DataSource == null)
                {
                    LoadActiveTrials();
                    return;
                }
                LoadDetailsByPeriod();
            }
            else
            {
                // Any other tab clears the trial search text.
                _trialFilterSearchText = string.Empty;
            }
        }

        private void OnRefreshClick2(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Chooses the detail grid's source from the value of the checked radio item. Three values
        /// map to the converted, unconverted and purchases-without-trial lists on trialAnalytics.
        /// Any other value, or no selection (index -1), shows the first table of dsTrials, so
        /// trialAnalytics must already be loaded.
        /// </summary>
        private void LoadDetailsByPeriod()
        {
            int inst;
            inst = periodRadioGroup.SelectedIndex;
            if (inst != -1)
            {
                string selectedVersionStr = Convert.ToString(periodRadioGroup.Properties.Items[inst].Value);
                if (selectedVersionStr == StringTable.GetString2(167021))
                {
                    detailGrid.DataSource = trialAnalytics.ConvertedTrials;
                    return;
                }

                if (selectedVersionStr == StringTable.GetString2(166988))
                {
                    detailGrid.DataSource = trialAnalytics.UnConvertedTrials;
                    return;
                }

                if (selectedVersionStr == StringTable.GetString2(166965))
                {
                    detailGrid.DataSource = trialAnalytics.PurchasesWithoutTrial;
                    return;
                }
                detailGrid.DataSource = trialAnalytics.dsTrials.Tables[0];
                return;
            }

            detailGrid.DataSource = trialAnalytics.dsTrials.Tables[0];
        }

        private void OnPeriodPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stores the index at the moment the list opens, before the user picks.
            selectedIndex = periodCombo.SelectedIndex;
        }

        private void OnPeriodCloseUp(object sender, CloseUpEventArgs a)
        {
            // A cancelled close-up changes nothing.
            if (!a.AcceptValue)
            {
                return;
            }

            // If the accepted value equals the text already shown, the user picked the current
            // item again, so the selection state is updated here directly.
            if (periodCombo.Text == Convert.ToString(a.Value))
            {
                UpdateSelectionState();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created parts and is released only when disposing is
            // true, not on a finalizer pass.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
