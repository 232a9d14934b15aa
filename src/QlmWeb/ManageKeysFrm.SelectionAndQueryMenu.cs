/*
 * Builds the query navigation accordion from the query manager's list and runs a query when one of
 * its items is clicked. It also offers a static helper that gathers the selected rows of a grid or
 * layout view. PopulateQueries turns separator queries into expanded group headers and places each
 * later query under the most recent header. Each item keeps its IsQuery in Tag and is wired to
 * ActivateSelectedQuery, which reads it back, runs it through QueryLicenseKeys and
 * ProcessSearchResults, and stores its name in Properties.Settings.Default.DefaultQueryName. The
 * next PopulateQueries uses that saved name to reselect the query. currentQuery, pendingQuery and
 * ActivateOnline are form state shared with the rest of ManageKeysFrm.
 */
namespace QlmWeb
{
    using DevExpress.XtraBars.FluentDesignSystem;
    using DevExpress.XtraBars.Navigation;
    using DevExpress.Data;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Layout;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraLayout;
    using DevExpress.XtraPrinting;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraSplashScreen;
    using QlmLicenseLib;
    using QlmServerUtils;
    using System;
    using System.IO;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;


    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        #region Static methods
        /// <summary>
        /// Fills selectedRows with master or layout row handles and selectedDetailsRows with
        /// (parent, child) pairs from expanded detail views, and returns true when either list has
        /// entries. Any exception is logged and the result stays false, though the lists may
        /// already be partly filled. A null view, or a view that is neither GridView nor
        /// LayoutView, takes the else branch, fails there and ends up in the catch.
        /// </summary>
        internal static bool GetSelectedRows(DevExpress.XtraGrid.Views.Base.BaseView? view, bool favorParent, out List<int> selectedRows, out List<GridCellRef> selectedDetailsRows)
        {
            bool ret = false;
            selectedRows = new List<int>();
            selectedDetailsRows = new List<GridCellRef>();
            try {
                if (view is DevExpress.XtraGrid.Views.Grid.GridView) {
                    DevExpress.XtraGrid.Views.Grid.GridView gridView = view as DevExpress.XtraGrid.Views.Grid.GridView;
                    // Handles 0 through DataRowCount-1 are the data rows, so each one is checked
                    // for an expanded detail.
                    for (int parentIndex = 0; parentIndex < gridView.DataRowCount; ++parentIndex) {
                        if (!gridView.GetMasterRowExpanded(parentIndex))
                            continue;
                        // This is a bit clumsy, but I am avoiding the use of recursion.
                        // Get the first-level child.
                        DevExpress.XtraGrid.Views.Grid.GridView childView = gridView.GetDetailView(parentIndex, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
                        if (childView != null) {
                            int[] childSelectedRows = childView.GetSelectedRows();
                            for (int iChild = 0; iChild < childSelectedRows.Length; ++iChild) {
                                int childRow = childSelectedRows[iChild];
                                // With favorParent, the first selected child found is unselected
                                // and its parent is selected in its place. The break then skips
                                // that detail view's other selected rows.
                                if (favorParent) {
                                    childView.UnselectRow(childRow);
                                    gridView.SelectRow(parentIndex);
                                    break;
                                }
                                // Without favorParent, a parent that has selected children is
                                // unselected, so it is reported only through its detail pairs and
                                // not also as a master row.
                                if (gridView.IsRowSelected(parentIndex)) {
                                    gridView.UnselectRow(parentIndex);
                                }
                                // Start holds the master row handle and End the child row handle.
                                // For example, child row 2 under master row 4 gives Start=4,
                                // End=2.
                                GridCellRef row = new GridCellRef();
                                row.End = childRow;
                                row.Start = parentIndex;
                                selectedDetailsRows.Add(row);
                            }
                        }
                    }
                    // Master selections are read only after the detail loop, so they include the
                    // selection changes the loop just made. Group rows are skipped so only data
                    // rows are returned.
                    int[] rows = gridView.GetSelectedRows();

                    for (int i = 0; i < rows.Length; ++i) {
                        if (gridView.IsGroupRow(rows[i]))
                            continue;
                        selectedRows.Add(rows[i]);
                    }
                }
                else {
                    int[] rows = (view as DevExpress.XtraGrid.Views.Layout.LayoutView).GetSelectedRows();
                    for (int i = 0; i < rows.Length; ++i) {
                        selectedRows.Add(rows[i]);
                    }
                }

                if (selectedRows != null && selectedRows.Count > 0) {
                    ret = true;
                }
                else if (selectedDetailsRows != null && selectedDetailsRows.Count > 0) {
                    ret = true;
                }
            }
            catch (Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 235, "ManageKeysFrm");
            }
            return ret;
        }
        #endregion Static methods

        #region Menu event handlers
        /// <summary>
        /// Click handler for every query item built by CreateQueryElement.
        /// </summary>
        private void ActivateSelectedQuery(object? sender, EventArgs? e)
        {
            SplashScreenManager? splashScreenManager = null;
            DevExpress.XtraBars.Navigation.AccordionControlElement? accordionItem;
            bool dontAsk = false;
            string dataSet = "";
            string strResult = "";

            try {
                // Without a query manager nothing can run, so it logs and leaves before any wait
                // form is created.
                if (webUtils == null || webUtils.DataConnection == null || webUtils.DataConnection.queriesMgr == null) {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(ManageKeysMessages.GetString("ABJA"), 405, "ManageKeysFrm");
                    return;
                }

                // Aims the wait form near the centre of this form, shifted by a third of two fixed
                // sizes, and passes the point through ConstrainedPoint.
                Point positionSplashBox = new Point(this.Location.X + this.Size.Width / 2 - 369 / 3, this.Location.Y + this.Height / 2 - 108 / 3);
                splashScreenManager = new SplashScreenManager(
                    this,
                    typeof(WaitForm1),
                    true,
                    true,
                    SplashFormStartPosition.Manual,
                    ConstrainedPoint(this, positionSplashBox));

                // The inner finally closes the wait form and the outer one disposes the manager.
                // Both run even on the early returns below.
                try {
                    try {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(ManageKeysMessages.GetString("BUPA"), 410, "ManageKeysFrm");
                        splashScreenManager.ShowWaitForm();

                        accordionItem = sender as DevExpress.XtraBars.Navigation.AccordionControlElement;
                        if (accordionItem == null) {
                            PelreBex.TelroNex.m_evtLog.WriteInformation(ManageKeysMessages.GetString("BYIB"), 430, "ManageKeysFrm");
                            return;
                        }

                        // The element's Tag must hold an IsQuery, otherwise the cast throws and
                        // the error is logged under 425. currentQuery is assigned before the name
                        // check, so a query with an empty name still becomes current.
                        currentQuery = (IsQuery)accordionItem.Tag;

                        if (currentQuery == null || String.IsNullOrEmpty(currentQuery.Name)) {
                            PelreBex.TelroNex.m_evtLog.WriteInformation(ManageKeysMessages.GetString("EGAA"), 435, "ManageKeysFrm");
                            return;
                        }

                        // A pending query from an earlier search must not carry over into this
                        // one.
                        pendingQuery = null;   // Reset for new query.

                        // The third argument makes the comparison case-insensitive. The chosen
                        // flag is passed to both QueryLicenseKeys and ProcessSearchResults.
                        if (String.Compare(currentQuery.kindOfQry, StringTable.GetString2(644639), true) == 0) {
                            ActivateOnline = true;
                        }
                        else { ActivateOnline = false; }

                        // QueryLicenseKeys fills dataSet and strResult through ref. The default
                        // query name is stored only when the query succeeds, and it is not saved
                        // to disk here.
                        if (QueryLicenseKeys(ActivateOnline, false, ref dataSet, ref strResult) == true) {
                            ProcessSearchResults(dataSet, strResult, ActivateOnline, false);
                            Properties.Settings.Default.DefaultQueryName = currentQuery.Name;
                        }
                        else {
                            // On failure the grid is emptied so it no longer shows the previous
                            // results, and strResult is shown as the error text.
                            gridControl.DataSource = null;

                            MessageBox.Show(this, strResult, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex) { PelreBex.TelroNex.m_evtLog.WriteException(ex, 425, "ManageKeysFrm"); }

                    finally { splashScreenManager.CloseWaitForm(); }
                }
                finally { splashScreenManager.Dispose(); }

            }
            catch (Exception ex) { PelreBex.TelroNex.m_evtLog.WriteException(ex, 420, "ManageKeysFrm");
            }
        }
        #endregion Menu event handlers

        #region Menu populate
        /// <summary>
        /// With a group, the new element is an item under that header. With no group (queries
        /// before the first separator), it becomes a clickable top-level element with group style.
        /// </summary>
        DevExpress.XtraBars.Navigation.AccordionControlElement CreateQueryElement(DevExpress.XtraBars.Navigation.AccordionControlElement? group, IsQuery qry, ref int linkTop)
        {
            DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            {
                Image? image = null;

                accordionControlElement.Text = qry.Name;
                accordionControlElement.Name = qry.Name;
                // ActivateSelectedQuery reads the query back from Tag.
                accordionControlElement.Tag = qry;
                accordionControlElement.Click += new System.EventHandler(ActivateSelectedQuery);

                // An image is loaded only when a path is given, and a failed load leaves the
                // element without one.
                if (qry.Image != null && qry.Image.Length > 0) {
                    image = LoadQueryImage(qry);
                    if (image != null) {
                        accordionControlElement.Image = image;
                    }
                }

                if (qry.Tooltip.Length > 0) {
                    accordionControlElement.Hint = qry.Tooltip;
                }
                if (group != null) {
                    accordionControlElement.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
                    group.Elements.Add(accordionControlElement);
                }
                else {
                    accordionControlElement.Style = DevExpress.XtraBars.Navigation.ElementStyle.Group;
                    navigationAccordion.Elements.Add(accordionControlElement);
                }
            }
            return accordionControlElement;
        }

        /// <summary>
        /// Find the element with a match in its Name property.
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        DevExpress.XtraBars.Navigation.AccordionControlElement? FindElementByName(string itemName)
        {
            // Searches only the children of top-level elements, so separator headers and ungrouped
            // top-level queries are never matched. With duplicate names the first match in menu
            // order wins.
            DevExpress.XtraBars.Navigation.AccordionControlElement? element;
            foreach (var mainElement in this.navigationAccordion.Elements) {
                foreach (var child in mainElement.Elements) {
                    element = child;
                    if (element.Name == itemName)
                        return element;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns null when the file is missing or loading throws; both cases are logged.
        /// </summary>
        private Image? LoadQueryImage(IsQuery qry)
        {
            Image? image = null;
            try {
                string imageFile = qry.Image;
                // A rooted path whose extension contains EXT_SVG has that part replaced by
                // EXT_PNG. A relative path is resolved under InstallDir's FOLDER_IMAGES folder and
                // keeps its extension.
                if (Path.IsPathRooted(imageFile)) {
                    string ext = Path.GetExtension(imageFile);
                    if (ext.Contains(PelreBex.TelroNex.EXT_SVG)) {
                        ext = ext.Replace(PelreBex.TelroNex.EXT_SVG, PelreBex.TelroNex.EXT_PNG);
                        imageFile = Path.ChangeExtension(imageFile, ext);
                    }
                }
                else {
                    imageFile = Path.Combine(Path.Combine(PelreBex.TelroNex.InstallDir, PelreBex.TelroNex.FOLDER_IMAGES), imageFile);
                }
                if (File.Exists(imageFile)) {
                    image = QlmUIUtils.PicConverter.GetImage(imageFile);
                }
                else {
                    PelreBex.TelroNex.m_evtLog.WriteInformation($"Query image '{imageFile}' was not found.", 225, "ManageKeysFrm");
                }
            }
            catch (Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Query image", 210, "ManageKeysFrm");
            }
            return image;
        }

        /// <summary>
        /// Creates an expanded top-level header for a separator query. It has no Tag and no click
        /// handler, so clicking it runs nothing. Its text is a message prefix followed by the query
        /// name.
        /// </summary>
        DevExpress.XtraBars.Navigation.AccordionControlElement AddQueryElement(IsQuery qry, ref int linkTop)
        {
            DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            {
                if (qry.Image.Length > 0) {
                    Image? image2 = LoadQueryImage(qry);
                    if (image2 != null) {
                        accordionControlElement.Image = image2;
                    }
                }
                accordionControlElement.Text = ManageKeysMessages.GetString("EEDD") + qry.Name;
                accordionControlElement.Name = qry.Name;
                accordionControlElement.Expanded = true;
                this.navigationAccordion.Elements.Add(accordionControlElement);
            }
            return accordionControlElement;
        }

        /// <summary>
        /// Populate the accordion control with the list of web pages from the license definition file.
        /// </summary>
        /// <param name="loadLayout"></param>
        public void PopulateQueries(bool loadLayout)
        {
            // linkTop is only passed along by ref to the element builders.
            int linkTop = 5;
            DevExpress.XtraBars.Navigation.AccordionControlElement? group = null;

            // Build the menu
            navigationAccordion.Elements.Clear();
            foreach (IsQuery query in webUtils.DataConnection.queriesMgr.Queries) {
                // Only the value "False" in any letter case hides a query. Null, empty or any
                // other value shows it.
                if (!string.Equals(query.VisibleToUserGroups, bool.FalseString, StringComparison.OrdinalIgnoreCase)) {
                    if (query.Separator) {
                        // Each separator becomes the group for every following query until the
                        // next separator.
                        group = AddQueryElement(query, ref linkTop);
                    }
                    else {
                        CreateQueryElement(group, query, ref linkTop);
                    }
                }
            }

            // The saved default query is looked up before the layout is restored. Through
            // FindElementByName, only grouped items can match.
            var element = FindElementByName(Properties.Settings.Default.DefaultQueryName);

            // Restore the saved placement.
            if (loadLayout) {
                try {
                    // Layout restore errors are ignored so a bad or unreadable layout file cannot
                    // stop the menu from loading.
                    string savedLayoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(708678));
                    if (File.Exists(savedLayoutFile)) {
                        navigationAccordion.RestoreLayoutFromXml(savedLayoutFile);
                    }
                }
                catch { }
            }
            // Selecting the element only highlights it and scrolls it into view; the query is not
            // run here.
            if (element != null) {
                navigationAccordion.SelectedElement = element;
                navigationAccordion.MakeElementVisible(element);
                currentQuery = (IsQuery)element.Tag;
                return;
            }
            // With no saved match, the first query in the list becomes current even if it is
            // hidden or a separator. With an empty list, currentQuery is null.
            currentQuery = webUtils.DataConnection.queriesMgr.Queries.Count > 0 ? webUtils.DataConnection.queriesMgr.Queries[0] : null; // Make sure some query is selected.
        }
        #endregion Menu populate
    }
}
