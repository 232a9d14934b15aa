/*
 * Reads cell values from whichever view is active, builds the grid view and the layout view that
 * share one grid control, and handles toolbar actions for online activation, saving a query and
 * deciding where searches are stored. Each Initialize method creates its view only on the first
 * call, then makes it the control's MainView and records it in activeView. InitializeGridView
 * hooks a handler onto detailGridView, which only InitializeLayoutView creates, so the layout view
 * must be initialized first. Saving a query adds it to the queries manager, pushes the queries to
 * a server URL and then repopulates the query list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

using PelreBex;

using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// Form for managing keys for WebUsers
    /// </summary>
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        /// <summary>
        /// Get the text of a field of a row in a grid or layout view
        /// </summary>
        internal static string GetCellValueText(DevExpress.XtraGrid.Views.Base.BaseView view, int rowIndex, string field)
        {
            // This local hides the form's gridView field for the rest of the method.
            DevExpress.XtraGrid.Views.Grid.GridView gridView;
            string value = string.Empty;
            // Any exception while reading the cell is swallowed, so callers get an empty string
            // rather than an error.
            try
            {
                object cellValue = null;

                // Any view that is not a GridView is cast to LayoutView; if it is neither, the
                // cast yields null, the call throws, and the catch below returns the empty string.
                if (view is DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    gridView = view as DevExpress.XtraGrid.Views.Grid.GridView;
                    cellValue = gridView.GetRowCellValue(rowIndex, gridView.Columns[field]);
                }
                else
                {
                    DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;
                    layoutView = view as DevExpress.XtraGrid.Views.Layout.LayoutView;
                    cellValue = layoutView.GetRowCellValue(rowIndex, layoutView.Columns[field]);
                }
                
                // A null value leaves the empty string; other values use ToString, so a DBNull
                // cell also yields an empty string.
                if (cellValue != null)
                {
                    value = cellValue.ToString();
                }

            }
            catch
            {
            }

            return value;
        }
 
        /// <summary>
        /// Reads a cell the same way as GetCellValueText and converts it with Convert.ToInt32,
        /// returning defaultValue when the value is null or cannot be converted. For example "12"
        /// gives 12, 2.5 rounds to 2, and "abc" or DBNull throws inside the try and gives
        /// defaultValue.
        /// </summary>
        internal static int GetCellValueInt(DevExpress.XtraGrid.Views.Base.BaseView view, int rowIndex, string field, int defaultValue)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView;
            int value = defaultValue;
            try
            {
                object cellValue = null;
                if (view is DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    gridView = view as DevExpress.XtraGrid.Views.Grid.GridView;
                    cellValue = gridView.GetRowCellValue(rowIndex, gridView.Columns[field]);
                }
                else
                {
                    DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;
                    layoutView = view as DevExpress.XtraGrid.Views.Layout.LayoutView;
                    cellValue = layoutView.GetRowCellValue(rowIndex, layoutView.Columns[field]);
                }

                if (cellValue != null)
                {
                    value = Convert.ToInt32(cellValue);
                }
            }
            catch
            {
            }

            return value;
        }
    

        /// <summary>
        /// Display the keys in a grid view
        /// </summary>
        private void InitializeGridView()
        {
            // The view is built and its handlers attached only once; later calls just rebind it,
            // so no handler is attached twice.
            if (gridView == null)
            {
                // create GridView view
                gridView = new DevExpress.XtraGrid.Views.Grid.GridView();

                // The form's tooltip controller is shared by both views on this control.
                gridControl.ToolTipController = toolTipController;
                gridView.GridControl = gridControl;

                gridView.Appearance.HeaderPanel.BackColor = SystemColors.Window;
                gridView.Appearance.HeaderPanel.ForeColor = SystemColors.WindowText;

                gridView.Appearance.FooterPanel.BackColor = SystemColors.Window;
                gridView.Appearance.FooterPanel.ForeColor = SystemColors.WindowText;

                // UseFont must be set, or the 11 pt bold header font would not be applied.
                gridView.Appearance.HeaderPanel.Font = new Font(AppearanceObject.DefaultFont.Name, 11f, FontStyle.Bold);
                gridView.Appearance.HeaderPanel.Options.UseFont = true;

                gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
                gridView.OptionsView.ShowGroupPanel = false;  // not displayed by default

                gridView.OptionsSelection.MultiSelect = true;
                gridView.OptionsBehavior.Editable = false;

                // display filter option (on top of the view)
                gridView.OptionsView.ShowAutoFilterRow = true;
                gridView.Name = "gridViewKeys";

                gridView.OptionsSelection.MultiSelect = true;
                // Changing the selected keys calls OnKeysSelectionChangedRefresh.
                gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(OnKeysSelectionChangedRefresh);

                // These master-row handlers supply the relation name, child list, empty state and
                // relation count that let a key row expand into its detail rows.
                gridView.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(OnMasterRowGetRelationName);
                // PaintDateCell handles custom drawing of every cell in this view.
                gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(PaintDateCell);

                gridView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(OnMasterRowGetChildList);
                // Changes to the grid layout call OnGridLayoutSaving.
                gridView.Layout += new System.EventHandler(OnGridLayoutSaving);

                gridView.MasterRowEmpty += new DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventHandler(OnMasterRowEmpty);
                // OnGridMenuShowing runs before an editor opens.
                gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(OnGridMenuShowing);

                gridView.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(OnMasterRowGetRelationCount);
                // Group rows are drawn by DrawGroupRow, and each group gets the count summary
                // added below.
                gridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(DrawGroupRow);

                gridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "_monthSeed", null, "{0} / {1}") });
                // This dereferences detailGridView, which is null until InitializeLayoutView has
                // run.
                detailGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(PaintExpiryDateCell);
            }
            
            // bind the view to the control
            gridControl.MainView = gridView;
            // activeView tells the rest of the form which of the two views is shown.
            activeView = gridView;
        }

        /// <summary>
        /// Event handlers for the GridView
        /// </summary>
        private void DetachGridViewEvents()
        {
            // Does nothing if the grid view was never created, and any exception while removing
            // handlers is swallowed.
            if (gridView != null)
            {
                try
                {
                    // Removing with a new delegate works because delegates compare equal when they
                    // have the same target and method; removing one that is not attached has no
                    // effect.
                    gridView.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(OnKeysSelectionChangedRefresh);
                    gridView.MasterRowGetRelationName -= new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(OnMasterRowGetRelationName);
                    gridView.CustomDrawCell -= new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(PaintDateCell);
                    gridView.MasterRowGetChildList -= new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(OnMasterRowGetChildList);
                    gridView.Layout -= new System.EventHandler(OnGridLayoutSaving);
                    gridView.MasterRowEmpty -= new DevExpress.XtraGrid.Views.Grid.MasterRowEmptyEventHandler(OnMasterRowEmpty);
                    gridView.ShowingEditor -= new System.ComponentModel.CancelEventHandler(OnGridMenuShowing);
                    gridView.MasterRowGetRelationCount -= new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(OnMasterRowGetRelationCount);
                    gridView.CustomDrawGroupRow -= new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(DrawGroupRow);
                    // The detail view's cell painter is removed here as well.
                    detailGridView.CustomDrawCell -= new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(PaintExpiryDateCell);
                    toolTipController.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(ShowKeyTooltip);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Display the keys in a layout view
        /// </summary>
        private void InitializeLayoutView()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode;

            // Like the grid view, the layout view is created and wired only on the first call.
            if (LayoutKeysView == null)
            {
                // create view used to display the field of each key in a layout
                LayoutKeysView = new DevExpress.XtraGrid.Views.Layout.LayoutView();

                LayoutKeysView.GridControl = gridControl;
                gridControl.ToolTipController = toolTipController;

                LayoutKeysView.Name = "layoutViewKeys";

                // LayoutView
                LayoutKeysView.OptionsView.ViewMode = LayoutViewMode.MultiRow;
                // MultiRow mode arranges the cards in several rows, and more than one card can be
                // selected at a time.
                LayoutKeysView.OptionsSelection.MultiSelect = true;

                // Card field values are drawn by PaintCell.
                LayoutKeysView.CustomDrawCardFieldValue += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(PaintCell);
                LayoutKeysView.ShowingEditor += new System.ComponentModel.CancelEventHandler(OnGridMenuShowing);
                // Layout changes in this view call OnLayoutViewChanged.
                LayoutKeysView.Layout += new System.EventHandler(OnLayoutViewChanged);

                // Hookup the tooltip controller
                toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ShowGridTooltip);

                // Captions and values use the system window colors so cards follow the desktop
                // color scheme.
                LayoutKeysView.Appearance.FieldCaption.BackColor = SystemColors.Window;
                LayoutKeysView.Appearance.FieldCaption.ForeColor = SystemColors.WindowText;

                LayoutKeysView.Appearance.FieldValue.BackColor = SystemColors.Window;
                LayoutKeysView.Appearance.FieldValue.ForeColor = SystemColors.WindowText;

                LayoutKeysView.PaintAppearance.CardCaption.BackColor = SystemColors.Window;
                LayoutKeysView.PaintAppearance.CardCaption.ForeColor = SystemColors.WindowText;

                // Field values being edited are aligned to the near side.
                LayoutKeysView.Appearance.FieldEditingValue.TextOptions.HAlignment = HorzAlignment.Near;
            }

            // The detail view and its level node are built once; adding the node only inside this
            // block keeps it from being added to the level tree more than once.
            if (detailGridView == null)
            {
                detailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();

                detailGridView.OptionsBehavior.ReadOnly = true;
                detailGridView.OptionsBehavior.AllowIncrementalSearch = true;

                detailGridView.Appearance.HeaderPanel.BackColor = SystemColors.Window;
                detailGridView.Appearance.HeaderPanel.ForeColor = SystemColors.WindowText;

                detailGridView.Appearance.FooterPanel.BackColor = SystemColors.Window;
                detailGridView.Appearance.FooterPanel.ForeColor = SystemColors.WindowText;

                detailGridView.GridControl = gridControl;
                detailGridView.Name = "gridViewKeysDetails";
                detailGridView.OptionsSelection.MultiSelect = true;

                gridLevelNode = new DevExpress.XtraGrid.GridLevelNode();
                // The level node's RelationName "Details" makes detailGridView the template for
                // the child rows of the relation with that name.
                gridLevelNode.LevelTemplate = detailGridView;
                gridLevelNode.RelationName = "Details";

                gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode });
            }

            // bind the new view to the control
            gridControl.MainView = LayoutKeysView;
            // From here on activeView refers to the layout view.
            activeView = LayoutKeysView;
        }

        /// <summary>
        /// Highlight the focused card
        /// </summary>
        private void OnCardStyleRequested(object sender, DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCardStyleEventArgs e)
        {
            try
            {
                // Only the card whose row handle matches the focused row gets window colors; if
                // sender is not a LayoutView the null cast throws and the error is logged.
                if (e.RowHandle == (sender as DevExpress.XtraGrid.Views.Layout.LayoutView).FocusedRowHandle)
                {
                    e.Appearance.BackColor = SystemColors.Window;
                    e.Appearance.ForeColor = SystemColors.WindowText;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with code 325 and the resource key "CATCH_MethodFailed"
                // rather than rethrown.
                TelroNex.m_evtLog.WriteException(ex, 325, "CATCH_MethodFailed");
            }
        }

        /// <summary>
        /// Request the online activation, close the current form and save the settings
        /// </summary>
        private void OnToolbarItemClick(object sender, ItemClickEventArgs e)
        {
            // The flag is set before Close so whoever opened the form can read it afterwards; the
            // settings are saved once the form has closed.
            this.ActivateOnline = true;

            this.Close();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Save the current view as a new query (same fields but new filter and groups)
        /// </summary>
        private void OnSaveQueryClick(object sender, ItemClickEventArgs e)
        {
            SaveQueryFrm frmSaveQuery;
            QlmServerUtils.WebServiceProfile wsProfile = null;
            string queryDesc = string.Empty;

            // The dialog's suggested text is the SQL of currentQuery, falling back to
            // pendingQuery, and stays empty if neither exists.
            if (null != currentQuery)
            {
                queryDesc = currentQuery.Sql;
            }
            else
            {
                if (null != pendingQuery)
                {
                    queryDesc = pendingQuery.Sql;
                }
            }

            // Set an auto query name
            frmSaveQuery = new SaveQueryFrm(queryDesc);

            // Nothing is saved unless the dialog returns OK.
            if (frmSaveQuery.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Check whether it's the existed view name
                if (webUtils.DataConnection.queriesMgr.GetQuery(frmSaveQuery.QueryName) != null)
                {
                    // An existing query with the same name triggers a Yes/No prompt whose default
                    // is No; No cancels, and Yes goes on to add the query under the same name.
                    if (MessageBox.Show(this, string.Format(ManageKeysMessages.GetString("DuplicateQueryName"), frmSaveQuery.QueryName), TelroNex.PRODUCT_NAME, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // The new query takes its name, table, SQL, tooltip and favorite flag from the
                // dialog, with false and three empty strings for the remaining arguments.
                QlmServerUtils.IsQuery isq = new IsQuery(frmSaveQuery.QueryName, frmSaveQuery.Table, frmSaveQuery.Sql, frmSaveQuery.Tooltip, frmSaveQuery.Favorite, false, string.Empty, string.Empty, string.Empty);

                // Add new query
                webUtils.DataConnection.queriesMgr.AddQuery(isq);

                wsProfile = webUtils.CurrentWebServiceProfile;

                // The current profile's URL is used when it is set; otherwise the URL stored in
                // the application settings is used.
                if (wsProfile != null && !string.IsNullOrEmpty(wsProfile.Url))
                {
                    UpdateQueriesOnServer(wsProfile.Url);
                }
                else
                {
                    UpdateQueriesOnServer(Properties.Settings.Default.WebServiceUrl);
                }

                // refresh view
                PopulateQueries(false);
            }
        }

        /// <summary>
        /// Determine whether the searches are saved on the web server
        /// </summary>
        /// <param name="searchesOnServer"></param>
        /// <returns></returns>
        private bool ResolveSearchesOnServer(out bool searchesOnServer)
        {
            bool saveOnlyInConfig = false;

            string errMsg = string.Empty;

            searchesOnServer = false;

            // Only a server that reports a web service version can store searches; System.Version
            // compares each part as a number, so "5.10.0" counts as newer than "5.9.0", and its
            // constructor throws on a string it cannot parse.
            if (webUtils.DataConnection.ServerInfo != null && !string.IsNullOrEmpty(webUtils.DataConnection.ServerInfo.WebServiceVersion))
            {
                System.Version serverVersion = new System.Version(webUtils.DataConnection.ServerInfo.WebServiceVersion);

                searchesOnServer = ((serverVersion >= new System.Version(TelroNex.WS_VERSION_5_7_38)) ? true : false);
            }

            // The flag is cleared whenever IsGuest returns true for the profile's user name and
            // the saved user name.
            searchesOnServer &= !IsGuest(webUtils.CurrentWebServiceProfile.WSCredentials.UserName, Properties.Settings.Default.UserName);

            // Without any query, always use the web server
            if (webUtils.DataConnection.queriesMgr.Queries.Count == 0)
            {
                // With no queries loaded, the server is used even for older server versions or
                // guest users.
                searchesOnServer = true;
            }

            if (searchesOnServer)
            {
                // A failed ping only shows the error; searchesOnServer stays true.
                if (!webUtils.Ping(webUtils.CurrentWebServiceProfile, false, out errMsg))
                {
                    // Can't create a webservice connection
                    MessageBox.Show(this, errMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The return value always equals the out parameter.
            return searchesOnServer;
        }
    }
}
