/*
 * Shows a list of result messages in a two-level grid in a dialog, with a status image per row and
 * a footer that totals the info, warning and error messages. The form owns a ResultDataMgr whose
 * ListItems list is the grid's data source. Replacing either the list or the whole manager rebinds
 * the grid. The status images come from StateIdx through imgUiImage, both when cell values are
 * fetched and when cells are drawn. Clicking a row in either level opens a modeless
 * ResultDetailsFrm for that row's Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using QlmLicenseLib;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using QlmControls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using QlmWeb;

namespace QlmWeb
{
    public class ResultsFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the rows bound to the grid and the message counts that the footer reads; its
        /// ListItems is bound to the grid in the constructor.
        /// </summary>
        private ResultDataMgr resultDataMgr = new ResultDataMgr();
        public ResultsFrm()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because gridResults is created there.
            gridResults.DataSource = resultDataMgr.ListItems;
        }

        /// <summary>
        /// rowIndex is passed straight through as a grid row handle and opens that master row's
        /// detail level.
        /// </summary>
        public void ExpandRow(int rowIndex)
        {
            gridViewResults.ExpandMasterRow(rowIndex);
        }

        /// <summary>
        /// btnOK is also the form's AcceptButton, so pressing Enter closes the form as well.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        public bool HasErrors
        {
            get
            {
                return resultDataMgr.HasErrors;
            }
        }

        public bool HasRows
        {
            get
            {
                return resultDataMgr.HasRows;
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes the list into
        /// InitializeComponent; setting it rebinds the grid to the new list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ResultData> ListItems
        {
            get
            {
                return resultDataMgr.ListItems;
            }
            set
            {
                resultDataMgr.ListItems = value;
                gridResults.DataSource = resultDataMgr.ListItems;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResultDataMgr ResultDataMgr
        {
            get
            {
                return resultDataMgr;
            }
            set
            {
                resultDataMgr = value;

                // The grid keeps its reference to the old list until DataSource is set again. This
                // is why the grid is rebound here, as it is when ListItems is set.
                gridResults.DataSource = resultDataMgr.ListItems;
            }
        }

        /// <summary>
        /// Supplies unbound values for the master status column by reading StateIdx from the same
        /// list row and returning that image, e.g. StateIdx 2 gives the third image in imgUiImage.
        /// Only reads are handled; a value set by the grid is ignored.
        /// </summary>
        private void gridViewResults_CustomColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.Column == colStatusImage)
            {
                if (e.IsGetData)
                {
                    int nImageIdx = (int)gridViewResults.GetRowCellValue(e.ListSourceRowIndex, "StateIdx");
                    e.Value = imgUiImage.Images[nImageIdx];
                }
            }
        }

        /// <summary>
        /// sender is the detail view that raised the event, so StateIdx is read from that view. The
        /// column is matched by FieldName rather than by instance, so any detail view built from
        /// gvResults is covered. Any exception leaves the cell without an image.
        /// </summary>
        private void gvResults_CustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == colDetailStatusImage.FieldName)
            {
                if (e.IsGetData)
                {
                    try
                    {
                        int nImageIdx = (int)((GridView)sender).GetRowCellValue(e.ListSourceRowIndex, "StateIdx");
                        e.Value = imgUiImage.Images[nImageIdx];
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Click carries no position, so the screen mouse position is turned into grid client
        /// coordinates before the hit test.
        /// </summary>
        private void gridViewResults_Click(object sender, System.EventArgs e)
        {
            GridView view = (GridView)sender;
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            ShowMasterRowDetails(view, pt);
        }

        /// <summary>
        /// Only hits on a row or row cell open details, so clicks on headers, the footer or empty
        /// space do nothing. The Id is read from gridViewResults and changed by a string replace.
        /// It is then shown in an owned, modeless form that takes this form's icon.
        /// </summary>
        private void ShowMasterRowDetails(GridView gvView, Point pt)
        {
            GridHitInfo hitInfo = gvView.CalcHitInfo(pt);
            if (hitInfo.InRowCell || hitInfo.InRow)
            {
                string sId = ((string)gridViewResults.GetRowCellValue(hitInfo.RowHandle, "Id")).Replace(StringTable.GetString2(504544), StringTable.GetString2(504546));
                ResultDetailsFrm frm = new ResultDetailsFrm(sId);
                frm.Icon = Icon;
                frm.Show(this);
            }
        }

        /// <summary>
        /// Puts focus on the first row when the form loads; if that throws, for example when there
        /// are no rows, the exception is swallowed and loading goes on.
        /// </summary>
        private void ResultsFrm_Load(object sender, System.EventArgs e)
        {
            try
            {
                gridViewResults.FocusedRowHandle = 0;
            }
            catch
            {
            }
        }

        private void gvResults_Click(object sender, System.EventArgs e)
        {
            GridView view = (GridView)sender;
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            ShowDetailRowDetails(view, pt);
        }

        /// <summary>
        /// Same as the master version, but it reads Id from the clicked detail view;
        /// Convert.ToString turns a null Id into an empty string.
        /// </summary>
        private void ShowDetailRowDetails(GridView gvView, Point pt)
        {
            GridHitInfo hitInfo = gvView.CalcHitInfo(pt);
            if (hitInfo.InRowCell || hitInfo.InRow)
            {
                string sId = Convert.ToString(gvView.GetRowCellValue(hitInfo.RowHandle, "Id")).Replace(StringTable.GetString2(503883), StringTable.GetString2(503847));
                ResultDetailsFrm frm = new ResultDetailsFrm(sId);
                frm.Icon = Icon;
                frm.Show(this);
            }
        }

        /// <summary>
        /// Status text containing a newline or the marker string, or longer than 160 characters,
        /// gets RowHeight -1; text of 160 characters or fewer gets 0. A null Status leaves the
        /// height unchanged. Example: a 200-character status with no newline gets -1.
        /// </summary>
        private void gridViewResults_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e)
        {
            object oState = gridViewResults.GetRowCellValue(e.RowHandle, "Status");
            if (oState != null)
            {
                string sState = Convert.ToString(oState);
                if (sState.Contains(Environment.NewLine) ||
                    sState.Contains(StringTable.GetString2(504147)))
                {
                    e.RowHeight = -1;
                }
                else if (sState.Length <= 160)
                    e.RowHeight = 0;
                else
                    e.RowHeight = -1;
            }
        }

        /// <summary>
        /// Draws the status image centred in the cell and sets Handled, so the default cell drawing
        /// is skipped. Example: a 16-pixel image in a cell at X=0 that is 24 wide gives x = 0 + 12
        /// - 8 = 4.
        /// </summary>
        private void gridViewResults_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column == colStatusImage)
            {
                int iState = (int)e.CellValue;
                Image img = imgUiImage.Images[iState];
                GridCellInfo gcell_info = (GridCellInfo)e.Cell;
                Rectangle cell_bounds = gcell_info.Bounds;

                Point ptCenterPosition = new Point(cell_bounds.X + cell_bounds.Width / 2 - img.Width / 2,
                    cell_bounds.Y + cell_bounds.Height / 2 - img.Height / 2);

                e.Cache.DrawImage(img, ptCenterPosition);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Detail-level version of the drawing above; it matches the column by field name because
        /// each detail view has its own column instances.
        /// </summary>
        private void gvResults_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "StatusImg")
            {
                int iState = (int)e.CellValue;
                Image img = imgUiImage.Images[iState];
                GridCellInfo gcell_info = (GridCellInfo)e.Cell;
                Rectangle rect = gcell_info.Bounds;

                Point ptCenterPosition = new Point(rect.X + rect.Width / 2 - img.Width / 2,
                    rect.Y + rect.Height / 2 - img.Height / 2);

                e.Cache.DrawImage(img, ptCenterPosition);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The AnswerCount footer cell shows a severity icon: index 2 if there are any errors,
        /// otherwise 1 if there are warnings, otherwise 0. For example, 0 errors and 3 warnings
        /// give image 1. Every other footer cell shows the info, warning and error counts formatted
        /// and left-aligned.
        /// </summary>
        private void gridViewResults_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
            if (e.Info.Column.FieldName == "AnswerCount")
            {
                int iImageIndex = 0;
                if (ResultDataMgr.NumErrorMessages > 0)
                    iImageIndex = 2;
                else if (ResultDataMgr.NumWarningMessages > 0)
                    iImageIndex = 1;

                Image img = imgUiImage.Images[iImageIndex];

                Rectangle cell_bounds = e.Bounds;
                Point ptCenterPosition = new Point(cell_bounds.X + cell_bounds.Width / 2 - img.Width / 2, cell_bounds.Y + cell_bounds.Height / 2 - img.Height / 2);

                e.Info.Graphics.DrawImage(img, ptCenterPosition);
                e.Info.DisplayText = "";
                e.Handled = true;
            }
            else
            {
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;

                e.Info.DisplayText = string.Format(StringTable.GetString2(513264), ResultDataMgr.NumInfoMessages, ResultDataMgr.NumWarningMessages, ResultDataMgr.NumErrorMessages);
                e.Appearance.DrawString(e.Cache, e.Info.DisplayText, e.Bounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposing components also frees imgUiImage, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private ImageList imgUiImage;
        private Label label1;
        private SimpleButton btnOK;
        private GridControl gridResults;
        private GridView gridViewResults;
        private GridColumn colMessage;
        private RepositoryItemImageEdit repositoryItemImageEdit1;
        private RepositoryItemImageComboBox riicbImages;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private GridColumn colAdvice;
        private GridView gvResults;
        private GridColumn colDetailMessage;
        private GridColumn colDetailAdvice;
        private GridColumn colStatusImage;
        private GridColumn colDetailStatusImage;
        private RepositoryItemImageComboBox ricImages;

        /// <summary>
        /// gvResults is the pattern for the detail level named "Level1", and
        /// ShowOnlyPredefinedDetails limits detail views to that relation. The BeginInit/EndInit
        /// pairs hold back grid initialization until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsFrm));
            this.gvResults = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDetailStatusImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colDetailMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAdvice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridResults = new DevExpress.XtraGrid.GridControl();
            this.gridViewResults = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatusImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdvice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.imgUiImage = new System.Windows.Forms.ImageList(this.components);
            this.riicbImages = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ricImages = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicbImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricImages)).BeginInit();
            this.SuspendLayout();
            // 
            // gvResults
            // 
            this.gvResults.ChildGridLevelName = "Level1";
            this.gvResults.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDetailStatusImage,
            this.colDetailMessage,
            this.colDetailAdvice});
            this.gvResults.GridControl = this.gridResults;
            this.gvResults.Name = "gvResults";
            this.gvResults.OptionsBehavior.Editable = false;
            this.gvResults.OptionsCustomization.AllowSort = false;
            this.gvResults.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvResults.OptionsView.ShowGroupPanel = false;
            this.gvResults.OptionsView.ShowIndicator = false;
            this.gvResults.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvResults_CustomDrawCell);
            this.gvResults.CustomColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvResults_CustomColumnData);
            this.gvResults.Click += new System.EventHandler(this.gvResults_Click);
            // 
            // colDetailStatusImage
            // 
            this.colDetailStatusImage.Caption = StringTable.GetString2(473530);
            this.colDetailStatusImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colDetailStatusImage.FieldName = StringTable.GetString2(470396);
            this.colDetailStatusImage.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.colDetailStatusImage.MaxWidth = 24;
            this.colDetailStatusImage.Name = StringTable.GetString2(466223);
            this.colDetailStatusImage.Visible = true;
            this.colDetailStatusImage.VisibleIndex = 0;
            this.colDetailStatusImage.Width = 24;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.ShowMenu = false;
            this.repositoryItemPictureEdit1.Name = StringTable.GetString2(465655);
            // 
            // colDetailMessage
            // 
            this.colDetailMessage.Caption = StringTable.GetString2(464181);
            this.colDetailMessage.FieldName = StringTable.GetString2(516772);
            this.colDetailMessage.Name = StringTable.GetString2(464144);
            this.colDetailMessage.Visible = true;
            this.colDetailMessage.VisibleIndex = 1;
            // 
            // colDetailAdvice
            // 
            this.colDetailAdvice.Caption = StringTable.GetString2(466691);
            this.colDetailAdvice.FieldName = StringTable.GetString2(466691);
            this.colDetailAdvice.Name = StringTable.GetString2(519990);
            // 
            // gridResults
            // 
            this.gridResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            gridLevelNode3.LevelTemplate = this.gvResults;
            gridLevelNode3.RelationName = "Level1";
            this.gridResults.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3});
            this.gridResults.Location = new System.Drawing.Point(0, 0);
            this.gridResults.MainView = this.gridViewResults;
            this.gridResults.Name = "gridResults";
            this.gridResults.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageEdit1,
            this.riicbImages,
            this.repositoryItemPictureEdit1,
            this.ricImages});
            this.gridResults.ShowOnlyPredefinedDetails = true;
            this.gridResults.Size = new System.Drawing.Size(701, 259);
            this.gridResults.TabIndex = 4;
            this.gridResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewResults,
            this.gvResults});
            // 
            // gridViewResults
            // 
            this.gridViewResults.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatusImage,
            this.colMessage,
            this.colAdvice});
            this.gridViewResults.GridControl = this.gridResults;
            this.gridViewResults.Name = "gridViewResults";
            this.gridViewResults.OptionsBehavior.Editable = false;
            this.gridViewResults.OptionsCustomization.AllowSort = false;
            this.gridViewResults.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewResults.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewResults.OptionsSelection.MultiSelect = true;
            this.gridViewResults.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridViewResults.OptionsView.RowAutoHeight = true;
            this.gridViewResults.OptionsView.ShowGroupPanel = false;
            this.gridViewResults.OptionsView.ShowIndicator = false;
            this.gridViewResults.OptionsView.ShowPreview = true;
            this.gridViewResults.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewResults.PreviewFieldName = StringTable.GetString2(516772);
            this.gridViewResults.PreviewIndent = 60;
            this.gridViewResults.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewResults_CustomDrawCell);
            this.gridViewResults.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gridViewResults_CustomDrawFooterCell);
            this.gridViewResults.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gridViewResults_CalcRowHeight);
            this.gridViewResults.CustomColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewResults_CustomColumnData);
            this.gridViewResults.Click += new System.EventHandler(this.gridViewResults_Click);
            // 
            // colStatusImage
            // 
            this.colStatusImage.Caption = StringTable.GetString2(473530);
            this.colStatusImage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colStatusImage.FieldName = StringTable.GetString2(470396);
            this.colStatusImage.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.colStatusImage.MaxWidth = 16;
            this.colStatusImage.MinWidth = 16;
            this.colStatusImage.Name = StringTable.GetString2(470389);
            this.colStatusImage.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, StringTable.GetString2(470396), StringTable.GetString2(470352))});
            this.colStatusImage.ToolTip = StringTable.GetString2(464230);
            this.colStatusImage.Visible = true;
            this.colStatusImage.VisibleIndex = 0;
            this.colStatusImage.Width = 16;
            // 
            // colMessage
            // 
            this.colMessage.AppearanceCell.Options.UseTextOptions = true;
            this.colMessage.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colMessage.Caption = StringTable.GetString2(464181);
            this.colMessage.FieldName = StringTable.GetString2(516772);
            this.colMessage.Name = StringTable.GetString2(516766);
            this.colMessage.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, StringTable.GetString2(516772), StringTable.GetString2(516724))});
            this.colMessage.ToolTip = StringTable.GetString2(516712);
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 1;
            this.colMessage.Width = 683;
            // 
            // colAdvice
            // 
            this.colAdvice.FieldName = StringTable.GetString2(466691);
            this.colAdvice.Name = StringTable.GetString2(466348);
            this.colAdvice.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.Images = this.imgUiImage;
            this.repositoryItemImageEdit1.Name = StringTable.GetString2(466249);
            // 
            // imgUiImage
            // 
            this.imgUiImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgUiImage.ImageStream")));
            this.imgUiImage.TransparentColor = System.Drawing.Color.Transparent;
            this.imgUiImage.Images.SetKeyName(0, "");
            this.imgUiImage.Images.SetKeyName(1, "");
            this.imgUiImage.Images.SetKeyName(2, "");
            // 
            // riicbImages
            // 
            this.riicbImages.AutoHeight = false;
            this.riicbImages.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riicbImages.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((short)(0)), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((short)(1)), 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((short)(2)), 2)});
            this.riicbImages.Name = StringTable.GetString2(482625);
            this.riicbImages.SmallImages = this.imgUiImage;
            // 
            // ricImages
            // 
            this.ricImages.AutoHeight = false;
            this.ricImages.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ricImages.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", StringTable.GetString2(482568), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", StringTable.GetString2(479299), 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", StringTable.GetString2(485883), 2)});
            this.ricImages.Name = StringTable.GetString2(485869);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 267);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "?????????? : ??? ???, ???? ??, ???? ??";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(617, 267);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "??";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ResultsFrm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 298);
            this.Controls.Add(this.gridResults);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ResultsFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "????????";
            this.Load += new System.EventHandler(this.ResultsFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicbImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricImages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
