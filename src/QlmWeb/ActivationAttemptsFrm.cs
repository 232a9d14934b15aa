/*
 * Shows the activation attempts recorded by the license server in a DevExpress grid, with ribbon
 * commands to delete selected rows, delete every attempt in the current date range, refresh, and
 * choose a range. The constructor calls Initialize first, so m_profile and m_queriesMgr are set
 * before DataBatching receives them; the designer controls are then built, and the grid
 * customization helper is attached. On Load, the saved range goes through ApplyFilter, which sets
 * it on m_batching and calls LoadData; LoadData fetches through m_batching and hands the DataSet
 * to DisplayLicenseResults. Range, window position, window size and column layout are saved in
 * user settings, and a changed grid layout is also saved to an XML file on close.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QlmWeb
{
    // Activation attempts management form.
    public class ActivationAttemptsFrm : DevExpress.XtraEditors.XtraForm
    {
        private const string m_ctx = nameof(ActivationAttemptsFrm);

        private QlmServerUtils.IsQueriesMgr? m_queriesMgr;
        /// <summary>
        /// Compared against each column's ColumnType to find the date columns that get special
        /// formatting and local-time display.
        /// </summary>
        private Type? m_dateType;
        /// <summary>
        /// Read by the Dirty property; none of the code here assigns it.
        /// </summary>
        private bool m_bDirty;
        /// <summary>
        /// When empty, the footer shows only the row count; otherwise the footer names this key.
        /// </summary>
        private string m_activationKey = string.Empty;
        /// <summary>
        /// Product manager for the current web service profile; used for both delete commands and
        /// for the key tooltips.
        /// </summary>
        private QlmLicenseLib.AdminLicenseClient m_ctx_product;
        /// <summary>
        /// Holds the current day-range filter, fetches the rows from the server, and builds the SQL
        /// filter used by Delete All.
        /// </summary>
        private DataBatching m_batching;
        private System.ComponentModel.IContainer? components;
        /// <summary>
        /// Set by the grid's Layout event; on close, the layout XML is rewritten only when this is
        /// true.
        /// </summary>
        private bool m_bLayoutChanged;
        /// <summary>
        /// Size the designer gave the form; used until a size has been saved in settings.
        /// </summary>
        private Size m_stdSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn m_colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        private System.Windows.Forms.DataGridViewImageColumn m_colImage = new System.Windows.Forms.DataGridViewImageColumn();
        private System.Windows.Forms.Label m_lblHeaderTitle;
        private System.Windows.Forms.Button m_btnMarginFind;
        private System.Windows.Forms.TextBox m_txtMarginFind;
        private System.Windows.Forms.ComboBox m_cbFindType;
        private System.Windows.Forms.Button m_btnFindCon;
        private System.Windows.Forms.CheckBox m_chkOnlyActivated;
        private System.Windows.Forms.Panel panelActs;
        private System.Windows.Forms.Panel m_pnlMain;
        private DevExpress.XtraEditors.PanelControl m_pnlHeader;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.DataGridViewButtonColumn m_colButton = new System.Windows.Forms.DataGridViewButtonColumn();
        private DevExpress.XtraGrid.GridControl m_grdActDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView m_grdLicenses;
        private DevExpress.XtraGrid.Views.Grid.GridView m_grdActs;
        private DevExpress.XtraBars.Ribbon.RibbonControl m_ribbon;
        private DevExpress.Utils.ImageCollection imageList;
        private DevExpress.XtraBars.BarButtonItem m_btnDeleteAll;
        private DevExpress.XtraBars.BarButtonItem m_btnRefresh;
        private DevExpress.Utils.ImageCollection m_imgList;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarStaticItem lblFooter;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem m_btnHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraLayout.LayoutControl m_grdLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem panelItem;
        private DevExpress.XtraLayout.LayoutControlItem m_gridItem;
        private DevExpress.XtraBars.BarCheckItem m_itemToday;
        private DevExpress.XtraBars.BarCheckItem m_item1;
        private DevExpress.XtraBars.BarCheckItem m_item7;
        private DevExpress.XtraBars.BarCheckItem m_item30;
        private DevExpress.XtraBars.BarCheckItem m_item60;
        private DevExpress.XtraBars.BarCheckItem m_itemAll;
        private DevExpress.XtraBars.BarStaticItem lblRange;
        private DevExpress.XtraBars.BarCheckItem m_item90;
        private DevExpress.XtraBars.BarCheckItem m_item180;
        private DevExpress.XtraBars.BarCheckItem m_item360;
        private DevExpress.XtraBars.BarButtonItem m_btnDelete;
        private DevExpress.Utils.ToolTipController m_toolTips;
        private QlmServerUtils.WebServiceProfile m_profile;
        /// <summary>
        /// Declared nullable, but it is assigned in the constructor, which DisplayLicenseResults
        /// relies on when it dereferences it with '!'.
        /// </summary>
        private QlmGridCustomizationHelper? m_cust_helper;

        public ActivationAttemptsFrm(QlmWebUtils webUtils, string activationKey)
        {
            m_dateType = typeof(DateTime);

            Initialize(webUtils, activationKey);

            // Must come after Initialize, because it reads m_profile and m_queriesMgr, and before
            // any LoadData call, because every fetch and Delete All go through it.
            m_batching = new DataBatching(this, m_profile, m_queriesMgr, "ActivationAttempts", "AttemptDate", "ActivationAttemptsGrid");

            InitializeComponent();
            // Captured straight after InitializeComponent, so it holds the designer client size
            // before any saved size is applied in OnFormLoad.
            m_stdSize = Size;

            m_ctx_product = webUtils.GetProductMgr(webUtils.CurrentWebServiceProfile);
            // Created after InitializeComponent because it needs the grid control and status bar
            // to exist; it starts from the column layout stored in settings.
            m_cust_helper = new QlmGridCustomizationHelper(m_grdActDetail, ribbonStatusBar, "Activation Attempts", "ActivationAttemptsGrid", Properties.Settings.Default.ActAttemptsColumns);
        }

        /// <summary>
        /// Stores the data connection's queries manager, the active profile and the key. The
        /// constructor relies on this running before m_batching is built.
        /// </summary>
        public void Initialize(QlmWebUtils webUtils, string activationKey)
        {
            m_queriesMgr = webUtils.DataConnection.queriesMgr;
            m_profile = webUtils.CurrentWebServiceProfile;

            m_activationKey = activationKey;
        }

        // Dirty property.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            get => m_bDirty;
            // Assigned values are discarded, so the property always reports m_bDirty.
            set { }
        }

        // Handle form disposal.
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released on an explicit dispose; finalizer-driven calls
            // skip straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Setup the form.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationAttemptsFrm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.m_grdActDetail = new DevExpress.XtraGrid.GridControl();
            this.m_grdLicenses = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_toolTips = new DevExpress.Utils.ToolTipController(this.components);
            this.m_grdActs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblFooter = new DevExpress.XtraBars.BarStaticItem();
            this.m_ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.imageList = new DevExpress.Utils.ImageCollection(this.components);
            this.m_btnDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.m_btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.m_itemToday = new DevExpress.XtraBars.BarCheckItem();
            this.m_item1 = new DevExpress.XtraBars.BarCheckItem();
            this.m_item7 = new DevExpress.XtraBars.BarCheckItem();
            this.m_item30 = new DevExpress.XtraBars.BarCheckItem();
            this.m_item60 = new DevExpress.XtraBars.BarCheckItem();
            this.m_itemAll = new DevExpress.XtraBars.BarCheckItem();
            this.lblRange = new DevExpress.XtraBars.BarStaticItem();
            this.m_item90 = new DevExpress.XtraBars.BarCheckItem();
            this.m_item180 = new DevExpress.XtraBars.BarCheckItem();
            this.m_item360 = new DevExpress.XtraBars.BarCheckItem();
            this.m_btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.m_imgList = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.m_lblHeaderTitle = new System.Windows.Forms.Label();
            this.m_btnMarginFind = new System.Windows.Forms.Button();
            this.m_txtMarginFind = new System.Windows.Forms.TextBox();
            this.m_cbFindType = new System.Windows.Forms.ComboBox();
            this.m_btnFindCon = new System.Windows.Forms.Button();
            this.m_chkOnlyActivated = new System.Windows.Forms.CheckBox();
            this.panelActs = new System.Windows.Forms.Panel();
            this.m_pnlMain = new System.Windows.Forms.Panel();
            this.m_pnlHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblError = new System.Windows.Forms.Label();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.m_grdLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.panelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.m_gridItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)this.m_grdActDetail).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_grdLicenses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_grdActs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_ribbon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.barAndDockingController1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.imageList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_imgList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_pnlHeader).BeginInit();
            this.m_pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.m_grdLayoutControl).BeginInit();
            this.m_grdLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.panelItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.m_gridItem).BeginInit();
            this.SuspendLayout();
            // 
            // m_grdActDetail
            // 
            this.m_grdActDetail.Location = new System.Drawing.Point(12, 62);
            this.m_grdActDetail.MainView = this.m_grdLicenses;
            this.m_grdActDetail.Name = "m_grdActDetail";
            this.m_grdActDetail.Size = new System.Drawing.Size(1174, 581);
            this.m_grdActDetail.TabIndex = 36;
            this.m_grdActDetail.ToolTipController = this.m_toolTips;
            this.m_grdActDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.m_grdLicenses, this.m_grdActs });
            // 
            // m_grdLicenses
            // 
            this.m_grdLicenses.Appearance.FooterPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_grdLicenses.Appearance.FooterPanel.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.m_grdLicenses.Appearance.FooterPanel.Options.UseBackColor = true;
            this.m_grdLicenses.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.m_grdLicenses.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.m_grdLicenses.Appearance.GroupFooter.Options.UseTextOptions = true;
            this.m_grdLicenses.Appearance.GroupFooter.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.m_grdLicenses.Appearance.GroupRow.Options.UseTextOptions = true;
            this.m_grdLicenses.Appearance.GroupRow.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.m_grdLicenses.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_grdLicenses.Appearance.HeaderPanel.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.m_grdLicenses.Appearance.HeaderPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_grdLicenses.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.m_grdLicenses.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.m_grdLicenses.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.m_grdLicenses.GridControl = this.m_grdActDetail;
            this.m_grdLicenses.Name = "m_grdLicenses";
            this.m_grdLicenses.OptionsBehavior.ReadOnly = true;
            this.m_grdLicenses.OptionsCustomization.AllowGroup = false;
            this.m_grdLicenses.OptionsSelection.MultiSelect = true;
            this.m_grdLicenses.OptionsView.ColumnAutoWidth = false;
            this.m_grdLicenses.OptionsView.EnableAppearanceEvenRow = true;
            this.m_grdLicenses.OptionsView.EnableAppearanceOddRow = true;
            this.m_grdLicenses.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCustomDrawCell);
            this.m_grdLicenses.Layout += new System.EventHandler(this.OnLayoutChanged);
            // 
            // m_toolTips
            // 
            this.m_toolTips.AllowHtmlText = true;
            this.m_toolTips.KeepWhileHovered = true;
            this.m_toolTips.Rounded = true;
            this.m_toolTips.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.m_toolTips.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnGetActiveObjectInfo);
            // 
            // m_grdActs
            // 
            this.m_grdActs.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Control;
            this.m_grdActs.Appearance.FocusedRow.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.m_grdActs.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_grdActs.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_grdActs.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_grdActs.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_grdActs.Appearance.FooterPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_grdActs.Appearance.FooterPanel.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.m_grdActs.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_grdActs.Appearance.FooterPanel.Options.UseBackColor = true;
            this.m_grdActs.Appearance.FooterPanel.Options.UseFont = true;
            this.m_grdActs.Appearance.GroupPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_grdActs.Appearance.GroupPanel.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.m_grdActs.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_grdActs.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_grdActs.Appearance.GroupPanel.Options.UseBackColor = true;
            this.m_grdActs.Appearance.GroupPanel.Options.UseFont = true;
            this.m_grdActs.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_grdActs.Appearance.HeaderPanel.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.m_grdActs.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_grdActs.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_grdActs.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.m_grdActs.Appearance.HeaderPanel.Options.UseFont = true;
            this.m_grdActs.GridControl = this.m_grdActDetail;
            this.m_grdActs.Name = "m_grdActs";
            this.m_grdActs.OptionsBehavior.Editable = false;
            this.m_grdActs.OptionsSelection.MultiSelect = true;
            // 
            // lblFooter
            // 
            this.lblFooter.Caption = "Ready";
            this.lblFooter.Id = 4;
            this.lblFooter.Name = "lblFooter";
            // 
            // m_ribbon
            // 
            this.m_ribbon.Controller = this.barAndDockingController1;
            this.m_ribbon.ExpandCollapseItem.Id = 0;
            this.m_ribbon.Images = this.imageList;
            this.m_ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_ribbon.ExpandCollapseItem,
            this.m_btnDeleteAll,
            this.m_btnRefresh,
            this.lblFooter,
            this.m_btnHelp,
            this.m_itemToday,
            this.m_item1,
            this.m_item7,
            this.m_item30,
            this.m_item60,
            this.m_itemAll,
            this.lblRange,
            this.m_item90,
            this.m_item180,
            this.m_item360,
            this.m_btnDelete});
            this.m_ribbon.LargeImages = this.m_imgList;
            this.m_ribbon.Location = new System.Drawing.Point(0, 0);
            this.m_ribbon.MaxItemId = 7;
            this.m_ribbon.Name = "m_ribbon";
            this.m_ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.m_ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbon.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.m_ribbon.ShowQatLocationSelector = false;
            this.m_ribbon.ShowToolbarCustomizeItem = false;
            this.m_ribbon.Size = new System.Drawing.Size(1198, 126);
            this.m_ribbon.StatusBar = this.ribbonStatusBar;
            this.m_ribbon.Toolbar.ShowCustomizeItem = false;
            this.m_ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.AppearancesRibbon.Item.Pressed.Options.UseBorderColor = true;
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "table--plus.png");
            this.imageList.Images.SetKeyName(1, "table--minus.png");
            this.imageList.Images.SetKeyName(2, "table--pencil.png");
            this.imageList.Images.SetKeyName(3, "table--arrow.png");
            // 
            // m_btnDeleteAll
            // 
            this.m_btnDeleteAll.Caption = "Delete All";
            this.m_btnDeleteAll.Id = 0;
            this.m_btnDeleteAll.ImageOptions.ImageIndex = 0;
            this.m_btnDeleteAll.ImageOptions.LargeImageIndex = 0;
            this.m_btnDeleteAll.Name = "m_btnDeleteAll";
            this.m_btnDeleteAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteAll);
            // 
            // m_btnRefresh
            // 
            this.m_btnRefresh.Caption = "Refresh";
            this.m_btnRefresh.Id = 1;
            this.m_btnRefresh.ImageOptions.ImageIndex = 1;
            this.m_btnRefresh.ImageOptions.LargeImageIndex = 1;
            this.m_btnRefresh.Name = "m_btnRefresh";
            this.m_btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefresh);
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.Caption = "Help";
            this.m_btnHelp.Id = 5;
            this.m_btnHelp.ImageOptions.ImageIndex = 2;
            this.m_btnHelp.ImageOptions.LargeImageIndex = 2;
            this.m_btnHelp.LargeWidth = 80;
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHelp);
            // 
            // m_itemToday
            // 
            this.m_itemToday.Caption = "Today";
            this.m_itemToday.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_itemToday.GroupIndex = 1;
            this.m_itemToday.Id = 7;
            this.m_itemToday.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_itemToday.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_itemToday.Name = "m_itemToday";
            this.m_itemToday.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilterToday);
            // 
            // m_item1
            // 
            this.m_item1.Caption = "1 day";
            this.m_item1.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item1.GroupIndex = 1;
            this.m_item1.Id = 8;
            this.m_item1.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item1.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item1.Name = "m_item1";
            this.m_item1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter1);
            // 
            // m_item7
            // 
            this.m_item7.Caption = "7 days";
            this.m_item7.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item7.GroupIndex = 1;
            this.m_item7.Id = 9;
            this.m_item7.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item7.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item7.Name = "m_item7";
            this.m_item7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter7);
            // 
            // m_item30
            // 
            this.m_item30.Caption = "30 days";
            this.m_item30.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item30.GroupIndex = 1;
            this.m_item30.Id = 10;
            this.m_item30.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item30.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item30.Name = "m_item30";
            this.m_item30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter30);
            // 
            // m_item60
            // 
            this.m_item60.Caption = "60 days";
            this.m_item60.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item60.GroupIndex = 1;
            this.m_item60.Id = 11;
            this.m_item60.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item60.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item60.Name = "m_item60";
            this.m_item60.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter60);
            // 
            // m_itemAll
            // 
            this.m_itemAll.Caption = "All";
            this.m_itemAll.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_itemAll.GroupIndex = 1;
            this.m_itemAll.Id = 12;
            this.m_itemAll.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_itemAll.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_itemAll.Name = "m_itemAll";
            this.m_itemAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilterAll);
            // 
            // lblRange
            // 
            this.lblRange.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblRange.Caption = "Range";
            this.lblRange.Id = 13;
            this.lblRange.Name = "lblRange";
            // 
            // m_item90
            // 
            this.m_item90.Caption = "90 days";
            this.m_item90.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item90.GroupIndex = 1;
            this.m_item90.Id = 15;
            this.m_item90.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item90.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item90.Name = "m_item90";
            this.m_item90.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter90);
            // 
            // m_item180
            // 
            this.m_item180.Caption = "180 days";
            this.m_item180.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item180.GroupIndex = 1;
            this.m_item180.Id = 16;
            this.m_item180.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item180.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item180.Name = "m_item180";
            this.m_item180.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter180);
            // 
            // m_item360
            // 
            this.m_item360.Caption = "360 days";
            this.m_item360.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.m_item360.GroupIndex = 1;
            this.m_item360.Id = 17;
            this.m_item360.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.m_item360.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.m_item360.Name = "m_item360";
            this.m_item360.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilter360);
            // 
            // m_btnDelete
            // 
            this.m_btnDelete.Caption = "Delete";
            this.m_btnDelete.Id = 6;
            this.m_btnDelete.ImageOptions.ImageIndex = 3;
            this.m_btnDelete.ImageOptions.LargeImageIndex = 3;
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteSelected);
            toolTipTitleItem3.Text = "Delete selected";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.m_btnDelete.SuperTip = superToolTip3;
            // 
            // m_imgList
            // 
            this.m_imgList.ImageSize = new System.Drawing.Size(32, 32);
            this.m_imgList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_imgList.ImageStream")));
            this.m_imgList.Images.SetKeyName(0, "table--plus.png");
            this.m_imgList.Images.SetKeyName(1, "table--minus.png");
            this.m_imgList.Images.SetKeyName(2, "table--pencil.png");
            this.m_imgList.Images.SetKeyName(3, "table--arrow.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Activation attempts";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.m_btnDelete);
            this.ribbonPageGroup1.ItemLinks.Add(this.m_btnDeleteAll);
            this.ribbonPageGroup1.ItemLinks.Add(this.m_btnRefresh);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Options";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.m_itemToday);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item1);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item7);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item30);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item60);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item90);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item180);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_item360);
            this.ribbonPageGroup3.ItemLinks.Add(this.m_itemAll);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Range";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.m_btnHelp);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Help";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.lblFooter);
            this.ribbonStatusBar.ItemLinks.Add(this.lblRange);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 781);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.m_ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1198, 27);
            // 
            // m_lblHeaderTitle
            // 
            this.m_lblHeaderTitle.Location = new System.Drawing.Point(7, 6);
            this.m_lblHeaderTitle.Name = "m_lblHeaderTitle";
            this.m_lblHeaderTitle.Size = new System.Drawing.Size(57, 23);
            this.m_lblHeaderTitle.TabIndex = 15;
            // 
            // m_btnMarginFind
            // 
            this.m_btnMarginFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnMarginFind.Location = new System.Drawing.Point(641, 2);
            this.m_btnMarginFind.Name = "m_btnMarginFind";
            this.m_btnMarginFind.Size = new System.Drawing.Size(47, 24);
            this.m_btnMarginFind.TabIndex = 16;
            this.m_btnMarginFind.Text = "Apply";
            this.m_btnMarginFind.Click += new System.EventHandler(this.OnApplyFindFilter);
            // 
            // m_txtMarginFind
            // 
            this.m_txtMarginFind.Location = new System.Drawing.Point(333, 1);
            this.m_txtMarginFind.Name = "m_txtMarginFind";
            this.m_txtMarginFind.Size = new System.Drawing.Size(260, 23);
            this.m_txtMarginFind.TabIndex = 17;
            // 
            // m_cbFindType
            // 
            this.m_cbFindType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFindType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbFindType.FormattingEnabled = true;
            this.m_cbFindType.Location = new System.Drawing.Point(58, 3);
            this.m_cbFindType.Name = "m_cbFindType";
            this.m_cbFindType.Size = new System.Drawing.Size(207, 23);
            this.m_cbFindType.Sorted = true;
            this.m_cbFindType.TabIndex = 18;
            // 
            // m_btnFindCon
            // 
            this.m_btnFindCon.AutoSize = true;
            this.m_btnFindCon.Location = new System.Drawing.Point(599, 2);
            this.m_btnFindCon.Name = "m_btnFindCon";
            this.m_btnFindCon.Size = new System.Drawing.Size(28, 23);
            this.m_btnFindCon.TabIndex = 20;
            this.m_btnFindCon.Text = "...";
            this.m_btnFindCon.UseVisualStyleBackColor = true;
            // 
            // m_chkOnlyActivated
            // 
            this.m_chkOnlyActivated.AutoSize = true;
            this.m_chkOnlyActivated.Location = new System.Drawing.Point(349, 6);
            this.m_chkOnlyActivated.Name = "m_chkOnlyActivated";
            this.m_chkOnlyActivated.Size = new System.Drawing.Size(48, 17);
            this.m_chkOnlyActivated.TabIndex = 24;
            this.m_chkOnlyActivated.Text = "Activated";
            this.m_chkOnlyActivated.UseVisualStyleBackColor = true;
            this.m_chkOnlyActivated.Visible = false;
            // 
            // panelActs
            // 
            this.panelActs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelActs.Location = new System.Drawing.Point(10, 32);
            this.panelActs.Name = "panelActs";
            this.panelActs.Size = new System.Drawing.Size(758, 314);
            this.panelActs.TabIndex = 25;
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlMain.Location = new System.Drawing.Point(0, 25);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.m_pnlMain.Size = new System.Drawing.Size(758, 289);
            this.m_pnlMain.TabIndex = 24;
            // 
            // m_pnlHeader
            // 
            this.m_pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlHeader.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.m_pnlHeader.Appearance.Options.UseBackColor = true;
            this.m_pnlHeader.Controls.Add(this.lblError);
            this.m_pnlHeader.Location = new System.Drawing.Point(12, 12);
            this.m_pnlHeader.Name = "m_pnlHeader";
            this.m_pnlHeader.Padding = new System.Windows.Forms.Padding(6);
            this.m_pnlHeader.Size = new System.Drawing.Size(1174, 46);
            this.m_pnlHeader.TabIndex = 25;
            // 
            // lblError
            // 
            this.lblError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblError.Location = new System.Drawing.Point(8, 8);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(1158, 30);
            this.lblError.TabIndex = 6;
            this.lblError.Text = "Activation attempts recorded by the license server.";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.ImageOptions.ImageIndex = 5;
            this.barButtonItem1.ImageOptions.LargeImageIndex = 5;
            this.barButtonItem1.Name = "barButtonItem1";
            toolTipTitleItem1.Text = "Select All";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.barButtonItem1.SuperTip = superToolTip1;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.ImageOptions.ImageIndex = 4;
            this.barButtonItem2.ImageOptions.LargeImageIndex = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            toolTipTitleItem2.Text = "Clear Filter";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.barButtonItem2.SuperTip = superToolTip2;
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Activation attempts";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Options";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Delete";
            this.barButtonItem3.Id = 0;
            this.barButtonItem3.ImageOptions.ImageIndex = 2;
            this.barButtonItem3.ImageOptions.LargeImageIndex = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Refresh";
            this.barButtonItem4.Id = 1;
            this.barButtonItem4.ImageOptions.ImageIndex = 3;
            this.barButtonItem4.ImageOptions.LargeImageIndex = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // m_grdLayoutControl
            // 
            this.m_grdLayoutControl.Controls.Add(this.m_grdActDetail);
            this.m_grdLayoutControl.Controls.Add(this.m_pnlHeader);
            this.m_grdLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grdLayoutControl.Location = new System.Drawing.Point(0, 126);
            this.m_grdLayoutControl.Name = "m_grdLayoutControl";
            this.m_grdLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1283, 361, 650, 400);
            this.m_grdLayoutControl.Root = this.layoutControlGroup1;
            this.m_grdLayoutControl.Size = new System.Drawing.Size(1198, 655);
            this.m_grdLayoutControl.TabIndex = 26;
            this.m_grdLayoutControl.Text = "m_grdLayoutControl";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.panelItem,
            this.m_gridItem});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1198, 655);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // panelItem
            // 
            this.panelItem.Control = this.m_pnlHeader;
            this.panelItem.CustomizationFormText = "panelItem";
            this.panelItem.Location = new System.Drawing.Point(0, 0);
            this.panelItem.MaxSize = new System.Drawing.Size(0, 50);
            this.panelItem.MinSize = new System.Drawing.Size(5, 5);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(1178, 50);
            this.panelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.panelItem.TextSize = new System.Drawing.Size(0, 0);
            this.panelItem.TextVisible = false;
            // 
            // m_gridItem
            // 
            this.m_gridItem.Control = this.m_grdActDetail;
            this.m_gridItem.CustomizationFormText = "m_gridItem";
            this.m_gridItem.Location = new System.Drawing.Point(0, 50);
            this.m_gridItem.Name = "m_gridItem";
            this.m_gridItem.Size = new System.Drawing.Size(1178, 585);
            this.m_gridItem.TextSize = new System.Drawing.Size(0, 0);
            this.m_gridItem.TextVisible = false;
            // 
            // ActivationAttemptsFrm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(1198, 808);
            this.Controls.Add(this.m_grdLayoutControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.m_ribbon);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.Name = "ActivationAttemptsFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activation attempts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)this.m_grdActDetail).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_grdLicenses).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_grdActs).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_ribbon).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.barAndDockingController1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.imageList).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_imgList).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_pnlHeader).EndInit();
            this.m_pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.m_grdLayoutControl).EndInit();
            this.m_grdLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.panelItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.m_gridItem).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Apply the find filter.
        private void OnApplyFindFilter(object sender, EventArgs e)
        {
            // Reloads with m_batching's current range. The text box and find-type combo are not
            // read here.
            LoadData();
        }

        // Display the activation attempts.
        public void DisplayLicenseResults(DataSet? ds)
        {
            string layoutFile;

            try
            {
                // A null set or one with no tables clears the grid and footer and returns before
                // any layout work.
                if (ds == null || ds.Tables.Count == 0)
                {
                    m_grdActDetail.DataSource = null;
                    lblFooter.Caption = string.Empty;
                    return;
                }

                // DataMember is set before DataSource so the grid binds straight to the table
                // named "Table". ForceInitialize then creates the columns that the layout restore
                // and the column loop below need.
                m_grdActDetail.DataMember = "Table";
                m_grdActDetail.DataSource = ds;
                m_grdActDetail.ForceInitialize();

                // Restore the saved layout.
                layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, "ActivationAttemptsLayout.xml");
                if (File.Exists(layoutFile))
                {
                    m_grdLicenses.RestoreLayoutFromXml(layoutFile);
                }

                // Makes sure group rows show a row count even if the restored layout had no group
                // summary.
                if (m_grdLicenses.GroupSummary.Count == 0)
                {
                    m_grdLicenses.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, string.Empty);
                }

                DateTime dtLayoutChange = new DateTime(2017, 6, 1);
                // File.GetLastWriteTime returns a very early fixed time when the file does not
                // exist, so a missing layout file also turns off even/odd row coloring, as does a
                // file saved before the cutoff.
                if (File.GetLastWriteTime(layoutFile) < dtLayoutChange)
                {
                    m_grdLicenses.OptionsView.EnableAppearanceEvenRow = false;
                    m_grdLicenses.OptionsView.EnableAppearanceOddRow = false;
                }

                // Date columns get the general short date and time format, and an auto-filter that
                // applies only when the user commits the value rather than on every keystroke.
                foreach (GridColumn column in m_grdLicenses.Columns)
                {
                    if (column.ColumnType == m_dateType)
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = "g";
                        column.OptionsFilter.AllowAutoFilter = true;
                        column.OptionsFilter.ImmediateUpdateAutoFilter = false;
                    }
                }

                // Best fit measures at most the first 100 rows, which bounds its cost on large
                // result sets.
                m_grdLicenses.BestFitMaxRowCount = 100;
                m_grdLicenses.BestFitColumns();

                // For example, key "ABC" with 12 rows gives "Activation attempts for ABC: 12";
                // with no key it gives "Activation attempts: 12".
                if (m_activationKey.Length > 0)
                {
                    lblFooter.Caption = string.Format("Activation attempts for {0}: {1}", m_activationKey, (object)ds.Tables[0].Rows.Count);
                }
                else
                {
                    lblFooter.Caption = string.Format("Activation attempts: {0}", (object)ds.Tables[0].Rows.Count);
                }

                // Applied after the XML layout, so the helper's saved column settings win where
                // the two overlap. Any exception in this method is swallowed, leaving the grid in
                // whatever state it had reached.
                m_cust_helper!.RestoreLayout();
            }
            catch
            {
            }
        }

        // Restore the form state.
        private void OnFormLoad(object sender, EventArgs e)
        {
            Location = Properties.Settings.Default.ActAttemptsLocation;
            // Until a size has been saved, the form keeps its designer size (m_stdSize).
            Size = Properties.Settings.Default.ActAttemptsSize.IsEmpty ? m_stdSize : Properties.Settings.Default.ActAttemptsSize;

            // Also performs the first data load, because ApplyFilter always ends with LoadData.
            ApplyFilter(Properties.Settings.Default.ActAttemptsFilter);
        }

        // Save the form state.
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Skipped when the user did not change the grid layout, so the file keeps its old
            // write time, which the row-coloring check in DisplayLicenseResults reads.
            if (m_bLayoutChanged)
            {
                string layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, "ActivationAttemptsLayout.xml");
                m_grdLicenses.SaveLayoutToXml(layoutFile);
            }
            if (m_cust_helper != null)
            {
                Properties.Settings.Default.ActAttemptsColumns = m_cust_helper.LastLayout;
            }
            Properties.Settings.Default.ActAttemptsLocation = Location;
            Properties.Settings.Default.ActAttemptsSize = Size;
            // Persists the columns, location, size and any filter change in one save.
            Properties.Settings.Default.Save();
        }

        // Display dates in local time.
        private void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Nulls, DBNull and DateTime.MinValue keep the grid's default text. The MinValue
                // check comes last so the cast only runs on a real value.
                if (e.Column.ColumnType == m_dateType
                    && e.CellValue != null
                    && e.CellValue != (object)DBNull.Value
                    && (DateTime)e.CellValue != DateTime.MinValue)
                {
                    DateTime dt = (DateTime)e.CellValue;
                    // ToLocalTime treats a value of unspecified kind as UTC, so server times are
                    // shifted by the machine's offset before formatting.
                    dt = dt.ToLocalTime();
                    e.DisplayText = dt.ToString("g");
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 5, "OnCustomDrawCell");
            }
        }

        // The grid layout was changed by the user.
        private void OnLayoutChanged(object sender, EventArgs e)
        {
            m_bLayoutChanged = true;
        }

        // Load the activation attempts.
        public void LoadData()
        {
            DataSet ds;

            try
            {
                // The wait cursor is restored in finally even if the fetch throws. Such an
                // exception still reaches the caller, because only DisplayLicenseResults swallows
                // its own errors.
                Cursor = Cursors.WaitCursor;
                ds = m_batching.GetDataFromServer();
                DisplayLicenseResults(ds);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        // Delete all activation attempts in the selected range.
        private void OnDeleteAll(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string msg = string.Format("Are you sure you want to delete all the activation attempts in the selected range?");
            // No is the default button, so pressing Enter cancels the deletion.
            if (XtraMessageBox.Show(this, msg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // The WHERE clause comes from m_batching, so it matches the range currently shown. It
            // is logged under the profile name before the server call.
            string where = m_batching.GetFilterSql();
            PelreBex.TelroNex.m_evtLog.WriteInformation(where, 0, m_profile.Name);

            string response = string.Empty;
            // The grid is reloaded only when the server reports success. On failure the response
            // text is not shown.
            if (m_ctx_product.DeleteActivationAttempts(string.Empty, where, ref response))
            {
                LoadData();
            }
        }

        // Delete the selected activation attempts.
        private void OnDeleteSelected(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string response = string.Empty;
            int attemptId = 0;
            bool bDeleted = false;

            string msg = string.Format("Are you sure you want to delete the selected activation attempts?");
            if (XtraMessageBox.Show(this, msg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // Row handles are read before the loop; each one is deleted by its ID column with a
            // separate server call.
            int[] rows = m_grdLicenses.GetSelectedRows();
            try
            {
                Cursor = Cursors.WaitCursor;
                for (int i = 0; i < rows.Length; i++)
                {
                    // Each row has its own try, so a row whose ID is missing or not an integer is
                    // logged and skipped while the rest are still deleted.
                    try
                    {
                        int rowHandle = rows[i];
                        _ = (DataRowView)m_grdLicenses.GetRow(rowHandle);
                        string id = Convert.ToString(m_grdLicenses.GetRowCellValue(rowHandle, m_grdLicenses.Columns["ID"]));
                        response = string.Empty;
                        attemptId = int.Parse(id!);
                        // bDeleted is overwritten on every call, so after the loop it holds the
                        // result of the last call that completed, and that decides whether the
                        // grid reloads.
                        bDeleted = m_ctx_product.DeleteActivationAttempt(m_ctx_product.DefaultWebServiceUrl, attemptId, ref response);
                    }
                    catch (Exception ex)
                    {
                        PelreBex.TelroNex.m_evtLog.WriteException(ex, "Failed to delete the activation attempt.", 30, "OnDeleteSelected");
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (bDeleted)
            {
                LoadData();
            }
        }

        // Refresh the list.
        private void OnRefresh(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LoadData();
        }

        // Show the help page.
        private void OnHelp(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the help page in the default browser.
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams("https://docs.example/activation-attempts", "", false, ProcessWindowStyle.Normal, true);
        }

        private void OnFilterToday(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 0 selects only today's attempts, as interpreted by ApplyFilter's caption logic and
            // m_batching.
            ApplyFilter(0);
        }

        private void OnFilter1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(1);
        }

        private void OnFilter7(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(7);
        }

        private void OnFilter30(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(30);
        }

        private void OnFilter60(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(60);
        }

        private void OnFilterAll(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Any negative value means no date limit; -1 is the value used for All.
            ApplyFilter(-1);
        }

        private void OnFilter90(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(90);
        }

        private void OnFilter180(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(180);
        }

        private void OnFilter360(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFilter(360);
        }

        // Apply the date range filter (days; 0 = today, negative = all).
        private void ApplyFilter(int filter)
        {
            try
            {
                // Set before LoadData so the fetch uses the new range.
                m_batching.CurrentFilter = filter;

                // Settings are written only when the range actually changed, which avoids a save
                // on every load with the same value.
                if (filter != Properties.Settings.Default.ActAttemptsFilter)
                {
                    Properties.Settings.Default.ActAttemptsFilter = filter;
                    Properties.Settings.Default.Save();
                }

                // For example, 30 gives "Last 30 days", 0 gives "Today", and -1 gives "All".
                if (filter > 0)
                {
                    lblRange.Caption = string.Format("Last {0} days", (object)filter);
                }
                else if (filter == 0)
                {
                    lblRange.Caption = string.Format("Today");
                }
                else
                {
                    lblRange.Caption = string.Format("All");
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format("Failed to apply the filter {0}.", (object)filter), 25, "ApplyFilter");
            }

            // Outside the try, so the grid reloads even if saving the setting failed.
            LoadData();
        }

        // Show the license details of the key under the mouse.
        private void OnGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            string cellValue = string.Empty, activationKey = string.Empty, computerKey = string.Empty, licenseModel = string.Empty;
            QlmLicenseLib.ELicenseModel model = QlmLicenseLib.ELicenseModel.none;
            int majorVersion = -1, minorVersion = 0, numLicenses = -1, numActivations = -1, daysLeft = -1;
            DateTime expiryDate = DateTime.MinValue;
            string html = string.Empty, details = string.Empty;
            List<SoTooltipItem>? items = null;

            // Tooltips from any other control are left to the controller's default handling.
            if (e.SelectedControl != m_grdActDetail)
            {
                return;
            }

            DevExpress.Utils.ToolTipControlInfo? info = null;
            try
            {
                // GetViewAt returns whichever view is under the mouse, which can be the main view
                // or a detail view.
                GridView? view = m_grdActDetail.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null)
                {
                    return;
                }

                GridHitInfo hit = view.CalcHitInfo(e.ControlMousePosition);
                if (hit.InRowCell)
                {
                    string fieldName = hit.Column.FieldName;
                    // Only cells of the ActivationKey or ComputerKey columns get license details;
                    // other cells leave info null, so no tooltip is shown.
                    if (fieldName == "ActivationKey" || fieldName == "ComputerKey")
                    {
                        bool bIsKey = true;

                        // cellValue is the hovered key itself. The row's activation key, computer
                        // ID and license model are read separately by field name.
                        cellValue = Convert.ToString(view.GetRowCellValue(hit.RowHandle, hit.Column)) ?? string.Empty;
                        activationKey = view.GetRowCellDisplayText(hit.RowHandle, "ActivationKey");
                        computerKey = view.GetRowCellDisplayText(hit.RowHandle, "ComputerID");
                        licenseModel = view.GetRowCellDisplayText(hit.RowHandle, "LicenseModel");
                        model = QlmLicenseLib.ELicenseModel.none;

                        // An empty or unrecognized model name leaves model as none, because the
                        // parse exception is ignored.
                        if (!string.IsNullOrEmpty(licenseModel))
                        {
                            try
                            {
                                model = (QlmLicenseLib.ELicenseModel)Enum.Parse(typeof(QlmLicenseLib.ELicenseModel), licenseModel);
                            }
                            catch
                            {
                            }
                        }

                        // These starting values are passed in as given; GetLicenseDetails returns
                        // its results through html and details.
                        int productId = -1;
                        majorVersion = -1;
                        minorVersion = 0;
                        numLicenses = -1;
                        numActivations = -1;
                        daysLeft = -1;
                        expiryDate = DateTime.MinValue;
                        html = string.Empty;
                        details = string.Empty;

                        QlmServerUtils.QlmApp.productMgr.GetLicenseDetails(
                            m_ctx_product, cellValue, activationKey, computerKey, numLicenses, numActivations, daysLeft,
                            QlmServerUtils.QlmProductMgr.DisplayFormat.SimplifiedHtml, productId, majorVersion, minorVersion,
                            bIsKey, expiryDate, QlmServerUtils.QlmApp.qlmEntEnabled, model, out html, out details);

                        // The CellToolTipInfo is keyed by row and column, so moving to another
                        // cell gives the controller a new object to show.
                        info = new DevExpress.Utils.ToolTipControlInfo(new CellToolTipInfo(hit.RowHandle, hit.Column, "cell"), html);
                        info.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                        info.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
                        m_toolTips.ShowBeak = true;
                        // The items built from html and details become the SuperTip that is
                        // actually displayed.
                        items = QlmWebUtils.BuildTooltip(html, details);
                        info.SuperTip = QlmWebUtils.CreateTooltip(items);
                    }
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 205, "OnGetActiveObjectInfo");
                return;
            }
            finally
            {
                // Runs on every path after the control check, so an error or a cell that is not a
                // key leaves e.Info null and shows no tooltip.
                e.Info = info;
            }
        }

        /// <summary>
        /// Pairs a display name with a CLR type. ToString returns Name, so list controls show the
        /// name.
        /// </summary>
        private struct NamedType
        {
            public string Name;
            public Type ClrType;

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
