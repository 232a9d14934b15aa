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
        private void OnProgressChanged_BackgroundWorker(object? sender, ProgressChangedEventArgs e)
        {
            // Exceptions raised while updating the progress display are ignored, so a display
            // failure does not stop the background work.
            try
            {
                // Builds the status text from the progress event and then pushes a value from the
                // same event to aoih.
                string msg = MessageFormatter2.axzi(StringTable.GetString2(651038), ValueConverter.ToStringValue(StaticSelfHolder434.cjdv(e)));
                ControlTextSetter.aycw(aoij, msg);
                StaticSelfHolder435.cjdx(aoih, InstanceHolder486.bpru(e));
            }
            catch
            {
            }
        }

        private void OnCancelButton_Click(object? sender, EventArgs e) => aogy.CancelAsync();

        private void OnGlobalSearchFrm_Shown(object? sender, EventArgs e)
        {
        }

        private void BuildSearchExpressions()
        {
            DataBatching dataBatching = StaticSelfHolder436.cjdz(this, VendorReader.bbmx(aogu), aogu.queriesMgr,
                StringTable.GetString2(650463), StringTable.GetString2(650431), StringTable.GetString2(650400));
            char[] chArray = { ',', ';' };

            // Each checked box whose text box is non-empty adds one term group. Blocks run in a
            // fixed order, so terms join the expression in that order whatever order the user
            // filled them in.
            if (aojc.Checked)
            {
                if (!string.IsNullOrEmpty(aoja.Text))
                {
                    // Splits on commas and semicolons and drops empty pieces: "a,,b;" gives ["a",
                    // "b"]. Spaces are kept, so "a, b" gives "a" and " b". Text made only of
                    // separators gives an empty array even though the non-empty check passed.
                    var licenseKeyCodeList = aoja.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    // Reads the expression built so far, joins the new term group to it and writes
                    // it back. This is why every block must use the same dataBatching.
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, licenseKeyCodeList, StringTable.GetString2(650403), StaticSelfHolder438.cjed(this, aolh))));
                }
            }

            if (aoir.Checked)
            {
                if (!string.IsNullOrEmpty(aoiq.Text))
                {
                    var licenseNoteList = aoiq.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, licenseNoteList, StringTable.GetString2(650385), StaticSelfHolder438.cjed(this, aolk))));
                }
            }

            if (aoip.Checked)
            {
                if (!string.IsNullOrEmpty(aoio.Text))
                {
                    var notesList = aoio.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, notesList, StringTable.GetString2(650356), StaticSelfHolder438.cjed(this, aolg))));
                }
            }

            if (aoje.Checked)
            {
                if (!string.IsNullOrEmpty(aoiu.Text))
                {
                    var licUserList = aoiu.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, licUserList, StringTable.GetString2(650337), StaticSelfHolder438.cjed(this, aolm))));
                }
            }

            if (aoim.Checked)
            {
                if (!string.IsNullOrEmpty(aoin.Text))
                {
                    var contactNameList = aoin.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, contactNameList, StringTable.GetString2(650343), StaticSelfHolder438.cjed(this, aold))));
                }
            }

            if (aoil.Checked)
            {
                if (!string.IsNullOrEmpty(aoik.Text))
                {
                    var nameList = aoik.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, nameList, StringTable.GetString2(650320), StaticSelfHolder438.cjed(this, aoll))));
                }
            }

            if (aojd.Checked)
            {
                if (!string.IsNullOrEmpty(aojb.Text))
                {
                    var additionalFieldList = aojb.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching),
                        StaticSelfHolder439.cjef(this, additionalFieldList, StringTable.GetString2(650312), StaticSelfHolder438.cjed(this, aolj))));
                }
            }

            // Read only after every field has been appended, so the stored expression and result
            // cover all checked fields. If no field contributed, this is whatever dataBatching
            // started with.
            aohk = StaticSelfHolder437.cjeb(dataBatching);
            aohd = StaticSelfHolder442.cjel(dataBatching);
        }


        private void UpdateSearchResultsGridControl()
        {
            // Both a null result and a first table with zero rows end at the unbinding below, so
            // stale rows from an earlier search are not left in the grid.
            if ((aohd != null) && (ActivationCountReader.ayyi(DataSetAccess.aytq(aohd)) > 0))
            {
                // The extra column is added only when the first table already holds the column
                // looked up here. Its default is an empty string, so existing rows get an empty
                // value, not DBNull.
                if (ColumnFactory.bxry(ColumnCollectionAccessor.aytu(DataRowSelector.ayts(DataSetAccess.aytq(aohd), 0)), StringTable.GetString2(650577)) != null)
                {
                    var columnTypeSource = string.Empty;
                    DataColumn addedColumn = agg.aytm(StringTable.GetString2(650552), ObjectTypeGetter.aytk(columnTypeSource));
                    agh.ayto(addedColumn, string.Empty);
                    ColumnAdder.aytw(ColumnCollectionAccessor.aytu(DataRowSelector.ayts(DataSetAccess.aytq(aohd), 0)), addedColumn);
                    var columnValue = string.Empty;
                    StaticSelfHolder443.cjen(null, DataRowSelector.ayts(DataSetAccess.aytq(aohd), 0), StringTable.GetString2(650552), ref columnValue);
                }

                agx.ayuu(aoko, StringTable.GetString2(650530));
                GridDataBinder.axxq(aoko, aohd);
                agy.ayuw(aoko);
                StaticSelfHolder370.ciyx(this, aokp);

                foreach (GridColumn column in ColumnOwnerHost.ayag(aokp))
                {
                    // Only columns matched against aohe get the DateTime format and format string.
                    // All other columns keep their default display.
                    if (SingletonHolder182.azok(SingletonHolder181.azoi(column), aohe))
                    {
                        SingletonHolder289.azwq(SingletonHolder187.azou(column), FormatType.DateTime);
                        SingletonHolder288.azwo(SingletonHolder187.azou(column), StringTable.GetString2(650520));
                    }
                }

                StaticSelfHolder444.cjep(aokp, 100);
                StaticSelfHolder369.ciyv(aokp);
                // Returning here skips the unbinding that follows, which is only for an empty or
                // missing result.
                return;
            }

            GridDataBinder.axxq(aoko, null);
        }

        private void InitGridView(GridView gridView)
        {
            var columnIndex = StaticSelfHolder445.cjer(this, gridView);
            // -1 is the "no column at position 0" value from GetFirstColumnIndex. With no column
            // there is nothing to attach the count summary to.
            if (columnIndex == -1)
            {
                return;
            }

            aeh.aypq(StaticSelfHolder446.cjet(Holder5133.chty(ColumnOwnerHost.ayag(gridView), columnIndex)));
            StaticSelfHolder447.cjev(StaticSelfHolder446.cjet(Holder5133.chty(ColumnOwnerHost.ayag(gridView), columnIndex)),
                DevExpress.Data.SummaryItemType.Count, "", StringTable.GetString2(648839));
            GridFocusStateHost.ayuc(GridDataHost.ayfa(gridView), true);
        }


        /// <summary>
        /// Unlike BuildSearchExpressions, only the first three fields feed this expression, with
        /// their own column and table strings. The other checkboxes have no effect on this grid.
        /// </summary>
        private void BuildResultsExpressions()
        {
            DataBatching dataBatching1 = StaticSelfHolder436.cjdz(this, VendorReader.bbmx(aogu), aogu.queriesMgr,
                StringTable.GetString2(648807), StringTable.GetString2(648775), StringTable.GetString2(648758));
            char[] chArray = { ',', ';' };

            if (aojc.Checked)
            {
                if (!string.IsNullOrEmpty(aoja.Text))
                {
                    string[] array = aoja.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching1, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching1),
                        StaticSelfHolder439.cjef(this, array, StringTable.GetString2(648726), StaticSelfHolder438.cjed(this, aolh))));
                }
            }

            if (aoir.Checked)
            {
                if (!string.IsNullOrEmpty(aoiq.Text))
                {
                    string[] array = aoiq.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching1, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching1),
                        StaticSelfHolder439.cjef(this, array, StringTable.GetString2(647987), StaticSelfHolder438.cjed(this, aolk))));
                }
            }

            if (aoip.Checked)
            {
                if (!string.IsNullOrEmpty(aoio.Text))
                {
                    string[] array = aoio.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    StaticSelfHolder441.cjej(dataBatching1, StaticSelfHolder440.cjeh(this, StaticSelfHolder437.cjeb(dataBatching1),
                        StaticSelfHolder439.cjef(this, array, StringTable.GetString2(647266), StaticSelfHolder438.cjed(this, aolg))));
                }
            }

            aohi = StaticSelfHolder437.cjeb(dataBatching1);
            aohb = StaticSelfHolder442.cjel(dataBatching1);
        }

        private void UpdateResultsGridControl()
        {
            // Any exception while binding or formatting is ignored. The grid can then be left
            // partly formatted.
            try
            {
                // Same empty rule as the search-results grid. A null or row-less result clears the
                // grid and returns before any formatting.
                if ((aohb == null) || (ActivationCountReader.ayyi(DataSetAccess.aytq(aohb)) == 0))
                {
                    GridDataBinder.axxq(aokl, null);
                    return;
                }

                agx.ayuu(aokl, StringTable.GetString2(647188));
                GridDataBinder.axxq(aokl, aohb);
                agy.ayuw(aokl);

                foreach (GridColumn column in ColumnOwnerHost.ayag(aokm))
                {
                    if (SingletonHolder182.azok(SingletonHolder181.azoi(column), aohe))
                    {
                        SingletonHolder289.azwq(SingletonHolder187.azou(column), FormatType.DateTime);
                        SingletonHolder288.azwo(SingletonHolder187.azou(column), StringTable.GetString2(647445));
                    }
                }

                StaticSelfHolder370.ciyx(this, aokm);
                StaticSelfHolder444.cjep(aokm, 100);
                StaticSelfHolder369.ciyv(aokm);
            }
            catch
            {
            }
        }

        private void SearchLicenses()
        {
            // Reset first so terms from a previous search are never carried into this one.
            aohj = string.Empty;
            char[] chArray = { ',', ';' };

            if (aojc.Checked)
            {
                if (!string.IsNullOrEmpty(aoja.Text))
                {
                    string[] array = aoja.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    // Every field here uses the same column string and always Like matching, not
                    // the match type chosen for the field. The field under aojd is not included in
                    // this search.
                    aohj = StaticSelfHolder440.cjeh(this, aohj, StaticSelfHolder439.cjef(this, array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (aoir.Checked)
            {
                if (!string.IsNullOrEmpty(aoiq.Text))
                {
                    string[] array = aoiq.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    aohj = StaticSelfHolder440.cjeh(this, aohj, StaticSelfHolder439.cjef(this, array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (aoip.Checked)
            {
                if (!string.IsNullOrEmpty(aoio.Text))
                {
                    string[] array = aoio.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    aohj = StaticSelfHolder440.cjeh(this, aohj, StaticSelfHolder439.cjef(this, array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (aoje.Checked)
            {
                if (!string.IsNullOrEmpty(aoiu.Text))
                {
                    string[] array = aoiu.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    aohj = StaticSelfHolder440.cjeh(this, aohj, StaticSelfHolder439.cjef(this, array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (aoim.Checked)
            {
                if (!string.IsNullOrEmpty(aoin.Text))
                {
                    string[] array = aoin.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    aohj = StaticSelfHolder440.cjeh(this, aohj, StaticSelfHolder439.cjef(this, array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            if (aoil.Checked)
            {
                if (!string.IsNullOrEmpty(aoik.Text))
                {
                    string[] array = aoik.Text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
                    aohj = StaticSelfHolder440.cjeh(this, aohj, StaticSelfHolder439.cjef(this, array, StringTable.GetString2(654953), MatchTypeInfo.MatchType.Like));
                }
            }

            string dataSetXml = string.Empty;
            string response = null;
            QlmLicense license = Holder372.bfnv(aogu);
            qfy.ceoe(license, string.Empty, StringTable.GetString2(654876), aohj, ref dataSetXml, ref response);
            ILicenseInfo licenseInfo = LicenseInfoFactory.ayik();
            string message = string.Empty;
            // aohc is replaced only when the response is accepted. Otherwise it keeps the previous
            // search's data, and UpdateLicensesGridControl shows that older data again.
            if (LicenseReader.aylq(license, response, ref licenseInfo, ref message))
            {
                aohc = SingletonHolder221.azrk(dataSetXml);
            }
        }

        private void UpdateLicensesGridControl()
        {
            // Unlike the other grids, the date format and format rule are applied to fixed named
            // columns, not by matching each column against aohe.
            if ((aohc != null) && (ActivationCountReader.ayyi(DataSetAccess.aytq(aohc)) > 0))
            {
                agx.ayuu(aohv, StringTable.GetString2(597884));
                GridDataBinder.axxq(aohv, aohc);
                SingletonHolder289.azwq(SingletonHolder187.azou(GridColumnLocator.ayai(ColumnOwnerHost.ayag(aohw), StringTable.GetString2(595762))), FormatType.DateTime);
                SingletonHolder288.azwo(SingletonHolder187.azou(GridColumnLocator.ayai(ColumnOwnerHost.ayag(aohw), StringTable.GetString2(595762))), StringTable.GetString2(595756));
                FormatSetHost.ayfk(GridColumnLocator.ayai(ColumnOwnerHost.ayag(aohw), StringTable.GetString2(595743)), aoid);
                agy.ayuw(aohv);
                StaticSelfHolder370.ciyx(this, aohw);
                return;
            }

            GridDataBinder.axxq(aohv, null);
        }

        /// <summary>
        /// Returns -1 when the view has no column at position 0. Callers must check for it before
        /// indexing the column collection.
        /// </summary>
        private int GetFirstColumnIndex(GridView gridView)
        {
            GridColumn gridColumn = StaticSelfHolder448.cjex(gridView, 0);

            if (gridColumn != null)
            {
                return StaticSelfHolder449.cjez(gridColumn);
            }

            return -1;
        }

        private void OnSaveLayout_OpenLink(object? sender, OpenLinkEventArgs e)
        {
            string layoutPath = PathCombiner.aymk(PelreBex.TelroNex.UserDir, StringTable.GetString2(595130));
            StaticSelfHolder450.cjfb(aoho, layoutPath);
            StaticSelfHolder408.cjbv(this);
        }

        private void OnResetLayout_OpenLink(object? sender, OpenLinkEventArgs e)
        {
            string layoutPath = PathCombiner.aymk(PelreBex.TelroNex.UserDir, StringTable.GetString2(601392));
            // The file is deleted only if it exists. A failed delete is ignored and the panels
            // below are still reset, so the on-screen layout returns to default even if the file
            // stays.
            if (FileChecker.ayiu(layoutPath))
            {
                try
                {
                    SingletonHolder3482.bdvf(layoutPath);
                }
                catch
                {
                }
            }

            // Each dock panel is passed to the reset call in turn. This runs whether or not the
            // file was removed.
            foreach (DockPanel panel in StaticSelfHolder451.cjfd(aoho))
            {
                StaticSelfHolder452.cjff(panel);
            }
        }

        private void OnGlobalSearchFrm_Load(object? sender, EventArgs e)
        {
            Holder271.bfgb(StaticSelfHolder453.cjfh(StaticSelfHolder098.cidy()), this, true);
            StaticSelfHolder433.cjdt(this);
        }

        private void AdjustDockPanelWidth()
        {
            BackColorHost.ayeg(SingletonHolder451.bajc(aojg), InstanceHolder460.bppu());

            int maxSteps = 10;
            int step = 0;
            // Widens aoie by 10 each pass until the form's check succeeds. If it already succeeds,
            // the width is unchanged.
            while (!StaticSelfHolder454.cjfj(this))
            {
                DockPanel panel = aoie;
                SingletonHolder430.bahm(panel, SingletonHolder061.azfc(panel) + 10);
                step++;
                // Breaks once step reaches 11, so the loop widens at most 11 times, 110 in total.
                // This prevents looping forever when the check never succeeds.
                if (step > maxSteps)
                {
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // aohl is released only on an explicit dispose, not when called with disposing false.
            // The base disposal below runs in both cases.
            if (disposing && (aohl != null))
            {
                StreamCloser.DisposeResource(aohl);
            }

            BaseFormDisposer3.ayao(this, disposing);
        }
    }
}
