/*
 * Adds a button column to a master key grid and, when the button is pressed, loads the
 * activation-log records for the first selected master row and shows them in a log window kept on
 * screen. A detail grid and its view are built lazily: reading DetailGrid creates a host form
 * holding a toolbar and grid, and DetailView then builds a layout, grid or card view according to
 * the current ViewType. Changing ViewType drops the cached view and installs a new one on the same
 * grid. The constructor only stores its arguments, so CreateDetail must be called to add the
 * column before any button can be pressed. Log records come from the owning form's
 * GetActivationLog and are turned into LicenseInfo objects.
 */
using QlmUIUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmWeb.MasterDetail;


namespace QlmWeb
{
    public class MasterDetailHelper
    {

        /// <summary>
        /// Master view whose selection decides which key's activation log is loaded.
        /// </summary>
        private DevExpress.XtraGrid.Views.Base.ColumnView parentView;
        /// <summary>
        /// Cached detail view, built on first read of DetailView and cleared when ViewType changes.
        /// </summary>
        private DevExpress.XtraGrid.Views.Base.ColumnView detailView;
        private ViewType detailViewType;
        /// <summary>
        /// Cached detail grid, assigned through the ref parameter of
        /// createPopupCalendarContainerControl.
        /// </summary>
        private GridControl detailGrid;
        private Form popupCalendarContainerControl;
        private ManageKeysFrm manageKeysFrm;
        private QlmDataConnection dc;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_CalendarDropDown;

        public MasterDetailHelper(ManageKeysFrm frm, QlmDataConnection dc,
            DevExpress.XtraGrid.Views.Base.ColumnView view, ViewType viewType)
        {
            parentView = view;
            detailViewType = viewType;
            this.dc = dc;
            this.manageKeysFrm = frm;
        }

        public GridControl DetailGrid
        {
            get 
            {
                if (detailGrid == null)
                {
                    // The ref argument sets detailGrid before this call returns, which matters
                    // because DetailView builds its view through DetailGrid; without that, the
                    // next line would re-enter this getter while the field is still null.
                    popupCalendarContainerControl = createPopupCalendarContainerControl(ref detailGrid);
                    detailGrid.MainView = DetailView;
                }
                return detailGrid; 
            }  
        }

        public DevExpress.XtraGrid.Views.Base.ColumnView DetailView
        {
            get 
            {
                if (detailView == null)
                {
                    detailView = createView();
                }
                return detailView; 
            }
        }

        public ViewType ViewType
        {
            get 
            {
                return detailViewType; 
            }
            set 
            { 
                // Setting the same kind again keeps the existing view and does nothing.
                if (detailViewType != value)
                {
                    // Clearing the cache makes the DetailView read below build a view of the new
                    // kind.
                    detailView = null;
                    detailViewType = value;
                    DetailGrid.MainView = DetailView;
                }
            } 
        }

        public void Reset()
        {
            // Setting MainView to null first makes the grid take the view again even when it is
            // already the same object.
            DetailGrid.MainView = null;
            DetailGrid.MainView = DetailView;
        }        

        #region Private methods

        public void CreateDetail()
        {
            // The column is added only when the master view lacks it, so repeated calls do not
            // stack editors in the parent grid.
            if (parentView.Columns[StringResources.ActivationsTableName] == null)
            {                
                setCaptionToExpendColumn(createViewDetailExpandColumn());
            }
        }

        private DevExpress.XtraGrid.GridControl createDetailGrid()
        {
            DevExpress.XtraGrid.GridControl gridControl1 = new GridControl();
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            return gridControl1;
        }

        private Form createPopupCalendarContainerControl(ref GridControl gridControl1)
        {
            // Builds a 466 by 287 form with a 25-pixel toolbar on top and the grid from y = 28
            // down, anchored on all sides so it resizes with the form.
            Form pccc1 = new Form();
            gridControl1 = new GridControl();
            toolStrip1 = new ToolStrip();
            toolStripButton_CalendarDropDown = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            // Layout is suspended while children are configured and resumed once, after both are
            // added to the form.
            toolStrip1.SuspendLayout();
            pccc1.SuspendLayout();

            // 
            // gridControl1
            // 
            gridControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridControl1.Location = new System.Drawing.Point(0, 28);
            gridControl1.Name = StringTable.GetString2(506427);
            gridControl1.Size = new System.Drawing.Size(466, 256);
            gridControl1.TabIndex = 0;
            gridControl1.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);

            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton_CalendarDropDown});
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = StringTable.GetString2(500181);
            toolStrip1.Size = new System.Drawing.Size(466, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = StringTable.GetString2(500181);
            // 
            // toolStripButton_CalendarDropDown
            // 
            toolStripButton_CalendarDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton_CalendarDropDown.Image = Properties.Resources.Calendar;
            toolStripButton_CalendarDropDown.Name = StringTable.GetString2(507529);
            toolStripButton_CalendarDropDown.Size = new System.Drawing.Size(50, 22);
            toolStripButton_CalendarDropDown.Text = StringTable.GetString2(501334);
            toolStripButton_CalendarDropDown.ToolTipText = StringTable.GetString2(500614);
            toolStripButton_CalendarDropDown.Click += new System.EventHandler(popupCalendarContainerControl1_CalendarDropDown);
            // 
            // popupCalendarContainerControl1
            // 
            pccc1.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            pccc1.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            pccc1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            pccc1.ClientSize = new System.Drawing.Size(466, 287);
            pccc1.Controls.Add(toolStrip1);
            pccc1.Controls.Add(gridControl1);
            pccc1.Name = StringTable.GetString2(506453);
            pccc1.Text = StringTable.GetString2(506453);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            pccc1.ResumeLayout(false);
            pccc1.PerformLayout();

            return pccc1;
        }

        private void popupCalendarContainerControl1_CalendarDropDown(object sender, EventArgs e)
        {
        }


        private DevExpress.XtraGrid.Views.Base.ColumnView createView()
        {            
            // Card maps to a LayoutView, Grid to a GridView without a group panel, and any other
            // value to a CardView; each is attached to DetailGrid, which may create the grid
            // first.
            if (detailViewType == ViewType.Card)
            {
                detailView = new DevExpress.XtraGrid.Views.Layout.LayoutView(DetailGrid);
            }
            else if (detailViewType == ViewType.Grid)
            {
                detailView = new DevExpress.XtraGrid.Views.Grid.GridView(DetailGrid);
                ((DevExpress.XtraGrid.Views.Grid.GridView)detailView).OptionsView.ShowGroupPanel = false;
            }
            else
            {
                detailView = new DevExpress.XtraGrid.Views.Card.CardView(DetailGrid);
            }
            return detailView;
        }

        private GridColumn createViewDetailExpandColumn()
        {
            GridColumn c = this.parentView.Columns[StringResources.ActivationsTableName];
            if (c == null)
            {
                c = this.parentView.Columns.AddField(StringResources.ActivationsTableName);
                c.Visible = true;
                // The count already includes the newly added column, so this index puts it after
                // every existing visible column.
                c.VisibleIndex = this.parentView.Columns.Count;
            }
            
            return c;
        }

        private void setCaptionToExpendColumn(GridColumn column)
        {
            column.Caption = StringResources.ActivationsTableName;
            RepositoryItemButtonEdit editor = createExpandColumnEditor();
            // The editor is registered with the parent grid's repository before it is assigned as
            // the column's editor.
            this.parentView.GridControl.RepositoryItems.Add(editor);
            column.ColumnEdit = editor;
        }

        private RepositoryItemButtonEdit createExpandColumnEditor()
        {
            RepositoryItemButtonEdit repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            // Image.FromFile throws if the calendar image is missing under the install directory,
            // so the editor cannot be built without it.
            Image icon = Image.FromFile(System.IO.Path.Combine(PelreBex.TelroNex.InstallDir, StringResources.Images + StringResources.CalendarImageFileName));                    
            // A new RepositoryItemButtonEdit comes with one default button; it is changed into a
            // glyph button showing the icon.
            repositoryItemButtonEdit1.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryItemButtonEdit1.Buttons[0].Image = icon;
            // With text editing disabled, clicking the cell only presses the button.
            repositoryItemButtonEdit1.TextEditStyle = TextEditStyles.DisableTextEditor;
            repositoryItemButtonEdit1.ButtonPressed += repositoryItemButtonEdit1_ButtonPressed;

            return repositoryItemButtonEdit1;
        }

        private void repositoryItemButtonEdit1_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {            
            DataRowView parentSelectedRow = null;
            IList ar = GetParentSelectedItemsRows(ref parentSelectedRow);
            // With no selected row, parentSelectedRow stays null, indexing it throws, and rTotal
            // becomes 1, giving the at-least-one message. With a selection but no log rows, the
            // column text is parsed: "3" gives 3 and the warning, "abc" fails to parse and falls
            // back to 1.
            if (ar == null || ar.Count == 0)
            {
                int rTotal;
                try
                {
                    rTotal = Convert.ToInt32(Convert.ToString(parentSelectedRow[StringResources.ActivationsTableName]));
                }
                catch
                {
                    rTotal = 1;
                }
                if (rTotal <= 1)
                {
                    MessageBox.Show(manageKeysFrm, StringResources.AtLeastOneKeyShoudBeSelectedMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(manageKeysFrm, StringResources.CantOpenExpirationDateCalendarForMoreThanOneKeyWarningMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }        
            ButtonEdit btnEdit = sender as ButtonEdit;

            ActivationLogFrm pccc1 = new ActivationLogFrm(dc, parentSelectedRow);
            // The window opens at the screen point offset downward from the editor's top-left
            // corner by the editor's width.
            pccc1.Location = btnEdit.PointToScreen(new Point(0, btnEdit.Width));
            pccc1.Width = 800;
            pccc1.Height = 300;
            Screen screen = Screen.FromControl(btnEdit);
            // Overrunning the right edge flips the window to the left: X = 1700, width 800 and a
            // work area 1920 wide give 2500 > 1920, so X becomes 900.
            if (pccc1.Location.X + pccc1.Width > screen.WorkingArea.Left + screen.WorkingArea.Width)
            {
                pccc1.Location = new Point(pccc1.Location.X - pccc1.Width, pccc1.Location.Y);
            }
            // Overrunning the bottom moves it up to sit on the work area's bottom: Y = 900, height
            // 300 and a work area 1040 high from the top give 1200 > 1040, so Y becomes 740.
            if (pccc1.Location.Y + pccc1.Height > screen.WorkingArea.Top + screen.WorkingArea.Height)
            {                
                pccc1.Location = new Point(pccc1.Location.X, screen.WorkingArea.Top + screen.WorkingArea.Height - pccc1.Height);                
            }

            // Clearing DataSource first makes the grid rebind even if it was already bound to a
            // list.
            pccc1.gridControl1.DataSource = null;
            pccc1.gridControl1.DataSource = ar;
            pccc1.gridControl1.RefreshDataSource();

            // Reading DetailGrid here builds the grid and its host form if they do not exist, and
            // that form becomes the log window's owner.
            pccc1.Show(this.DetailGrid.Parent);
        }

        private PopupContainerControl createPopupContainerControl()
        {
            PopupContainerControl pccc2 = new PopupContainerControl();
            // The new popup control hosts the form built with the detail grid.
            pccc2.Controls.Add(this.popupCalendarContainerControl);

            return pccc2;
        }

        void repositoryItemButtonEdit_PopupContainerControl2_QueryPopUp(object sender, EventArgs e)
        {
            IList ar = null;
            // BeginUpdate pairs with EndUpdate in finally, so grid painting resumes even if
            // loading the log throws.
            this.DetailGrid.BeginUpdate();
            try
            {
                DataRowView parentSelectedRow = null;
                ar = GetParentSelectedItemsRows(ref parentSelectedRow);

                this.DetailGrid.DataSource = null;
                this.DetailGrid.DataSource = ar;
            }
            finally
            {
                this.DetailGrid.EndUpdate();
            }

            PopupContainerEdit sndr = sender as PopupContainerEdit;
            // A popup control with no parent is given the editor's form as its parent.
            if (sndr.Properties.PopupControl.Parent == null)
            {                
                sndr.Properties.PopupControl.Parent = sndr.FindForm();
            }
                        
            this.DetailGrid.RefreshDataSource();
            // After the refresh, the editor's popup control is replaced with a fresh container
            // hosting the detail form.
            sndr.Properties.PopupControl = createPopupContainerControl();
        }

        /// <summary>
        /// Builds one LicenseInfo per row of the first table, in row order; an empty table gives an
        /// empty list.
        /// </summary>
        internal static ArrayList ToActivationLogs(DataSet ds) 
        {
            ArrayList res = new ArrayList();
            IEnumerator ie = ds.Tables[0].Rows.GetEnumerator();
            while (ie.MoveNext())
            {           
                LicenseInfo k = new LicenseInfo();
                k.InitializeFromActivationLog((DataRow)ie.Current);
                res.Add(k);
            }
            return res;
        }

        /// <summary>
        /// Only the first selected row is used: its value in the column named by
        /// StringResources.Quantity_Restored is passed as text to GetActivationLog. It returns
        /// null, leaving parentSelectedRow untouched, when nothing is selected.
        /// </summary>
        private IList GetParentSelectedItemsRows(ref DataRowView parentSelectedRow)
        {
            int[] selectedRows = this.parentView.GetSelectedRows();
            if (selectedRows != null && selectedRows.Length > 0)
            {
                parentSelectedRow = ((DataRowView)this.parentView.GetRow(selectedRows[0]));
                string qr = Convert.ToString(parentSelectedRow[StringResources.Quantity_Restored]);

                DataSet ks = manageKeysFrm.GetActivationLog(qr);

                return ToActivationLogs(ks);
            }
            return null;
        }

        private Size GetNewCalendarContainerSize()
        {            
            // The width follows the master grid, and the height is what the detail view really
            // needs for its DetailHeight, plus 5 pixels.
            ColumnViewInfo viewInfo = this.DetailView.GetViewInfo() as ColumnViewInfo;

            Size gridSize = this.parentView.GridControl.Size;
            Rectangle r = new Rectangle(0, 0, gridSize.Width, this.DetailView.DetailHeight);
            r.Height = viewInfo.CalcRealViewHeight(r, true) + 5;

            return r.Size;
        }

        private void popupCalendarContainerControl1_CloseUp(object sender, CloseUpEventArgs e)
        {
            // CloseEditor ends the active edit before UpdateCurrentRow, so an unfinished cell
            // value is part of the row that gets updated.
            this.DetailView.CloseEditor();
            this.detailView.UpdateCurrentRow();
        }

        #endregion
    }
}

namespace QlmWeb.MasterDetail
{
    /// <summary>
    /// The kind of view MasterDetailHelper shows the detail rows in (its own namespace, so that it does not
    /// clash with the chart view type of files that import QlmWeb).
    /// </summary>
    public enum ViewType
    {
        Grid,
        /// <summary>
        /// Shown as a LayoutView by MasterDetailHelper.
        /// </summary>
        Card
    }
}
