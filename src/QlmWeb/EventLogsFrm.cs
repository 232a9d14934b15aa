/*
 * Shows event log records from the license web service in a DevExpress grid and lets the user
 * narrow them by age, import or export them as XML, and delete them on the server. On load the
 * form restores its size, position and saved days filter, and ApplyDaysFilter stores that filter
 * in m_daysFilter and calls RefreshEventLogList. RefreshEventLogList turns the filter into a
 * condition through GetLogData and GetLogQuery, reads a starting value with GetDevID, then
 * requests rows in chunks while each chunk yields rows, and hands the merged DataSet to
 * BindEventLogData. BindEventLogData binds the grid and reapplies the saved layout, while the
 * view's Layout event sets m_layoutChanged so the layout is written back before the next rebind
 * and on closing. The purge and delete handlers send a filter to
 * AdminLicenseClient.DeleteEventLogs and reload the list when that call returns true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using PelreBex;
using ZallaTra;

namespace QlmWeb
{
    /// <summary>
    /// Class that represents the Event Logs form.
    /// </summary>
    public class EventLogsFrm : DevExpress.XtraEditors.XtraForm
    {
        #region Constants
        private const string m_classNameStr = "EventLogsFrm";
        #endregion

        #region Private members
        /// <summary>
        /// Cached typeof(DateTime), compared against GridColumn.ColumnType in BindEventLogData and
        /// m_eventLogsView_CustomDrawCell to pick out date columns.
        /// </summary>
        private Type m_dateTimeType;
        /// <summary>
        /// Supplies the SQL date formats and FormatSql used by GetLogQuery and
        /// GetLogDateRangeQuery, and is handed on to EventLogDeleteFrm.
        /// </summary>
        private IsQueriesMgr m_queriesMgr;
        private bool m_dirty = false;
        private IContainer components;
        /// <summary>
        /// Set by every Layout event of m_eventLogsView and cleared at the end of each
        /// BindEventLogData; while true, the grid layout is saved to the user directory before a
        /// rebind and when the form closes.
        /// </summary>
        private bool m_layoutChanged;
        /// <summary>
        /// Holds the four event type icons; m_eventLogsView_CustomDrawCell draws the image at index
        /// 0 to 3 according to the event type of the cell.
        /// </summary>
        private ImageList m_imageList;
        private Label label1;
        private TextBox applyFilterTxt;
        private Button tipsBtn;
        private Button settingsBtn;
        private CheckBox defaultFilterChk;
        private Panel toolsPanel;
        private Panel filterPanel;
        private Panel listingPanel;
        /// <summary>
        /// The grid whose DataSource is the DataSet built by RefreshEventLogList or read by
        /// importBtn_ItemClick; exportBtn_ItemClick writes that same DataSet out.
        /// </summary>
        private GridControl m_eventLogsList;
        /// <summary>
        /// Main view of m_eventLogsList; deleteSelectedBtn_ItemClick reads its selected row
        /// handles, so multi-select must stay enabled.
        /// </summary>
        private GridView m_eventLogsView;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.Utils.ImageCollection ribbonImageCollection1;
        private DevExpress.XtraBars.BarButtonItem importBtn;
        private DevExpress.XtraBars.BarButtonItem refreshBtn;
        /// <summary>
        /// Status bar text that BindEventLogData sets to either the row count or the empty-result
        /// message.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem statusLbl;
        private DevExpress.XtraBars.BarButtonItem exportBtn;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonLicManagementPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonLicToolsPageGroup;
        private DevExpress.XtraBars.BarButtonItem purgeBtn;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarStaticItem CountLbl;
        private DevExpress.XtraBars.Ribbon.RibbonPage viewRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup viewPage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarAndDockingController dockingController;
        private GridColumn EventLogIDColumn;
        private GridColumn AppNameColumn;
        private GridColumn AppVersionColumn;
        private GridColumn EventCodeColumn;
        private GridColumn EventDescColumn;
        private GridColumn EventTypeColumn;
        private GridColumn EventDateColumn;
        private RepositoryItemMemoEdit repositoryMemoEdit1;
        private RepositoryItemMemoExEdit repositoryMemoEdit2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonViewPageGroup;
        /// <summary>
        /// The day range items share GroupIndex 1 with radio check style, so checking one unchecks
        /// the others; each click handler passes its day count to ApplyDaysFilter.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem todayEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem oneDayEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem sevenEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem thirtyEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem sixtyEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem allEventLogViewBtn;
        /// <summary>
        /// Right-aligned status bar text describing the active days filter, set by ApplyDaysFilter.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem filterLbl;
        private DevExpress.XtraBars.BarCheckItem ninetyEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem oneEightyEventLogViewBtn;
        private DevExpress.XtraBars.BarCheckItem threeSixtyEventLogViewBtn;
        /// <summary>
        /// Checked at start and placed in GroupIndex 1 like the day range items, but it is not
        /// added to ribbonControl1.Items or to any page group.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem hiddenSixtyEventLogViewBtn;
        private DevExpress.XtraBars.BarButtonItem deleteBtn;
        private DevExpress.XtraBars.BarButtonItem deleteSelectedBtn;
        private GridColumn RecordedUTCColumn;

        /// <summary>
        /// Web service address, admin encryption key and credentials used for every QlmLicense and
        /// AdminLicenseClient this form creates.
        /// </summary>
        private WebServiceProfile m_wsProfile;
        /// <summary>
        /// Built from the saved EventLogsGridCustomization setting; its LastLayout is written back
        /// to that setting in EventLogsFrm_FormClosing.
        /// </summary>
        private QlmGridCustomizationHelper m_lpGridCustomizer;
        /// <summary>
        /// Passed as the fourth argument of each GetDataSetEx call in RefreshEventLogList; GetDevID
        /// passes 1 in the same position.
        /// </summary>
        private int m_maxMsgBytes = 10000;
        private DataGridViewCheckBoxColumn m_lpChkBoxColumn = new DataGridViewCheckBoxColumn();
        private DataGridViewImageColumn m_lpDltBtnCell = new DataGridViewImageColumn();
        /// <summary>
        /// Active age filter in days: -1 means no date condition, 0 means since the start of today,
        /// and a positive value means since that many days before now. ApplyDaysFilter sets it and
        /// GetLogData reads it.
        /// </summary>
        private int m_daysFilter = -1;
        private DataGridViewButtonColumn m_lpBtnColumn = new DataGridViewButtonColumn();
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EventLogsFrm(WebServiceProfile webServiceProfile, IsQueriesMgr queriesMgr)
        {
            // Entry and exit of the constructor are logged with step numbers 1 and 2.
            TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(575845), 1, StringTable.GetString2(575164));

            m_wsProfile = webServiceProfile;

            m_queriesMgr = queriesMgr;

            m_dateTimeType = typeof(DateTime);

            // Initialize must run before the grid customization helper is built, because it
            // creates m_eventLogsList and ribbonStatusBar1, which the helper receives.
            Initialize();

            // create grid customization helper
            m_lpGridCustomizer = new QlmGridCustomizationHelper(m_eventLogsList, ribbonStatusBar1, StringTable.GetString2(575086), StringTable.GetString2(581524), Properties.Settings.Default.EventLogsGridCustomization);

            TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(581472), 2, StringTable.GetString2(575164));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the dirty indicator. A value of true indicates there are
        /// unsaved changes on the form.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty { get { return m_dirty; } set { } }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases components, which owns the image list, the docking
            // controller and both image collections created with it in Initialize; child controls
            // are released by base.Dispose through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private/protected methods
        /// <summary>
        /// Initialize the components of the form.
        /// </summary>
        private void Initialize()
        {
            // components has to exist before the items below that are constructed with
            // this.components, so that Dispose can release them.
            components = new Container();
            // Resource reader for this form type, used below for the image list stream, both image
            // collection streams and the form icon.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventLogsFrm));
            // Five tooltip sets, one each for the import, refresh, export, purge and delete
            // buttons, filled in further down.
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            SuperToolTip superToolTip5 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem5 = new ToolTipTitleItem();
            ToolTipItem toolTipItem5 = new ToolTipItem();
            this.m_imageList = new ImageList(this.components);
            this.listingPanel = new Panel();
            this.m_eventLogsList = new GridControl();
            this.m_eventLogsView = new GridView();
            this.EventLogIDColumn = new GridColumn();
            this.AppNameColumn = new GridColumn();
            this.AppVersionColumn = new GridColumn();
            this.EventCodeColumn = new GridColumn();
            this.EventDescColumn = new GridColumn();
            this.EventTypeColumn = new GridColumn();
            this.EventDateColumn = new GridColumn();
            this.RecordedUTCColumn = new GridColumn();
            this.repositoryMemoEdit1 = new RepositoryItemMemoEdit();
            this.repositoryMemoEdit2 = new RepositoryItemMemoExEdit();
            this.label1 = new Label();
            this.settingsBtn = new Button();
            this.applyFilterTxt = new TextBox();
            this.tipsBtn = new Button();
            this.defaultFilterChk = new CheckBox();
            this.toolsPanel = new Panel();
            this.filterPanel = new Panel();
            this.ribbonControl1 = new RibbonControl();
            this.dockingController = new BarAndDockingController(this.components);
            this.ribbonImageCollection1 = new ImageCollection(this.components);
            this.importBtn = new BarButtonItem();
            this.refreshBtn = new BarButtonItem();
            this.statusLbl = new BarStaticItem();
            this.exportBtn = new BarButtonItem();
            this.purgeBtn = new BarButtonItem();
            this.todayEventLogViewBtn = new BarCheckItem();
            this.oneDayEventLogViewBtn = new BarCheckItem();
            this.sevenEventLogViewBtn = new BarCheckItem();
            this.thirtyEventLogViewBtn = new BarCheckItem();
            this.sixtyEventLogViewBtn = new BarCheckItem();
            this.allEventLogViewBtn = new BarCheckItem();
            this.filterLbl = new BarStaticItem();
            this.ninetyEventLogViewBtn = new BarCheckItem();
            this.oneEightyEventLogViewBtn = new BarCheckItem();
            this.threeSixtyEventLogViewBtn = new BarCheckItem();
            this.deleteBtn = new BarButtonItem();
            this.deleteSelectedBtn = new BarButtonItem();
            this.imageCollection1 = new ImageCollection(this.components);
            this.ribbonLicManagementPage = new RibbonPage();
            this.ribbonLicToolsPageGroup = new RibbonPageGroup();
            this.ribbonViewPageGroup = new RibbonPageGroup();
            this.ribbonStatusBar1 = new RibbonStatusBar();
            this.CountLbl = new BarStaticItem();
            this.viewRibbonPage = new RibbonPage();
            this.viewPage = new RibbonPageGroup();
            this.barButtonItem1 = new BarButtonItem();
            this.barButtonItem2 = new BarButtonItem();
            this.hiddenSixtyEventLogViewBtn = new BarCheckItem();
            // Layout is suspended and each ISupportInitialize component enters init mode until all
            // properties are set; the matching EndInit calls and ResumeLayout at the end of this
            // method must stay paired with these.
            this.listingPanel.SuspendLayout();
            ((ISupportInitialize)(this.m_eventLogsList)).BeginInit();
            ((ISupportInitialize)(this.m_eventLogsView)).BeginInit();
            ((ISupportInitialize)(this.repositoryMemoEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryMemoEdit2)).BeginInit();
            ((ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((ISupportInitialize)(this.dockingController)).BeginInit();
            ((ISupportInitialize)(this.ribbonImageCollection1)).BeginInit();
            ((ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            //
            // m_imageList
            //
            this.m_imageList.ColorDepth = ColorDepth.Depth32Bit;
            // The four key names set after the stream label indexes 0 to 3, which
            // m_eventLogsView_CustomDrawCell addresses by index.
            this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject(StringTable.GetString2(527797))));
            this.m_imageList.TransparentColor = Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, StringTable.GetString2(581924));
            this.m_imageList.Images.SetKeyName(1, StringTable.GetString2(587177));
            this.m_imageList.Images.SetKeyName(2, StringTable.GetString2(587150));
            this.m_imageList.Images.SetKeyName(3, StringTable.GetString2(587106));
            //
            // listingPanel
            //
            this.listingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listingPanel.BackColor = SystemColors.Control;
            this.listingPanel.Controls.Add(this.m_eventLogsList);
            // The listing panel starts below the ribbon and is anchored on all sides, so it grows
            // with the form while the docked grid fills it.
            this.listingPanel.Location = new Point(3, 104);
            this.listingPanel.Name = StringTable.GetString2(587081);
            this.listingPanel.Size = new Size(1193, 677);
            this.listingPanel.TabIndex = 0;
            //
            // m_eventLogsList
            //
            this.m_eventLogsList.Dock = DockStyle.Fill;
            this.m_eventLogsList.Location = new Point(0, 0);
            // MainView here, the ViewCollection entry below and the view's own GridControl
            // property together tie the grid and the view to each other.
            this.m_eventLogsList.MainView = this.m_eventLogsView;
            this.m_eventLogsList.Name = StringTable.GetString2(587073);
            // Both memo editors are registered with the grid so m_eventLogsView_CustomRowCellEdit
            // can assign repositoryMemoEdit2 to individual cells.
            this.m_eventLogsList.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryMemoEdit1,
                this.repositoryMemoEdit2});
            this.m_eventLogsList.Size = new Size(1193, 677);
            this.m_eventLogsList.TabIndex = 36;
            this.m_eventLogsList.ViewCollection.AddRange(new BaseView[] {
                this.m_eventLogsView});
            //
            // m_eventLogsView
            //
            this.m_eventLogsView.Appearance.ColumnFilterButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_eventLogsView.Appearance.ColumnFilterButtonActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.m_eventLogsView.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            // Focused and selected rows use the system highlight colours with a vertical gradient,
            // so the rows chosen for deletion stand out.
            this.m_eventLogsView.Appearance.FocusedRow.BackColor = SystemColors.Highlight;
            this.m_eventLogsView.Appearance.FocusedRow.BackColor2 = SystemColors.HotTrack;
            this.m_eventLogsView.Appearance.FocusedRow.ForeColor = SystemColors.HighlightText;
            this.m_eventLogsView.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_eventLogsView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_eventLogsView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_eventLogsView.Appearance.FocusedRow.Options.UseTextOptions = true;
            this.m_eventLogsView.Appearance.FocusedRow.TextOptions.Trimming = Trimming.None;
            this.m_eventLogsView.Appearance.GroupRow.TextOptions.Trimming = Trimming.None;
            this.m_eventLogsView.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_eventLogsView.Appearance.Row.TextOptions.Trimming = Trimming.None;
            this.m_eventLogsView.Appearance.SelectedRow.BackColor = SystemColors.Highlight;
            this.m_eventLogsView.Appearance.SelectedRow.BackColor2 = SystemColors.HotTrack;
            this.m_eventLogsView.Appearance.SelectedRow.ForeColor = SystemColors.HighlightText;
            this.m_eventLogsView.Appearance.SelectedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_eventLogsView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_eventLogsView.Appearance.SelectedRow.Options.UseForeColor = true;
            // Eight columns in total; RecordedUTCColumn is the only one not made visible here.
            this.m_eventLogsView.Columns.AddRange(new GridColumn[] {
                this.EventLogIDColumn,
                this.AppNameColumn,
                this.AppVersionColumn,
                this.EventCodeColumn,
                this.EventDescColumn,
                this.EventTypeColumn,
                this.EventDateColumn,
                this.RecordedUTCColumn});
            this.m_eventLogsView.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.m_eventLogsView.GridControl = this.m_eventLogsList;
            this.m_eventLogsView.Name = StringTable.GetString2(578761);
            // User grouping is turned off and the group panel hidden, although BindEventLogData
            // still adds a count group summary when none exists.
            this.m_eventLogsView.OptionsCustomization.AllowGroup = false;
            // Required by deleteSelectedBtn_ItemClick, which deletes every selected non-group row.
            this.m_eventLogsView.OptionsSelection.MultiSelect = true;
            this.m_eventLogsView.OptionsView.ShowGroupPanel = false;
            this.m_eventLogsView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_eventLogsView.OptionsView.EnableAppearanceOddRow = true;
            // Rows grow to fit their content instead of clipping text to a single line.
            this.m_eventLogsView.OptionsView.RowAutoHeight = true;
            // Three view events carry the custom behaviour: icon and local-time drawing, the popup
            // editor for long values, and the layout-changed flag.
            this.m_eventLogsView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.m_eventLogsView_CustomDrawCell);
            this.m_eventLogsView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.m_eventLogsView_CustomRowCellEdit);
            this.m_eventLogsView.Layout += new EventHandler(this.m_eventLogsView_Layout);
            //
            // EventLogIDColumn
            //
            this.EventLogIDColumn.FieldName = StringTable.GetString2(578776);
            // Each FieldName must match a column of the bound table for the grid column to show
            // data.
            this.EventLogIDColumn.Name = StringTable.GetString2(578776);
            this.EventLogIDColumn.Caption = StringTable.GetString2(578781);
            this.EventLogIDColumn.Visible = true;
            // VisibleIndex values 0 to 6 set the initial left-to-right order; BindEventLogData
            // later forces one column to index 0 and a saved layout may reorder the rest.
            this.EventLogIDColumn.VisibleIndex = 0;
            //
            // AppNameColumn
            //
            this.AppNameColumn.FieldName = StringTable.GetString2(578588);
            this.AppNameColumn.Name = StringTable.GetString2(578563);
            this.AppNameColumn.Caption = StringTable.GetString2(534800);
            this.AppNameColumn.Visible = true;
            this.AppNameColumn.VisibleIndex = 1;
            //
            // AppVersionColumn
            //
            this.AppVersionColumn.FieldName = StringTable.GetString2(534065);
            this.AppVersionColumn.Name = StringTable.GetString2(534065);
            this.AppVersionColumn.Caption = StringTable.GetString2(534016);
            this.AppVersionColumn.Visible = true;
            this.AppVersionColumn.VisibleIndex = 2;
            //
            // EventCodeColumn
            //
            this.EventCodeColumn.FieldName = StringTable.GetString2(534473);
            this.EventCodeColumn.Name = StringTable.GetString2(534423);
            this.EventCodeColumn.Caption = StringTable.GetString2(532925);
            this.EventCodeColumn.Visible = true;
            this.EventCodeColumn.VisibleIndex = 3;
            //
            // EventDescColumn
            //
            this.EventDescColumn.FieldName = StringTable.GetString2(532903);
            this.EventDescColumn.Name = StringTable.GetString2(532903);
            this.EventDescColumn.Caption = StringTable.GetString2(537373);
            this.EventDescColumn.Visible = true;
            this.EventDescColumn.VisibleIndex = 4;
            //
            // EventTypeColumn
            //
            this.EventTypeColumn.FieldName = StringTable.GetString2(536781);
            this.EventTypeColumn.Name = StringTable.GetString2(536781);
            this.EventTypeColumn.Caption = StringTable.GetString2(584767);
            this.EventTypeColumn.Visible = true;
            this.EventTypeColumn.VisibleIndex = 5;
            //
            // EventDateColumn
            //
            this.EventDateColumn.FieldName = StringTable.GetString2(584368);
            // Custom format at design time; BindEventLogData replaces it with a DateTime format
            // for every column whose data type is DateTime.
            this.EventDateColumn.DisplayFormat.FormatType = FormatType.Custom;
            this.EventDateColumn.Name = StringTable.GetString2(584368);
            this.EventDateColumn.Caption = StringTable.GetString2(582394);
            this.EventDateColumn.Visible = true;
            this.EventDateColumn.VisibleIndex = 6;
            //
            // RecordedUTCColumn
            //
            this.RecordedUTCColumn.FieldName = StringTable.GetString2(582364);
            this.RecordedUTCColumn.Name = StringTable.GetString2(582364);
            // With Visible never set, this column starts hidden until a saved layout or the user
            // shows it.
            this.RecordedUTCColumn.Caption = StringTable.GetString2(582149);
            //
            // repositoryMemoEdit1
            //
            this.repositoryMemoEdit1.Name = StringTable.GetString2(582626);
            //
            // repositoryMemoEdit2
            //
            this.repositoryMemoEdit2.AutoHeight = false;
            // Popup memo editor for cells with long text; AutoHeight is off and its popup size is
            // set per cell in m_eventLogsView_CustomRowCellEdit.
            this.repositoryMemoEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.repositoryMemoEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryMemoEdit2.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.repositoryMemoEdit2.Name = StringTable.GetString2(582607);
            this.repositoryMemoEdit2.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Flat;
            this.repositoryMemoEdit2.ScrollBars = ScrollBars.Vertical;
            this.repositoryMemoEdit2.ShowIcon = false;
            //
            // label1
            //
            this.label1.Location = new Point(7, 6);
            this.label1.Name = StringTable.GetString2(585839);
            this.label1.Size = new Size(57, 23);
            this.label1.TabIndex = 15;
            //
            // settingsBtn
            //
            this.settingsBtn.FlatStyle = FlatStyle.System;
            this.settingsBtn.Location = new Point(641, 2);
            this.settingsBtn.Name = StringTable.GetString2(585801);
            this.settingsBtn.Size = new Size(47, 24);
            this.settingsBtn.TabIndex = 16;
            this.settingsBtn.Text = StringTable.GetString2(585798);
            //
            // applyFilterTxt
            //
            this.applyFilterTxt.Location = new Point(333, 1);
            this.applyFilterTxt.Name = StringTable.GetString2(585783);
            this.applyFilterTxt.Size = new Size(260, 23);
            this.applyFilterTxt.TabIndex = 17;
            //
            // tipsBtn
            //
            this.tipsBtn.AutoSize = true;
            this.tipsBtn.Location = new Point(599, 2);
            this.tipsBtn.Name = StringTable.GetString2(527811);
            this.tipsBtn.Size = new Size(28, 23);
            this.tipsBtn.TabIndex = 20;
            this.tipsBtn.Text = StringTable.GetString2(586436);
            this.tipsBtn.UseVisualStyleBackColor = true;
            //
            // defaultFilterChk
            //
            this.defaultFilterChk.AutoSize = true;
            this.defaultFilterChk.Location = new Point(349, 6);
            this.defaultFilterChk.Name = StringTable.GetString2(586512);
            this.defaultFilterChk.Size = new Size(48, 17);
            this.defaultFilterChk.TabIndex = 24;
            this.defaultFilterChk.Text = StringTable.GetString2(585934);
            this.defaultFilterChk.UseVisualStyleBackColor = true;
            this.defaultFilterChk.Visible = false;
            //
            // toolsPanel
            //
            this.toolsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.toolsPanel.Location = new Point(10, 32);
            this.toolsPanel.Name = StringTable.GetString2(585918);
            this.toolsPanel.Size = new Size(758, 314);
            this.toolsPanel.TabIndex = 25;
            //
            // filterPanel
            //
            this.filterPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.filterPanel.Location = new Point(0, 25);
            this.filterPanel.Name = StringTable.GetString2(585870);
            this.filterPanel.Padding = new Padding(0, 3, 0, 0);
            this.filterPanel.Size = new Size(758, 289);
            this.filterPanel.TabIndex = 24;
            //
            // ribbonControl1
            //
            this.ribbonControl1.Controller = this.dockingController;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.ribbonImageCollection1;
            // Items listed here belong to the ribbon's item manager; the page groups and the
            // status bar further down only hold links to them.
            this.ribbonControl1.Items.AddRange(new BarItem[] {
                this.ribbonControl1.ExpandCollapseItem,
                this.importBtn,
                this.refreshBtn,
                this.statusLbl,
                this.exportBtn,
                this.purgeBtn,
                this.todayEventLogViewBtn,
                this.oneDayEventLogViewBtn,
                this.sevenEventLogViewBtn,
                this.thirtyEventLogViewBtn,
                this.sixtyEventLogViewBtn,
                this.allEventLogViewBtn,
                this.filterLbl,
                this.ninetyEventLogViewBtn,
                this.oneEightyEventLogViewBtn,
                this.threeSixtyEventLogViewBtn,
                this.deleteBtn,
                this.deleteSelectedBtn});
            // Large images come from imageCollection1, whose ImageSize is 32 by 32, and regular
            // ones from ribbonImageCollection1; both load keys for indexes 0 to 5.
            this.ribbonControl1.LargeImages = this.imageCollection1;
            this.ribbonControl1.Location = new Point(0, 0);
            // Kept one above the highest Id assigned in this method (19), so items added later
            // receive an Id not already in use.
            this.ribbonControl1.MaxItemId = 20;
            this.ribbonControl1.Name = StringTable.GetString2(582569);
            // The expand-collapse menu, application button, display options, expand-collapse
            // button and quick access toolbar are all switched off, leaving only the page tabs and
            // groups.
            this.ribbonControl1.OptionsExpandCollapseMenu.EnableExpandCollapseMenu = DefaultBoolean.False;
            // Only ribbonLicManagementPage is added to the ribbon; it carries the tools group and
            // the day range group.
            this.ribbonControl1.Pages.AddRange(new RibbonPage[] {
                this.ribbonLicManagementPage});
            this.ribbonControl1.ShowApplicationButton = DefaultBoolean.False;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersInFormCaption = DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new Size(1198, 126);
            // Links the ribbon to ribbonStatusBar1, which shows statusLbl and filterLbl.
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            //
            // dockingController
            //
            this.dockingController.AppearancesRibbon.Item.Normal.Options.UseFont = true;
            this.dockingController.PropertiesBar.AllowLinkLighting = false;
            this.dockingController.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            //
            // ribbonImageCollection1
            //
            this.ribbonImageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(StringTable.GetString2(580781))));
            this.ribbonImageCollection1.Images.SetKeyName(0, StringTable.GetString2(580722));
            this.ribbonImageCollection1.Images.SetKeyName(1, StringTable.GetString2(580642));
            this.ribbonImageCollection1.Images.SetKeyName(2, StringTable.GetString2(581082));
            this.ribbonImageCollection1.Images.SetKeyName(3, StringTable.GetString2(581036));
            this.ribbonImageCollection1.Images.SetKeyName(4, StringTable.GetString2(579106));
            this.ribbonImageCollection1.Images.SetKeyName(5, StringTable.GetString2(579073));
            //
            // importBtn
            //
            this.importBtn.Caption = StringTable.GetString2(579556);
            this.importBtn.Id = 0;
            // ImageIndex and LargeImageIndex pick the same position in the two image collections,
            // whose keys are set in the same order, so each button shows the same picture in both
            // sizes.
            this.importBtn.ImageOptions.ImageIndex = 0;
            this.importBtn.ImageOptions.LargeImageIndex = 0;
            this.importBtn.Name = StringTable.GetString2(579519);
            toolTipTitleItem1.Text = StringTable.GetString2(579498);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = StringTable.GetString2(579503);
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.importBtn.SuperTip = superToolTip1;
            this.importBtn.ItemClick += new ItemClickEventHandler(this.importBtn_ItemClick);
            //
            // refreshBtn
            //
            this.refreshBtn.Caption = StringTable.GetString2(579464);
            this.refreshBtn.Id = 1;
            this.refreshBtn.ImageOptions.ImageIndex = 3;
            this.refreshBtn.ImageOptions.LargeImageIndex = 3;
            this.refreshBtn.Name = StringTable.GetString2(579456);
            toolTipTitleItem2.Text = StringTable.GetString2(579464);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = StringTable.GetString2(579454);
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.refreshBtn.SuperTip = superToolTip2;
            this.refreshBtn.ItemClick += new ItemClickEventHandler(this.refreshBtn_ItemClick);
            //
            // statusLbl
            //
            this.statusLbl.Caption = StringTable.GetString2(579417);
            this.statusLbl.Id = 4;
            this.statusLbl.Name = StringTable.GetString2(579369);
            //
            // exportBtn
            //
            this.exportBtn.Caption = StringTable.GetString2(578786);
            this.exportBtn.Id = 5;
            this.exportBtn.ImageOptions.ImageIndex = 1;
            this.exportBtn.ImageOptions.LargeImageIndex = 1;
            this.exportBtn.Name = StringTable.GetString2(527295);
            toolTipTitleItem3.Text = StringTable.GetString2(527274);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = StringTable.GetString2(526554);
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.exportBtn.SuperTip = superToolTip3;
            this.exportBtn.ItemClick += new ItemClickEventHandler(this.exportBtn_ItemClick);
            //
            // purgeBtn
            //
            this.purgeBtn.Caption = StringTable.GetString2(526377);
            this.purgeBtn.Id = 6;
            this.purgeBtn.ImageOptions.ImageIndex = 2;
            this.purgeBtn.ImageOptions.LargeImageIndex = 2;
            this.purgeBtn.Name = StringTable.GetString2(526804);
            toolTipTitleItem4.Text = StringTable.GetString2(578997);
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = StringTable.GetString2(525656);
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.purgeBtn.SuperTip = superToolTip4;
            this.purgeBtn.ItemClick += new ItemClickEventHandler(this.purgeBtn_ItemClick);
            //
            // todayEventLogViewBtn
            //
            this.todayEventLogViewBtn.Caption = StringTable.GetString2(587068);
            // Radio style within GroupIndex 1 makes the day range items mutually exclusive; the
            // same pattern repeats for each day item below.
            this.todayEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.todayEventLogViewBtn.GroupIndex = 1;
            this.todayEventLogViewBtn.Id = 7;
            this.todayEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.todayEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.todayEventLogViewBtn.Name = StringTable.GetString2(587058);
            this.todayEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.todayEventLogViewBtn_ItemClick);
            //
            // oneDayEventLogViewBtn
            //
            this.oneDayEventLogViewBtn.Caption = StringTable.GetString2(587034);
            this.oneDayEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.oneDayEventLogViewBtn.GroupIndex = 1;
            this.oneDayEventLogViewBtn.Id = 8;
            this.oneDayEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.oneDayEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.oneDayEventLogViewBtn.Name = StringTable.GetString2(587010);
            this.oneDayEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.oneDayEventLogViewBtn_ItemClick);
            //
            // sevenEventLogViewBtn
            //
            this.sevenEventLogViewBtn.Caption = StringTable.GetString2(586465);
            this.sevenEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.sevenEventLogViewBtn.GroupIndex = 1;
            this.sevenEventLogViewBtn.Id = 9;
            this.sevenEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.sevenEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.sevenEventLogViewBtn.Name = StringTable.GetString2(578886);
            this.sevenEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.sevenEventLogViewBtn_ItemClick);
            //
            // thirtyEventLogViewBtn
            //
            this.thirtyEventLogViewBtn.Caption = StringTable.GetString2(585461);
            this.thirtyEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.thirtyEventLogViewBtn.GroupIndex = 1;
            this.thirtyEventLogViewBtn.Id = 10;
            this.thirtyEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.thirtyEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.thirtyEventLogViewBtn.Name = StringTable.GetString2(585557);
            this.thirtyEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.thirtyEventLogViewBtn_ItemClick);
            //
            // sixtyEventLogViewBtn
            //
            this.sixtyEventLogViewBtn.Caption = StringTable.GetString2(578931);
            this.sixtyEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.sixtyEventLogViewBtn.GroupIndex = 1;
            this.sixtyEventLogViewBtn.Id = 11;
            this.sixtyEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.sixtyEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.sixtyEventLogViewBtn.Name = StringTable.GetString2(530392);
            this.sixtyEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.sixtyEventLogViewBtn_ItemClick);
            //
            // allEventLogViewBtn
            //
            this.allEventLogViewBtn.Caption = StringTable.GetString2(530377);
            this.allEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.allEventLogViewBtn.GroupIndex = 1;
            this.allEventLogViewBtn.Id = 12;
            this.allEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.allEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.allEventLogViewBtn.Name = StringTable.GetString2(530381);
            this.allEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.allEventLogViewBtn_ItemClick);
            //
            // filterLbl
            //
            this.filterLbl.Alignment = BarItemLinkAlignment.Right;
            // Right alignment keeps the filter description at the far end of the status bar,
            // opposite statusLbl.
            this.filterLbl.Caption = StringTable.GetString2(530375);
            this.filterLbl.Id = 13;
            this.filterLbl.Name = StringTable.GetString2(530297);
            //
            // ninetyEventLogViewBtn
            //
            this.ninetyEventLogViewBtn.Caption = StringTable.GetString2(534840);
            this.ninetyEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.ninetyEventLogViewBtn.GroupIndex = 1;
            this.ninetyEventLogViewBtn.Id = 15;
            this.ninetyEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.ninetyEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.ninetyEventLogViewBtn.Name = StringTable.GetString2(536735);
            this.ninetyEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.ninetyEventLogViewBtn_ItemClick);
            //
            // oneEightyEventLogViewBtn
            //
            this.oneEightyEventLogViewBtn.Caption = StringTable.GetString2(536691);
            this.oneEightyEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.oneEightyEventLogViewBtn.GroupIndex = 1;
            this.oneEightyEventLogViewBtn.Id = 16;
            this.oneEightyEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.oneEightyEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.oneEightyEventLogViewBtn.Name = StringTable.GetString2(536654);
            this.oneEightyEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.oneEightyEventLogViewBtn_ItemClick);
            //
            // threeSixtyEventLogViewBtn
            //
            this.threeSixtyEventLogViewBtn.Caption = StringTable.GetString2(537083);
            this.threeSixtyEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.threeSixtyEventLogViewBtn.GroupIndex = 1;
            this.threeSixtyEventLogViewBtn.Id = 17;
            this.threeSixtyEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.threeSixtyEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.threeSixtyEventLogViewBtn.Name = StringTable.GetString2(543562);
            this.threeSixtyEventLogViewBtn.ItemClick += new ItemClickEventHandler(this.threeSixtyEventLogViewBtn_ItemClick);
            //
            // deleteBtn
            //
            this.deleteBtn.Caption = StringTable.GetString2(543548);
            this.deleteBtn.Id = 18;
            this.deleteBtn.ImageOptions.ImageIndex = 4;
            this.deleteBtn.ImageOptions.LargeImageIndex = 4;
            this.deleteBtn.Name = StringTable.GetString2(581750);
            toolTipTitleItem5.Text = StringTable.GetString2(581718);
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = StringTable.GetString2(581679);
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.deleteBtn.SuperTip = superToolTip5;
            this.deleteBtn.ItemClick += new ItemClickEventHandler(this.deleteBtn_ItemClick);
            //
            // deleteSelectedBtn
            //
            this.deleteSelectedBtn.Caption = StringTable.GetString2(582129);
            this.deleteSelectedBtn.Id = 19;
            this.deleteSelectedBtn.ImageOptions.ImageIndex = 5;
            this.deleteSelectedBtn.ImageOptions.LargeImageIndex = 5;
            this.deleteSelectedBtn.Name = StringTable.GetString2(582030);
            this.deleteSelectedBtn.ItemClick += new ItemClickEventHandler(this.deleteSelectedBtn_ItemClick);
            //
            // imageCollection1
            //
            this.imageCollection1.ImageSize = new Size(32, 32);
            // Same six keys in the same order as ribbonImageCollection1, so an index refers to the
            // same picture in both collections.
            this.imageCollection1.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(StringTable.GetString2(581958))));
            this.imageCollection1.Images.SetKeyName(0, StringTable.GetString2(580722));
            this.imageCollection1.Images.SetKeyName(1, StringTable.GetString2(580642));
            this.imageCollection1.Images.SetKeyName(2, StringTable.GetString2(581082));
            this.imageCollection1.Images.SetKeyName(3, StringTable.GetString2(581036));
            this.imageCollection1.Images.SetKeyName(4, StringTable.GetString2(579106));
            this.imageCollection1.Images.SetKeyName(5, StringTable.GetString2(579073));
            //
            // ribbonLicManagementPage
            //
            this.ribbonLicManagementPage.Groups.AddRange(new RibbonPageGroup[] {
                this.ribbonLicToolsPageGroup,
                this.ribbonViewPageGroup});
            this.ribbonLicManagementPage.Name = StringTable.GetString2(581882);
            this.ribbonLicManagementPage.Text = StringTable.GetString2(581821);
            //
            // ribbonLicToolsPageGroup
            //
            this.ribbonLicToolsPageGroup.ItemLinks.Add(this.importBtn);
            this.ribbonLicToolsPageGroup.ItemLinks.Add(this.exportBtn);
            this.ribbonLicToolsPageGroup.ItemLinks.Add(this.purgeBtn);
            this.ribbonLicToolsPageGroup.ItemLinks.Add(this.deleteBtn);
            this.ribbonLicToolsPageGroup.ItemLinks.Add(this.deleteSelectedBtn);
            this.ribbonLicToolsPageGroup.ItemLinks.Add(this.refreshBtn);
            this.ribbonLicToolsPageGroup.Name = StringTable.GetString2(581760);
            this.ribbonLicToolsPageGroup.Text = StringTable.GetString2(579017);
            //
            // ribbonViewPageGroup
            //
            this.ribbonViewPageGroup.ItemLinks.Add(this.todayEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.oneDayEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.sevenEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.thirtyEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.sixtyEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.ninetyEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.oneEightyEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.threeSixtyEventLogViewBtn);
            this.ribbonViewPageGroup.ItemLinks.Add(this.allEventLogViewBtn);
            this.ribbonViewPageGroup.Name = StringTable.GetString2(525028);
            this.ribbonViewPageGroup.Text = StringTable.GetString2(531552);
            //
            // ribbonStatusBar1
            //
            this.ribbonStatusBar1.ItemLinks.Add(this.statusLbl);
            // statusLbl shows the counts set by BindEventLogData and filterLbl shows the filter
            // text set by ApplyDaysFilter.
            this.ribbonStatusBar1.ItemLinks.Add(this.filterLbl);
            this.ribbonStatusBar1.Location = new Point(0, 781);
            this.ribbonStatusBar1.Name = StringTable.GetString2(531740);
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new Size(1198, 27);
            //
            // CountLbl
            //
            this.CountLbl.Caption = StringTable.GetString2(579417);
            this.CountLbl.Id = 4;
            this.CountLbl.Name = StringTable.GetString2(529976);
            //
            // viewRibbonPage
            //
            this.viewRibbonPage.Groups.AddRange(new RibbonPageGroup[] {
                this.viewPage});
            this.viewRibbonPage.Name = StringTable.GetString2(529935);
            this.viewRibbonPage.Text = StringTable.GetString2(581821);
            //
            // viewPage
            //
            this.viewPage.ItemLinks.Add(this.barButtonItem1);
            this.viewPage.ItemLinks.Add(this.barButtonItem2);
            this.viewPage.Name = StringTable.GetString2(579060);
            this.viewPage.Text = StringTable.GetString2(579017);
            //
            // barButtonItem1
            //
            this.barButtonItem1.Caption = StringTable.GetString2(578997);
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.ImageOptions.ImageIndex = 2;
            this.barButtonItem1.ImageOptions.LargeImageIndex = 2;
            this.barButtonItem1.Name = StringTable.GetString2(578976);
            //
            // barButtonItem2
            //
            this.barButtonItem2.Caption = StringTable.GetString2(579464);
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.ImageOptions.ImageIndex = 5;
            this.barButtonItem2.ImageOptions.LargeImageIndex = 5;
            this.barButtonItem2.Name = StringTable.GetString2(578975);
            //
            // hiddenSixtyEventLogViewBtn
            //
            this.hiddenSixtyEventLogViewBtn.Checked = true;
            this.hiddenSixtyEventLogViewBtn.Caption = StringTable.GetString2(578931);
            this.hiddenSixtyEventLogViewBtn.CheckStyle = BarCheckStyles.Radio;
            this.hiddenSixtyEventLogViewBtn.GroupIndex = 1;
            this.hiddenSixtyEventLogViewBtn.Id = 11;
            this.hiddenSixtyEventLogViewBtn.ItemAppearance.Normal.ForeColor = Color.FromArgb(77, 130, 184);
            this.hiddenSixtyEventLogViewBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.hiddenSixtyEventLogViewBtn.Name = StringTable.GetString2(582559);
            //
            // EventLogsFrm
            //
            this.AutoScaleBaseSize = new Size(5, 14);
            // Client size matches the ribbon width of 1198 and the status bar's bottom edge, 781
            // plus 27 giving 808.
            this.ClientSize = new Size(1198, 808);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.listingPanel);
            this.IconOptions.Icon = ((Icon)(resources.GetObject(StringTable.GetString2(582523))));
            this.Name = StringTable.GetString2(582482);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(582479);
            // Load restores and FormClosing saves the form size, location and grid layout, so the
            // two handlers work as a pair.
            this.FormClosing += new FormClosingEventHandler(this.EventLogsFrm_FormClosing);
            this.Load += new EventHandler(this.EventLogsFrm_Load);
            this.listingPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.m_eventLogsList)).EndInit();
            ((ISupportInitialize)(this.m_eventLogsView)).EndInit();
            ((ISupportInitialize)(this.repositoryMemoEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryMemoEdit2)).EndInit();
            ((ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((ISupportInitialize)(this.dockingController)).EndInit();
            ((ISupportInitialize)(this.ribbonImageCollection1)).EndInit();
            ((ISupportInitialize)(this.imageCollection1)).EndInit();
            // Ends the suspension started before the property block; PerformLayout then lays out
            // the anchored panel and docked grid once with the final sizes.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns the event log query for the current days filter.
        /// </summary>
        private string GetLogData()
        {
            // The only input is m_daysFilter, so the result follows the last value passed to
            // ApplyDaysFilter.
            return GetLogQuery(m_daysFilter);
        }

        /// <summary>
        /// Returns the event log query for the events of the last days.
        /// </summary>
        private string GetLogQuery(int days)
        {
            string sqlServerStatement = string.Empty;
            string dateFilter = string.Empty;

            // A negative days value means no date limit and yields an empty string, which callers
            // treat as "all entries". Zero builds a condition based on the start of today.
            if (days > -1)
            {
                try
                {
                    // Example: days 0 gives midnight at the start of the current day, while days 7
                    // at 10:30 gives 10:30 seven days earlier, because Now is used for every
                    // positive value.
                    System.DateTime currentTime = days == 0 ? System.DateTime.Today : System.DateTime.Now;
                    currentTime = currentTime.Subtract(new System.TimeSpan(days, 0, 0, 0));
                    // The limit is formatted with the date-time pattern held by
                    // m_queriesMgr.sqlSettings before FormatSql places it into the condition.
                    dateFilter = currentTime.ToString(m_queriesMgr.sqlSettings.sqlDateTimeFormat);
                    sqlServerStatement = m_queriesMgr.FormatSql(StringTable.GetString2(541911), StringTable.GetString2(541784), StringTable.GetString2(548656), dateFilter);
                    return sqlServerStatement;
                }
                catch (Exception exc)
                {
                    // A formatting failure is logged and falls through to the empty-string return
                    // below.
                    TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(548652), 30, StringTable.GetString2(548633));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the event log query for a date range.
        /// </summary>
        private string GetLogDateRangeQuery(DateTime from, DateTime to)
        {
            string sqlServerStatement = string.Empty;

            // A to value of DateTime.MinValue gives an empty string; the from value is not
            // checked.
            if (to != DateTime.MinValue)
            {
                try
                {
                    string fromInstance = from.ToString(m_queriesMgr.sqlSettings.sqlDateValueFormat);
                    // One day is added to the upper bound before formatting; a range picked as day
                    // A to day B yields bounds formatted for day A and for the day after B.
                    DateTime toDate = to.AddDays(1d);
                    string toInstance = toDate.ToString(m_queriesMgr.sqlSettings.sqlDateValueFormat);
                    // The two AddWhereEntry calls use the same field and differ in the value and
                    // their last argument; GetWhereClause joins them into one clause, which is
                    // what this method returns.
                    IsSqlStatementBuilder sqlStatementBuilder = new IsSqlStatementBuilder(ZallaTraFactory.SqlSyntax.Sql);
                    sqlStatementBuilder.AddWhereEntry(StringTable.GetString2(548093), fromInstance, StringTable.GetString2(548046), IsSqlStatementBuilder.SqlType.SqlDate, true, StringTable.GetString2(547900));
                    sqlStatementBuilder.AddWhereEntry(StringTable.GetString2(548093), toInstance, StringTable.GetString2(548046), IsSqlStatementBuilder.SqlType.SqlDate, true, StringTable.GetString2(548342));
                    string builtStatement = sqlStatementBuilder.GetWhereClause();
                    m_queriesMgr.FormatSql(StringTable.GetString2(548328), StringTable.GetString2(548093), StringTable.GetString2(547900), toInstance);
                    sqlServerStatement = builtStatement;
                    return sqlServerStatement;
                }
                catch (Exception exception)
                {
                    // Errors are logged and the method returns an empty string.
                    TelroNex.m_evtLog.WriteException(exception, StringTable.GetString2(548312), 30, StringTable.GetString2(548309));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the first value of the event log query result.
        /// </summary>
        private long GetDevID(QlmLicense qlmLicense)
        {
            // Stays -1 when no rows come back, when ParseResults reports failure, or when an
            // exception is thrown.
            long retVal = -1;
            // Starts from the same age filter as the list itself, so the value read depends on
            // m_daysFilter.
            string sqlQuery = GetLogData();

            try
            {
                // The extra text is inserted only between a non-empty filter and the next
                // condition, so with the all filter the query begins directly with that condition.
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery + StringTable.GetString2(548295);
                }
                // retVal is still -1 here, so this condition is always formatted with -1.
                sqlQuery = sqlQuery + string.Format(StringTable.GetString2(548285), retVal);

                string xmlData = string.Empty;
                string response = string.Empty;
                // Passes 1 where RefreshEventLogList passes m_maxMsgBytes; xmlData receives the
                // data and response the status text that ParseResults reads.
                response = qlmLicense.GetDataSetEx(string.Empty, StringTable.GetString2(548187), sqlQuery, 1, ref xmlData);

                ILicenseInfo licenseInfo = new LicenseInfo();
                string errMsg = string.Empty;
                TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(548249), response), 60, StringTable.GetString2(548206));

                // xmlData is only loaded when ParseResults accepts the response.
                if (qlmLicense.ParseResults(response, ref licenseInfo, ref errMsg))
                {
                    DataSet devSet = QlmXmlUtils.LoadDataSetFromXml(xmlData);
                    if (devSet != null && devSet.Tables.Count > 0)
                    {
                        DataTable lt_itemRowsTable = devSet.Tables[0];
                        if (lt_itemRowsTable != null && lt_itemRowsTable.Rows.Count > 0)
                        {
                            // Only the first row is used; Convert.ToInt64 accepts both int and
                            // long values, while a DBNull value throws and ends up in the catch
                            // below.
                            retVal = Convert.ToInt64(devSet.Tables[0].Rows[0][StringTable.GetString2(548105)]);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The message includes the query and, when present, the inner exception's message;
                // the ?. operator yields null otherwise, which concatenation treats as empty.
                string errorMsg = string.Format(StringTable.GetString2(548097), sqlQuery, exc.Message + exc.InnerException?.Message);
                TelroNex.m_evtLog.WriteError(errorMsg, 65, StringTable.GetString2(548206));
                // Unlike GetLogQuery, failures here are shown to the user as well as logged.
                MessageBox.Show(this, errorMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Queries the event logs from the server in chunks and binds them to the grid.
        /// </summary>
        private void RefreshEventLogList()
        {
            // The splash, the license client and the merged result are declared outside the try
            // blocks so the loop and the finally clauses can reach them.
            SplashScreenManager lp_splash = null;
            string xmlData = string.Empty;
            string response = string.Empty;
            QlmLicense qlmLicense = null;
            DataSet eventSet = null;
            // Id of the last row of the latest chunk; a value above 0 requests another chunk, and
            // it is cleared before each follow-up request so a chunk without rows ends the loop.
            long lastEventId = 0;
            ILicenseInfo licenseInfo = null;
            string errorMsg = string.Empty;

            try
            {
                // Places the wait form near the centre of this form by subtracting fixed offsets
                // from the centre point.
                Point lp_splashLocation = new Point(this.Left + this.Width / 2 - 123, this.Top + this.Height / 2 - 36);

                TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(547340), 40, StringTable.GetString2(545888));
                // Created with this form as parent; ShowWaitForm is called later inside the try,
                // so the finally blocks can close and dispose it.
                lp_splash = new SplashScreenManager(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Default, lp_splashLocation);

                try
                {
                    xmlData = string.Empty;
                    // baseQuery keeps the plain age filter so follow-up requests can rebuild the
                    // query from it instead of appending to the previous query.
                    string baseQuery = GetLogData();
                    string sqlQuery = baseQuery;

                    try
                    {
                        try
                        {
                            lp_splash.ShowWaitForm();

                            // A new client is set up for each refresh with the profile's URL,
                            // admin key and proxy settings, and is reused for GetDevID and every
                            // chunk request.
                            qlmLicense = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                            qlmLicense.DefaultWebServiceUrl = m_wsProfile.Url;
                            qlmLicense.AdminEncryptionKey = m_wsProfile.AdminEncryptionKey;
                            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicense, QlmProxyData.proxyData, m_wsProfile.WSCredentials);
                            TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(552863), sqlQuery), 45, StringTable.GetString2(545888));
                            eventSet = null;
                            lastEventId = 0;
                            // Read once per refresh; every chunk condition below is formatted with
                            // this value.
                            long devId = GetDevID(qlmLicense);

                            do
                            {
                                // First pass: the age filter plus a condition formatted from devId
                                // alone.
                                if (lastEventId == 0)
                                {
                                    if (!string.IsNullOrEmpty(sqlQuery))
                                    {
                                        sqlQuery = sqlQuery + StringTable.GetString2(552782);
                                    }
                                    sqlQuery = sqlQuery + string.Format(StringTable.GetString2(552758), devId);
                                }
                                else
                                {
                                    // Follow-up pass: starts again from baseQuery and formats the
                                    // condition with both the last seen id and devId. Example: if
                                    // the first chunk ends with id 500, this pass formats 500; if
                                    // that chunk is empty, lastEventId stays 0 and the loop stops.
                                    sqlQuery = baseQuery;
                                    if (!string.IsNullOrEmpty(sqlQuery))
                                    {
                                        sqlQuery = sqlQuery + StringTable.GetString2(552782);
                                    }
                                    sqlQuery = sqlQuery + string.Format(StringTable.GetString2(552084), lastEventId, devId);
                                    lastEventId = 0;
                                }

                                // xmlData is overwritten by every call, so each chunk is loaded
                                // into its own DataSet before the next request.
                                response = qlmLicense.GetDataSetEx(string.Empty, StringTable.GetString2(552038), sqlQuery, m_maxMsgBytes, ref xmlData);

                                licenseInfo = new LicenseInfo();
                                errorMsg = string.Empty;
                                TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(552313), response), 50, StringTable.GetString2(545888));

                                // On success the chunk is parsed; on failure the wait form closes
                                // and the error is shown, and since lastEventId is 0 at that point
                                // the loop ends and whatever was merged so far is still bound.
                                if (qlmLicense.ParseResults(response, ref licenseInfo, ref errorMsg))
                                {
                                    DataSet chunkSet = QlmXmlUtils.LoadDataSetFromXml(xmlData);
                                    if (chunkSet != null && chunkSet.Tables.Count > 0)
                                    {
                                        DataTable lt_itemRowsTable = chunkSet.Tables[0];
                                        if (lt_itemRowsTable != null && lt_itemRowsTable.Rows.Count > 0)
                                        {
                                            // The last row's id becomes lastEventId, which the
                                            // next request formats into its condition.
                                            int lastRow = chunkSet.Tables[0].Rows.Count - 1;
                                            // The stored value is unboxed as int and then widened
                                            // to the long lastEventId.
                                            lastEventId = (int)chunkSet.Tables[0].Rows[lastRow][StringTable.GetString2(552216)];
                                            // The first chunk with rows becomes the result; later
                                            // chunks are merged into it with DataSet.Merge.
                                            if (eventSet == null)
                                            {
                                                eventSet = chunkSet;
                                            }
                                            else
                                            {
                                                eventSet.Merge(chunkSet);
                                            }
                                        }
                                    }
                                    TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(552207)), 55, StringTable.GetString2(545888));
                                }
                                else
                                {
                                    lp_splash.CloseWaitForm();
                                    MessageBox.Show(this, errorMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            while (lastEventId > 0);

                            // Runs after the loop even if no chunk had rows; eventSet is then null
                            // and BindEventLogData shows the empty status.
                            BindEventLogData(eventSet);
                        }
                        catch (Exception exc)
                        {
                            // Logged and shown together with the query that was being sent when
                            // the failure occurred.
                            string eventLogMsg = string.Format(StringTable.GetString2(550775), sqlQuery, exc.Message + exc.InnerException?.Message);
                            TelroNex.m_evtLog.WriteError(eventLogMsg, 35, StringTable.GetString2(545888));
                            MessageBox.Show(this, eventLogMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    finally
                    {
                        // The error branch inside the loop may already have closed the wait form,
                        // so it is closed here only if still visible.
                        if (lp_splash.IsSplashFormVisible)
                        {
                            lp_splash.CloseWaitForm();
                        }
                    }
                }
                finally
                {
                    // The splash manager is disposed on every path out of the inner block.
                    if (lp_splash != null)
                    {
                        lp_splash.Dispose();
                    }
                }
            }
            catch (Exception exc)
            {
                // Catches failures outside the query block, such as creating the splash manager;
                // these are only logged.
                TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(550669), 5, StringTable.GetString2(545888));
            }
        }

        /// <summary>
        /// Binds the event logs to the grid and restores the saved grid layout.
        /// </summary>
        private void BindEventLogData(DataSet ds)
        {
            string layoutFile = string.Empty;
            // Wait cursor for the whole bind; the finally block restores the default cursor on
            // every path.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The current layout is saved before the DataSource changes, so column changes
                // made by the user carry over to the restore below.
                if (m_layoutChanged)
                {
                    string layoutPath = Path.Combine(TelroNex.UserDir, StringTable.GetString2(550186));
                    m_eventLogsView.SaveLayoutToXml(layoutPath);
                }

                // A null DataSet or one without tables clears the grid and shows the empty status
                // text.
                if (ds == null || ds.Tables.Count == 0)
                {
                    m_eventLogsList.DataSource = null;
                    statusLbl.Caption = string.Format(StringTable.GetString2(549547));
                }
                else
                {
                    // DataMember is set before DataSource so the grid binds directly to the named
                    // table.
                    m_eventLogsList.DataMember = StringTable.GetString2(549521);
                    m_eventLogsList.DataSource = ds;
                    // Makes the view create its columns from the bound table now, so the column
                    // lookups below can find them.
                    m_eventLogsList.ForceInitialize();
                    layoutFile = Path.Combine(TelroNex.UserDir, StringTable.GetString2(550186));

                    // The saved layout is applied only if one already exists in the user
                    // directory.
                    if (File.Exists(layoutFile))
                    {
                        m_eventLogsView.RestoreLayoutFromXml(layoutFile);
                    }

                    // Adds a count summary only when the restored layout brought none, so repeated
                    // binds do not stack summaries.
                    if (m_eventLogsView.GroupSummary.Count == 0)
                    {
                        m_eventLogsView.GroupSummary.Add(SummaryItemType.Count, string.Empty);
                    }

                    // Layout files last written before this fixed cutoff get even and odd row
                    // colouring switched off; when no layout file exists, File.GetLastWriteTime
                    // returns a very early default time, so the branch runs in that case too.
                    DateTime layoutVersionDate = new DateTime(2017, 6, 1);
                    if (File.GetLastWriteTime(layoutFile) < layoutVersionDate)
                    {
                        m_eventLogsView.OptionsView.EnableAppearanceEvenRow = false;
                        m_eventLogsView.OptionsView.EnableAppearanceOddRow = false;
                    }

                    // Moves this column to the first visible position after the layout is
                    // restored, so it stays first whatever the saved order.
                    m_eventLogsView.Columns[StringTable.GetString2(549466)].VisibleIndex = 0;

                    // The column indexer returns null when no column has that name, and the null
                    // check then skips the hide step.
                    GridColumn hiddenColumn = m_eventLogsView.Columns[StringTable.GetString2(556930)];
                    if (hiddenColumn != null)
                    {
                        hiddenColumn.Visible = false;
                    }

                    // Every DateTime column gets the same display format and filter options, which
                    // replaces the Custom format set on EventDateColumn in Initialize when its
                    // data is DateTime.
                    foreach (GridColumn column in m_eventLogsView.Columns)
                    {
                        if (column.ColumnType == m_dateTimeType)
                        {
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            column.DisplayFormat.FormatString = StringTable.GetString2(556918);
                            column.OptionsFilter.AllowFilter = true;
                            // With ImmediateUpdateAutoFilter off, the auto filter row is not
                            // reapplied on each keystroke.
                            column.OptionsFilter.ImmediateUpdateAutoFilter = false;
                        }
                    }

                    // Best fit measures at most the first 100 rows, which bounds its cost on large
                    // logs.
                    m_eventLogsView.OptionsView.BestFitMaxRowCount = 100;
                    m_eventLogsView.BestFitColumns();
                    // Runs after best fit, so any settings the customizer restores are applied on
                    // top of the best-fit widths.
                    m_lpGridCustomizer.RestoreLayout();

                    // The count is the number of rows in the first table, not the number left
                    // visible after grid filtering.
                    statusLbl.Caption = string.Format(StringTable.GetString2(556875), ds.Tables[0].Rows.Count);
                }
            }
            catch (Exception exc)
            {
                TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(555519), 10, StringTable.GetString2(554739));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Cleared on every path, so layout events raised by the rebind itself are not
                // later counted as user changes.
                m_layoutChanged = false;
            }
        }

        /// <summary>
        /// Stores the days filter and refreshes the event logs.
        /// </summary>
        private void ApplyDaysFilter(int filter)
        {
            try
            {
                // Set first, so the refresh below and any later purge use the new value even if
                // saving the setting fails.
                m_daysFilter = filter;

                // The setting is written only when it differs, so clicking the already active
                // range does not save settings again.
                if (filter != Properties.Settings.Default.EventLogsDaysFilter)
                {
                    Properties.Settings.Default.EventLogsDaysFilter = filter;
                    Properties.Settings.Default.Save();
                }

                // A positive value is formatted into the label text; 0 and negative values each
                // use their own fixed text.
                if (filter > 0)
                {
                    filterLbl.Caption = string.Format(StringTable.GetString2(632256), filter);
                }
                else if (filter == 0)
                {
                    filterLbl.Caption = string.Format(StringTable.GetString2(632204));
                }
                else
                {
                    filterLbl.Caption = string.Format(StringTable.GetString2(632172));
                }
            }
            catch (Exception exc)
            {
                TelroNex.m_evtLog.WriteException(exc, string.Format(StringTable.GetString2(632134), filter), 25, StringTable.GetString2(632119));
            }

            // Outside the try, so the list is reloaded even when saving the setting or updating
            // the label failed.
            RefreshEventLogList();
        }

        /// <summary>
        /// Lets the user pick a custom date range.
        /// </summary>
        private bool PickCustomDateRange(ref DateTime customDateFilterFrom, ref DateTime customDateFilterTo)
        {
            bool retVal = false;

            // The dialog starts with the current range; the ref arguments are overwritten only on
            // OK, and the return value tells the caller whether they changed, so Cancel returns
            // false and leaves both dates as passed in.
            QlmDateRangePickerFrm dateRangePicker = new QlmDateRangePickerFrm(customDateFilterFrom, customDateFilterTo);
            if (dateRangePicker.ShowDialog(this) == DialogResult.OK)
            {
                customDateFilterFrom = dateRangePicker.From;
                customDateFilterTo = dateRangePicker.To;
                retVal = true;
            }
            return retVal;
        }
        #endregion

        #region private/protected event methods
        private void EventLogsFrm_Load(object sender, EventArgs e)
        {
            // Size and Location come from the settings that EventLogsFrm_FormClosing saves.
            this.Size = Properties.Settings.Default.EventLogsFrmSize;
            this.Location = Properties.Settings.Default.EventLogsFrmLocation;
            // Makes the ribbon finish creating its items before the first data load.
            ribbonControl1.ForceInitialize();
            this.BringToFront();
            TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(624572), 3, StringTable.GetString2(624497));
            // The saved days filter drives the first load; this call both sets m_daysFilter and
            // runs RefreshEventLogList.
            ApplyDaysFilter(Properties.Settings.Default.EventLogsDaysFilter);
        }

        /// <summary>
        /// Custom draws two kinds of cells: the event type column as an icon and DateTime columns
        /// as local-time text.
        /// </summary>
        private void m_eventLogsView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Skips all drawing once the form is disposed.
                if (this.IsDisposed)
                {
                    return;
                }

                // Only the event type column gets an icon, drawn across the full cell bounds.
                if (e.Column.FieldName == StringTable.GetString2(629992))
                {
                    try
                    {
                        // The text is blanked and the default drawing runs first, so the grid
                        // draws the cell background. Handled is set so the grid does not paint
                        // over the icon, and no numeric type value shows through.
                        e.DisplayText = string.Empty;
                        e.DefaultDraw();
                        e.Handled = true;
                        // Index 2 is the fallback, so a value outside the four listed types is
                        // drawn with the same icon as Information.
                        int imageIndex = 2;
                        // Casting a null or DBNull cell value throws; the inner catch logs it and
                        // the cell keeps its default background with no icon.
                        QlmApp.EventType eventType = (QlmApp.EventType)e.CellValue;

                        switch (eventType)
                        {
                            case QlmApp.EventType.Error:
                                imageIndex = 0;
                                break;
                            case QlmApp.EventType.Warning:
                                imageIndex = 1;
                                break;
                            case QlmApp.EventType.Information:
                                imageIndex = 2;
                                break;
                            case QlmApp.EventType.Verbose:
                                imageIndex = 3;
                                break;
                        }

                        // Draws from m_imageList, whose indexes 0 to 3 are loaded in Initialize.
                        e.Graphics.DrawImage(m_imageList.Images[imageIndex], e.Bounds);
                    }
                    catch (Exception exc)
                    {
                        TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(629997), 15, StringTable.GetString2(629921));
                    }
                }

                // DateTime cells with a real value are shown in local time, while null, DBNull and
                // DateTime.MinValue keep their default text; ToLocalTime leaves Local values
                // unchanged and treats Unspecified values as UTC.
                if (e.Column.ColumnType == m_dateTimeType && e.CellValue != null && e.CellValue != DBNull.Value && (DateTime)e.CellValue != DateTime.MinValue)
                {
                    DateTime localTime = ((DateTime)e.CellValue).ToLocalTime();
                    e.DisplayText = localTime.ToString(StringTable.GetString2(626689));
                }
            }
            catch (Exception exc)
            {
                TelroNex.m_evtLog.WriteException(exc, StringTable.GetString2(629997), 20, StringTable.GetString2(629921));
            }
        }

        private void EventLogsFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes the grid layout only if it changed since the last bind.
            if (m_layoutChanged)
            {
                string layoutPath = Path.Combine(TelroNex.UserDir, StringTable.GetString2(627142));
                m_eventLogsView.SaveLayoutToXml(layoutPath);
            }

            if (m_lpGridCustomizer != null)
            {
                // The customizer's latest layout goes back into the same setting the constructor
                // read it from.
                Properties.Settings.Default.EventLogsGridCustomization = m_lpGridCustomizer.LastLayout;
            }

            Properties.Settings.Default.EventLogsFrmSize = this.Size;
            Properties.Settings.Default.EventLogsFrmLocation = this.Location;
            // One Save call stores the customization, size and location together.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Marks the layout as changed so it is saved before the next rebind and when the form
        /// closes.
        /// </summary>
        private void m_eventLogsView_Layout(object sender, EventArgs e)
        {
            m_layoutChanged = true;
        }

        /// <summary>
        /// Loads a previously exported XML file into the grid in place of the server data.
        /// </summary>
        private void importBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (OpenFileDialog lp_fileDialog = new OpenFileDialog())
            {
                lp_fileDialog.Filter = StringTable.GetString2(634674);
                if (lp_fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    DataSet eventLogsDS = new DataSet(StringTable.GetString2(634650));
                    // Reading the schema first gives the tables their column types before the data
                    // is loaded, matching files written by exportBtn_ItemClick with
                    // XmlWriteMode.WriteSchema.
                    eventLogsDS.ReadXmlSchema(lp_fileDialog.FileName);
                    eventLogsDS.ReadXml(lp_fileDialog.FileName);
                    // Imported rows only replace the grid contents locally; nothing is sent to the
                    // server, and the next refresh loads server data again.
                    BindEventLogData(eventLogsDS);
                }
            }
        }

        private void exportBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (SaveFileDialog lp_fileDialog = new SaveFileDialog())
            {
                lp_fileDialog.Filter = StringTable.GetString2(634103);
                if (lp_fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes the DataSet currently bound; when the grid has no DataSet, as after
                    // an empty load, nothing is written.
                    DataSet eventLogsDS = m_eventLogsList.DataSource as DataSet;
                    if (eventLogsDS != null)
                    {
                        // WriteSchema embeds the schema so importBtn_ItemClick can read the column
                        // types back.
                        eventLogsDS.WriteXml(lp_fileDialog.FileName, XmlWriteMode.WriteSchema);
                    }
                }
            }
        }

        private void purgeBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string sqlQuery = string.Empty;
            AdminLicenseClient adminClient = null;
            string response = string.Empty;
            string question = StringTable.GetString2(634022);

            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show(this, question, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The purge starts from the same age filter that the list uses.
            sqlQuery = GetLogData();

            // The filter is validated with the admin key before any client is created.
            Util.ValidateSqlFilter(sqlQuery, m_wsProfile.AdminEncryptionKey);
            adminClient = new AdminLicenseClient();
            adminClient.DefaultWebServiceUrl = m_wsProfile.Url;
            adminClient.AdminEncryptionKey = m_wsProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(adminClient, QlmProxyData.proxyData, m_wsProfile.WSCredentials);

            // With no age filter, four delete calls run in sequence: filters built for 365, 730
            // and 1095 days, then an empty filter. Each runs only if the previous one returned
            // true, and the list is refreshed only after all four succeed.
            if (string.IsNullOrEmpty(sqlQuery))
            {
                sqlQuery = GetLogQuery(365);
                if (adminClient.DeleteEventLogs(string.Empty, sqlQuery, ref response))
                {
                    sqlQuery = GetLogQuery(730);
                    if (adminClient.DeleteEventLogs(string.Empty, sqlQuery, ref response))
                    {
                        sqlQuery = GetLogQuery(1095);
                        if (adminClient.DeleteEventLogs(string.Empty, sqlQuery, ref response))
                        {
                            sqlQuery = string.Empty;
                            if (adminClient.DeleteEventLogs(string.Empty, sqlQuery, ref response))
                            {
                                RefreshEventLogList();
                                return;
                            }
                        }
                    }
                }
            }
            else if (adminClient.DeleteEventLogs(string.Empty, sqlQuery, ref response))
            {
                // With an age filter a single delete call is made, and the list reloads only if it
                // returns true.
                RefreshEventLogList();
            }
        }

        private void deleteBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string sqlQuery = string.Empty;
            string response = string.Empty;
            // The dialog receives the view and the query manager, and after OK its SqlFilter
            // property provides the delete filter.
            EventLogDeleteFrm deleteFrm = new EventLogDeleteFrm(m_eventLogsView, m_queriesMgr);

            if (deleteFrm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            sqlQuery = deleteFrm.SqlFilter;
            // An empty filter is refused with a message, so this handler never sends an empty
            // filter to DeleteEventLogs.
            if (string.IsNullOrEmpty(sqlQuery))
            {
                MessageBox.Show(this, StringTable.GetString2(634360), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Util.ValidateSqlFilter(sqlQuery, m_wsProfile.AdminEncryptionKey);
            AdminLicenseClient adminClient = new AdminLicenseClient();
            adminClient.DefaultWebServiceUrl = m_wsProfile.Url;
            adminClient.AdminEncryptionKey = m_wsProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(adminClient, QlmProxyData.proxyData, m_wsProfile.WSCredentials);

            if (adminClient.DeleteEventLogs(string.Empty, sqlQuery, ref response))
            {
                RefreshEventLogList();
            }

            // The server response is shown whether or not the delete succeeded.
            MessageBox.Show(this, response, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void deleteSelectedBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string errorMessage = string.Empty;
            // Row handles of all selected rows, which relies on MultiSelect being on for the view.
            int[] selectedEvents = m_eventLogsView.GetSelectedRows();

            if (selectedEvents.Length == 0)
            {
                MessageBox.Show(this, StringTable.GetString2(634230), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The confirmation shows the number of selected handles, which may include group rows
            // that are skipped below.
            string lp_warningMessage = string.Format(StringTable.GetString2(634195), selectedEvents.Length);
            if (MessageBox.Show(this, lp_warningMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            IsSqlStatementBuilder sqlBuilder = new IsSqlStatementBuilder(ZallaTraFactory.SqlSyntax.Sql);
            for (int currentRow = 0; currentRow < selectedEvents.Length; currentRow++)
            {
                int rowHandle = selectedEvents[currentRow];
                // Group rows hold no record, so only data rows add an id.
                if (!m_eventLogsView.IsGroupRow(rowHandle))
                {
                    int eventLogId = (int)m_eventLogsView.GetRowCellValue(rowHandle, StringTable.GetString2(633625));
                    // Example: selecting rows with ids 12 and 15 adds two entries, one per id,
                    // which GetWhereClause then joins into a single clause.
                    sqlBuilder.AddWhereEntry(StringTable.GetString2(633625), eventLogId.ToString(), StringTable.GetString2(633628), IsSqlStatementBuilder.SqlType.SqlInt, true, StringTable.GetString2(633631));
                }
            }

            string sqlStatement = sqlBuilder.GetWhereClause();
            // If every selected handle was a group row, no entries were added and the same
            // no-selection message is shown.
            if (string.IsNullOrEmpty(sqlStatement))
            {
                MessageBox.Show(this, StringTable.GetString2(634230), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Util.ValidateSqlFilter(sqlStatement, m_wsProfile.AdminEncryptionKey);
            AdminLicenseClient adminClient = new AdminLicenseClient();
            adminClient.DefaultWebServiceUrl = m_wsProfile.Url;
            adminClient.AdminEncryptionKey = m_wsProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(adminClient, QlmProxyData.proxyData, m_wsProfile.WSCredentials);

            // Only a true result reloads the list.
            if (adminClient.DeleteEventLogs(string.Empty, sqlStatement, ref errorMessage))
            {
                RefreshEventLogList();
            }
        }

        /// <summary>
        /// Reloads with the current m_daysFilter without changing or saving it.
        /// </summary>
        private void refreshBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshEventLogList();
        }

        private void m_eventLogsView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only cells of EventDateColumn can receive the popup editor.
            if (e.Column != EventDateColumn)
            {
                return;
            }

            // The length test reads the field named by StringTable for the row being edited.
            object cellValue = m_eventLogsView.GetRowCellValue(e.RowHandle, StringTable.GetString2(632973));
            if (cellValue != null)
            {
                // Values of 512 characters or fewer keep the default editor; a 600-character value
                // switches the cell to repositoryMemoEdit2.
                if (cellValue.ToString().Length <= 512)
                {
                    return;
                }

                // The popup is half the form's width and 200 pixels high, so a form 1200 pixels
                // wide gives a 600 by 200 popup.
                repositoryMemoEdit2.PopupFormSize = new Size(this.Width / 2, 200);
                e.RepositoryItem = repositoryMemoEdit2;
            }
        }

        private void todayEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // 0 means today, built from the start of the current day in GetLogQuery.
            ApplyDaysFilter(0);
        }

        /// <summary>
        /// The last 24 hours counted back from now, not from the start of yesterday, because
        /// GetLogQuery subtracts whole days from the current time.
        /// </summary>
        private void oneDayEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(1);
        }

        /// <summary>
        /// Seven days counted back from the current moment.
        /// </summary>
        private void sevenEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(7);
        }

        /// <summary>
        /// Thirty days counted back from the current moment.
        /// </summary>
        private void thirtyEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(30);
        }

        /// <summary>
        /// Sixty days counted back from the current moment.
        /// </summary>
        private void sixtyEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(60);
        }

        /// <summary>
        /// -1 removes the date condition, since GetLogQuery returns an empty string for negative
        /// values.
        /// </summary>
        private void allEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(-1);
        }

        /// <summary>
        /// Ninety days counted back from the current moment.
        /// </summary>
        private void ninetyEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(90);
        }

        /// <summary>
        /// One hundred eighty days counted back from the current moment.
        /// </summary>
        private void oneEightyEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(180);
        }

        /// <summary>
        /// Passes 360 days, while the purge steps for the unfiltered case use 365, 730 and 1095.
        /// </summary>
        private void threeSixtyEventLogViewBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyDaysFilter(360);
        }
        #endregion
    }
}
