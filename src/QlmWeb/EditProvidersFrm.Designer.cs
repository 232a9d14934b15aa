namespace QlmWeb
{
    partial class EditProvidersFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProvidersFrm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem6 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem7 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem8 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem9 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            this.lbPricingPlan = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lbHasBeenChecked = new System.Windows.Forms.Label();
            this.lbUserPassword = new System.Windows.Forms.Label();
            this.lbUrl = new System.Windows.Forms.Label();
            this.lbWebsiteProviderScript = new System.Windows.Forms.Label();
            this.toolTipController1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbUserName = new System.Windows.Forms.Label();
            this.lbLibPassword = new System.Windows.Forms.Label();
            this.lbConnectionString = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.plStatusBar = new DevExpress.XtraEditors.PanelControl();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.lbStatusBar = new System.Windows.Forms.Label();
            this.grpParameters = new DevExpress.XtraEditors.GroupControl();
            this.picInfoConnectionString = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoLibPassword = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoUserName = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoUserPassword = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoUrl = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoWebsiteProviderScript = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoPricingPlan = new DevExpress.XtraEditors.PictureEdit();
            this.picInfoName = new DevExpress.XtraEditors.PictureEdit();
            this.edConnectionString = new DevExpress.XtraEditors.TextEdit();
            this.edLibPassword = new DevExpress.XtraEditors.TextEdit();
            this.edUserName = new DevExpress.XtraEditors.TextEdit();
            this.chkDefaultProvider = new DevExpress.XtraEditors.CheckEdit();
            this.lbDefaultProvider = new System.Windows.Forms.Label();
            this.chkHasBeenChecked = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowPassword = new DevExpress.XtraEditors.CheckEdit();
            this.edUserPassword = new DevExpress.XtraEditors.TextEdit();
            this.edUrl = new DevExpress.XtraEditors.TextEdit();
            this.edWebsiteProviderScript = new DevExpress.XtraEditors.TextEdit();
            this.edPricingPlanID = new DevExpress.XtraEditors.TextEdit();
            this.edName = new DevExpress.XtraEditors.TextEdit();
            this.navigationGridCtrl = new DevExpress.XtraGrid.GridControl();
            this.navigationGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ToolBar = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.barButtonItemAdd = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.chkShowConnectionString = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowLibPassword = new DevExpress.XtraEditors.CheckEdit();
            this.tabPageLicense = new DevExpress.XtraTab.XtraTabPage();
            this.memoResult = new DevExpress.XtraEditors.MemoEdit();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.picInfoAddress = new DevExpress.XtraEditors.PictureEdit();
            this.edAddress = new DevExpress.XtraEditors.TextEdit();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItemParameters = new DevExpress.XtraLayout.LayoutControlItem();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStatusBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTabs = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.emptySpaceItem83 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bottomLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.plStatusBar)).BeginInit();
            this.plStatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoLibPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoUserPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoWebsiteProviderScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoPricingPlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edLibPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasBeenChecked.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edWebsiteProviderScript.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPricingPlanID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigationGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigationGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowConnectionString.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLibPassword.Properties)).BeginInit();
            this.tabPageLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTabs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem83)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lbPricingPlan
            // 
            this.lbPricingPlan.AutoSize = true;
            this.lbPricingPlan.Location = new System.Drawing.Point(18, 221);
            this.lbPricingPlan.Name = StringTable.GetString2(566988);
            this.lbPricingPlan.Size = new System.Drawing.Size(36, 13);
            this.lbPricingPlan.TabIndex = 5;
            this.lbPricingPlan.Text = StringTable.GetString2(566962);
            this.toolTipController1.SetToolTip(this.lbPricingPlan, StringTable.GetString2(566941));
            this.lbPricingPlan.Visible = false;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(18, 196);
            this.lbName.Name = StringTable.GetString2(567270);
            this.lbName.Size = new System.Drawing.Size(38, 13);
            this.lbName.TabIndex = 2;
            this.lbName.Text = StringTable.GetString2(567242);
            this.toolTipController1.SetToolTip(this.lbName, StringTable.GetString2(567157));
            this.lbName.Visible = false;
            // 
            // lbHasBeenChecked
            // 
            this.lbHasBeenChecked.AutoSize = true;
            this.lbHasBeenChecked.Location = new System.Drawing.Point(184, 272);
            this.lbHasBeenChecked.Name = StringTable.GetString2(566397);
            this.lbHasBeenChecked.Size = new System.Drawing.Size(109, 13);
            this.lbHasBeenChecked.TabIndex = 27;
            this.lbHasBeenChecked.Text = StringTable.GetString2(513045);
            this.lbHasBeenChecked.Visible = false;
            // 
            // lbUserPassword
            // 
            this.lbUserPassword.AutoSize = true;
            this.lbUserPassword.Location = new System.Drawing.Point(18, 71);
            this.lbUserPassword.Name = StringTable.GetString2(520011);
            this.lbUserPassword.Size = new System.Drawing.Size(57, 13);
            this.lbUserPassword.TabIndex = 14;
            this.lbUserPassword.Text = StringTable.GetString2(519992);
            this.toolTipController1.SetToolTip(this.lbUserPassword, resources.GetString(StringTable.GetString2(519952)));
            // 
            // lbUrl
            // 
            this.lbUrl.AutoSize = true;
            this.lbUrl.Location = new System.Drawing.Point(18, 39);
            this.lbUrl.Name = StringTable.GetString2(519417);
            this.lbUrl.Size = new System.Drawing.Size(33, 13);
            this.lbUrl.TabIndex = 11;
            this.lbUrl.Text = StringTable.GetString2(519400);
            this.toolTipController1.SetToolTip(this.lbUrl, resources.GetString(StringTable.GetString2(519386)));
            // 
            // lbWebsiteProviderScript
            // 
            this.lbWebsiteProviderScript.AutoSize = true;
            this.lbWebsiteProviderScript.Location = new System.Drawing.Point(18, 248);
            this.lbWebsiteProviderScript.Name = StringTable.GetString2(519356);
            this.lbWebsiteProviderScript.Size = new System.Drawing.Size(22, 13);
            this.lbWebsiteProviderScript.TabIndex = 8;
            this.lbWebsiteProviderScript.Text = StringTable.GetString2(517946);
            this.toolTipController1.SetToolTip(this.lbWebsiteProviderScript, StringTable.GetString2(517934));
            this.lbWebsiteProviderScript.Visible = false;
            // 
            // lbUserName
            // 
            this.lbUserName.AutoSize = true;
            this.lbUserName.Location = new System.Drawing.Point(18, 103);
            this.lbUserName.Name = StringTable.GetString2(517359);
            this.lbUserName.Size = new System.Drawing.Size(30, 13);
            this.lbUserName.TabIndex = 18;
            this.lbUserName.Text = StringTable.GetString2(517342);
            this.toolTipController1.SetToolTip(this.lbUserName, StringTable.GetString2(517303));
            // 
            // lbLibPassword
            // 
            this.lbLibPassword.AutoSize = true;
            this.lbLibPassword.Location = new System.Drawing.Point(18, 135);
            this.lbLibPassword.Name = StringTable.GetString2(516613);
            this.lbLibPassword.Size = new System.Drawing.Size(49, 13);
            this.lbLibPassword.TabIndex = 21;
            this.lbLibPassword.Text = StringTable.GetString2(517078);
            this.toolTipController1.SetToolTip(this.lbLibPassword, resources.GetString(StringTable.GetString2(517056)));
            // 
            // lbConnectionString
            // 
            this.lbConnectionString.AutoSize = true;
            this.lbConnectionString.Location = new System.Drawing.Point(18, 167);
            this.lbConnectionString.Name = StringTable.GetString2(464676);
            this.lbConnectionString.Size = new System.Drawing.Size(66, 13);
            this.lbConnectionString.TabIndex = 24;
            this.lbConnectionString.Text = StringTable.GetString2(464080);
            this.toolTipController1.SetToolTip(this.lbConnectionString, resources.GetString(StringTable.GetString2(464052)));
            // 
            // lbAddress
            // 
            this.lbAddress.AutoSize = true;
            this.lbAddress.Location = new System.Drawing.Point(12, 11);
            this.lbAddress.Name = StringTable.GetString2(464031);
            this.lbAddress.Size = new System.Drawing.Size(80, 13);
            this.lbAddress.TabIndex = 4;
            this.lbAddress.Text = StringTable.GetString2(463994);
            this.toolTipController1.SetToolTip(this.lbAddress, StringTable.GetString2(463955));
            // 
            // plStatusBar
            // 
            this.plStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plStatusBar.Controls.Add(this.picStatus);
            this.plStatusBar.Controls.Add(this.lbStatusBar);
            this.plStatusBar.Location = new System.Drawing.Point(2, 304);
            this.plStatusBar.Name = StringTable.GetString2(464312);
            this.plStatusBar.Size = new System.Drawing.Size(658, 80);
            this.plStatusBar.TabIndex = 2;
            // 
            // picStatus
            // 
            this.picStatus.Image = global::QlmWeb.Properties.Resources.InformationSign;
            this.picStatus.Location = new System.Drawing.Point(4, 6);
            this.picStatus.Name = StringTable.GetString2(464287);
            this.picStatus.Size = new System.Drawing.Size(26, 26);
            this.picStatus.TabIndex = 7;
            this.picStatus.TabStop = false;
            // 
            // lbStatusBar
            // 
            this.lbStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStatusBar.Location = new System.Drawing.Point(32, 9);
            this.lbStatusBar.Name = StringTable.GetString2(464256);
            this.lbStatusBar.Size = new System.Drawing.Size(613, 67);
            this.lbStatusBar.TabIndex = 0;
            // 
            // grpParameters
            // 
            this.grpParameters.Location = new System.Drawing.Point(1102, 18);
            this.grpParameters.Name = StringTable.GetString2(464199);
            this.grpParameters.ShowCaption = false;
            this.grpParameters.Size = new System.Drawing.Size(275, 584);
            this.grpParameters.TabIndex = 1;
            this.grpParameters.Text = StringTable.GetString2(464199);
            // 
            // picInfoConnectionString
            // 
            this.picInfoConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoConnectionString.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoConnectionString.Location = new System.Drawing.Point(310, 164);
            this.picInfoConnectionString.Name = StringTable.GetString2(491507);
            this.picInfoConnectionString.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoConnectionString.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoConnectionString.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoConnectionString.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoConnectionString.Properties.ShowMenu = false;
            this.picInfoConnectionString.Size = new System.Drawing.Size(20, 20);
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem1.Text = StringTable.GetString2(490739);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = StringTable.GetString2(564100);
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = StringTable.GetString2(515245);
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.picInfoConnectionString.SuperTip = superToolTip1;
            this.picInfoConnectionString.TabIndex = 26;
            this.picInfoConnectionString.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // picInfoLibPassword
            // 
            this.picInfoLibPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoLibPassword.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoLibPassword.Location = new System.Drawing.Point(310, 132);
            this.picInfoLibPassword.Name = StringTable.GetString2(563992);
            this.picInfoLibPassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoLibPassword.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoLibPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoLibPassword.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoLibPassword.Properties.ShowMenu = false;
            this.picInfoLibPassword.Size = new System.Drawing.Size(20, 20);
            superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem3.Text = StringTable.GetString2(563432);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = StringTable.GetString2(563378);
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = StringTable.GetString2(515245);
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.picInfoLibPassword.SuperTip = superToolTip2;
            this.picInfoLibPassword.TabIndex = 23;
            this.picInfoLibPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // picInfoUserName
            // 
            this.picInfoUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoUserName.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoUserName.Location = new System.Drawing.Point(310, 100);
            this.picInfoUserName.Name = StringTable.GetString2(572364);
            this.picInfoUserName.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoUserName.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoUserName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoUserName.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoUserName.Properties.ShowMenu = false;
            this.picInfoUserName.Size = new System.Drawing.Size(20, 20);
            superToolTip3.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem5.Text = StringTable.GetString2(572307);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = StringTable.GetString2(572283);
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = StringTable.GetString2(515245);
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.picInfoUserName.SuperTip = superToolTip3;
            this.picInfoUserName.TabIndex = 20;
            this.picInfoUserName.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // picInfoUserPassword
            // 
            this.picInfoUserPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoUserPassword.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoUserPassword.Location = new System.Drawing.Point(310, 69);
            this.picInfoUserPassword.Name = StringTable.GetString2(571392);
            this.picInfoUserPassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoUserPassword.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoUserPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoUserPassword.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoUserPassword.Properties.ShowMenu = false;
            this.picInfoUserPassword.Size = new System.Drawing.Size(20, 20);
            superToolTip4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem7.Text = StringTable.GetString2(515153);
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = StringTable.GetString2(515115);
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = StringTable.GetString2(515245);
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem4);
            superToolTip4.Items.Add(toolTipTitleItem8);
            this.picInfoUserPassword.SuperTip = superToolTip4;
            this.picInfoUserPassword.TabIndex = 17;
            this.picInfoUserPassword.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // picInfoUrl
            // 
            this.picInfoUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoUrl.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoUrl.Location = new System.Drawing.Point(310, 37);
            this.picInfoUrl.Name = StringTable.GetString2(515492);
            this.picInfoUrl.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoUrl.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoUrl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoUrl.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoUrl.Properties.ShowMenu = false;
            this.picInfoUrl.Size = new System.Drawing.Size(20, 20);
            superToolTip5.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem9.Text = StringTable.GetString2(515427);
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = StringTable.GetString2(515394);
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = StringTable.GetString2(515245);
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipSeparatorItem5);
            superToolTip5.Items.Add(toolTipTitleItem10);
            this.picInfoUrl.SuperTip = superToolTip5;
            this.picInfoUrl.TabIndex = 13;
            this.picInfoUrl.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // picInfoWebsiteProviderScript
            // 
            this.picInfoWebsiteProviderScript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoWebsiteProviderScript.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoWebsiteProviderScript.Location = new System.Drawing.Point(310, 248);
            this.picInfoWebsiteProviderScript.Name = StringTable.GetString2(482570);
            this.picInfoWebsiteProviderScript.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoWebsiteProviderScript.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoWebsiteProviderScript.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoWebsiteProviderScript.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoWebsiteProviderScript.Properties.ShowMenu = false;
            this.picInfoWebsiteProviderScript.Size = new System.Drawing.Size(20, 20);
            superToolTip6.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem11.Text = StringTable.GetString2(482009);
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = StringTable.GetString2(481971);
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = StringTable.GetString2(515245);
            superToolTip6.Items.Add(toolTipTitleItem11);
            superToolTip6.Items.Add(toolTipItem6);
            superToolTip6.Items.Add(toolTipSeparatorItem6);
            superToolTip6.Items.Add(toolTipTitleItem12);
            this.picInfoWebsiteProviderScript.SuperTip = superToolTip6;
            this.picInfoWebsiteProviderScript.TabIndex = 10;
            this.picInfoWebsiteProviderScript.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.picInfoWebsiteProviderScript.Visible = false;
            // 
            // picInfoPricingPlan
            // 
            this.picInfoPricingPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoPricingPlan.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoPricingPlan.Location = new System.Drawing.Point(310, 221);
            this.picInfoPricingPlan.Name = StringTable.GetString2(481839);
            this.picInfoPricingPlan.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoPricingPlan.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoPricingPlan.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoPricingPlan.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoPricingPlan.Properties.ShowMenu = false;
            this.picInfoPricingPlan.Size = new System.Drawing.Size(20, 20);
            superToolTip7.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem13.Text = StringTable.GetString2(481794);
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = StringTable.GetString2(566185);
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = StringTable.GetString2(515245);
            superToolTip7.Items.Add(toolTipTitleItem13);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipSeparatorItem7);
            superToolTip7.Items.Add(toolTipTitleItem14);
            this.picInfoPricingPlan.SuperTip = superToolTip7;
            this.picInfoPricingPlan.TabIndex = 7;
            this.picInfoPricingPlan.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.picInfoPricingPlan.Visible = false;
            // 
            // picInfoName
            // 
            this.picInfoName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoName.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoName.Location = new System.Drawing.Point(310, 197);
            this.picInfoName.Name = StringTable.GetString2(572104);
            this.picInfoName.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoName.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoName.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoName.Properties.ShowMenu = false;
            this.picInfoName.Size = new System.Drawing.Size(20, 20);
            superToolTip8.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem15.Text = StringTable.GetString2(483620);
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = StringTable.GetString2(572036);
            toolTipTitleItem16.LeftIndent = 6;
            toolTipTitleItem16.Text = StringTable.GetString2(515245);
            superToolTip8.Items.Add(toolTipTitleItem15);
            superToolTip8.Items.Add(toolTipItem8);
            superToolTip8.Items.Add(toolTipSeparatorItem8);
            superToolTip8.Items.Add(toolTipTitleItem16);
            this.picInfoName.SuperTip = superToolTip8;
            this.picInfoName.TabIndex = 4;
            this.picInfoName.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.picInfoName.Visible = false;
            // 
            // edConnectionString
            // 
            this.edConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edConnectionString.Location = new System.Drawing.Point(122, 164);
            this.edConnectionString.Name = StringTable.GetString2(571933);
            this.edConnectionString.Size = new System.Drawing.Size(93, 20);
            this.edConnectionString.TabIndex = 25;
            this.edConnectionString.Enter += new System.EventHandler(this.OnConnectionStringEnter);
            this.edConnectionString.EditValueChanged += new System.EventHandler(this.OnConnectionStringChanged);
            // 
            // edLibPassword
            // 
            this.edLibPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edLibPassword.Location = new System.Drawing.Point(122, 132);
            this.edLibPassword.Name = StringTable.GetString2(514998);
            this.edLibPassword.Size = new System.Drawing.Size(93, 20);
            this.edLibPassword.TabIndex = 22;
            this.edLibPassword.Enter += new System.EventHandler(this.OnLibPasswordEnter);
            this.edLibPassword.EditValueChanged += new System.EventHandler(this.OnLibPasswordChanged);
            // 
            // edUserName
            // 
            this.edUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edUserName.Location = new System.Drawing.Point(122, 100);
            this.edUserName.Name = StringTable.GetString2(514939);
            this.edUserName.Size = new System.Drawing.Size(185, 20);
            this.edUserName.TabIndex = 19;
            this.edUserName.Enter += new System.EventHandler(this.OnUserNameEnter);
            this.edUserName.EditValueChanged += new System.EventHandler(this.OnUserNameChanged);
            // 
            // chkDefaultProvider
            // 
            this.chkDefaultProvider.Location = new System.Drawing.Point(122, 10);
            this.chkDefaultProvider.Name = StringTable.GetString2(513797);
            this.chkDefaultProvider.Properties.Caption = "";
            this.chkDefaultProvider.Size = new System.Drawing.Size(75, 20);
            this.chkDefaultProvider.TabIndex = 1;
            this.chkDefaultProvider.CheckedChanged += new System.EventHandler(this.chkDefaultProvider_CheckedChanged);
            this.chkDefaultProvider.EditValueChanged += new System.EventHandler(this.chkDefaultProvider_EditValueChanged);
            // 
            // lbDefaultProvider
            // 
            this.lbDefaultProvider.AutoSize = true;
            this.lbDefaultProvider.Location = new System.Drawing.Point(18, 13);
            this.lbDefaultProvider.Name = StringTable.GetString2(513227);
            this.lbDefaultProvider.Size = new System.Drawing.Size(45, 13);
            this.lbDefaultProvider.TabIndex = 0;
            this.lbDefaultProvider.Text = StringTable.GetString2(513166);
            // 
            // chkHasBeenChecked
            // 
            this.chkHasBeenChecked.Location = new System.Drawing.Point(296, 269);
            this.chkHasBeenChecked.Name = StringTable.GetString2(513095);
            this.chkHasBeenChecked.Properties.Caption = "";
            this.chkHasBeenChecked.Size = new System.Drawing.Size(75, 20);
            this.chkHasBeenChecked.TabIndex = 28;
            this.chkHasBeenChecked.Visible = false;
            this.chkHasBeenChecked.EditValueChanged += new System.EventHandler(this.OnHasBeenCheckedChanged);
            // 
            // chkShowPassword
            // 
            this.chkShowPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowPassword.Location = new System.Drawing.Point(237, 69);
            this.chkShowPassword.Name = StringTable.GetString2(514585);
            this.chkShowPassword.Properties.Caption = StringTable.GetString2(514579);
            this.chkShowPassword.Size = new System.Drawing.Size(70, 20);
            this.chkShowPassword.TabIndex = 16;
            this.chkShowPassword.CheckedChanged += new System.EventHandler(this.chkShowPassword_CheckedChanged);
            // 
            // edUserPassword
            // 
            this.edUserPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edUserPassword.Location = new System.Drawing.Point(122, 68);
            this.edUserPassword.Name = StringTable.GetString2(515034);
            this.edUserPassword.Properties.PasswordChar = '*';
            this.edUserPassword.Size = new System.Drawing.Size(93, 20);
            this.edUserPassword.TabIndex = 15;
            this.edUserPassword.Enter += new System.EventHandler(this.OnUserPasswordEnter);
            this.edUserPassword.EditValueChanged += new System.EventHandler(this.OnUserPasswordChanged);
            this.edUserPassword.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtPasswordValidating);
            // 
            // edUrl
            // 
            this.edUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edUrl.Location = new System.Drawing.Point(122, 36);
            this.edUrl.Name = StringTable.GetString2(515017);
            this.edUrl.Size = new System.Drawing.Size(185, 20);
            this.edUrl.TabIndex = 12;
            this.edUrl.Enter += new System.EventHandler(this.OnUrlEnter);
            this.edUrl.EditValueChanged += new System.EventHandler(this.OnUrlChanged);
            this.edUrl.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtUrlValidating);
            // 
            // edWebsiteProviderScript
            // 
            this.edWebsiteProviderScript.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edWebsiteProviderScript.Location = new System.Drawing.Point(122, 248);
            this.edWebsiteProviderScript.Name = StringTable.GetString2(515009);
            this.edWebsiteProviderScript.Properties.ReadOnly = true;
            this.edWebsiteProviderScript.Size = new System.Drawing.Size(185, 20);
            this.edWebsiteProviderScript.TabIndex = 9;
            this.edWebsiteProviderScript.Visible = false;
            this.edWebsiteProviderScript.Enter += new System.EventHandler(this.OnWebsiteProviderScriptEnter);
            this.edWebsiteProviderScript.EditValueChanged += new System.EventHandler(this.OnWebsiteProviderScriptChanged);
            // 
            // edPricingPlanID
            // 
            this.edPricingPlanID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edPricingPlanID.Location = new System.Drawing.Point(122, 221);
            this.edPricingPlanID.Name = StringTable.GetString2(515005);
            this.edPricingPlanID.Properties.ReadOnly = true;
            this.edPricingPlanID.Size = new System.Drawing.Size(185, 20);
            this.edPricingPlanID.TabIndex = 6;
            this.edPricingPlanID.Visible = false;
            this.edPricingPlanID.Enter += new System.EventHandler(this.OnPricingPlanEnter);
            this.edPricingPlanID.EditValueChanged += new System.EventHandler(this.edPricingPlanID_EditValueChanged);
            // 
            // edName
            // 
            this.edName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edName.Location = new System.Drawing.Point(122, 193);
            this.edName.Name = StringTable.GetString2(486919);
            this.edName.Properties.ReadOnly = true;
            this.edName.Size = new System.Drawing.Size(182, 20);
            this.edName.TabIndex = 3;
            this.edName.Visible = false;
            this.edName.EditValueChanged += new System.EventHandler(this.OnNameChanged);
            // 
            // navigationGridCtrl
            // 
            this.navigationGridCtrl.Location = new System.Drawing.Point(2, 18);
            this.navigationGridCtrl.MainView = this.navigationGridView;
            this.navigationGridCtrl.Name = StringTable.GetString2(485075);
            this.navigationGridCtrl.ShowOnlyPredefinedDetails = true;
            this.navigationGridCtrl.Size = new System.Drawing.Size(302, 282);
            this.navigationGridCtrl.TabIndex = 0;
            this.navigationGridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.navigationGridView});
            // 
            // navigationGridView
            // 
            this.navigationGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.navigationGridView.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.navigationGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.navigationGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.navigationGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.navigationGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.navigationGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName});
            this.navigationGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.navigationGridView.GridControl = this.navigationGridCtrl;
            this.navigationGridView.Name = StringTable.GetString2(484986);
            this.navigationGridView.OptionsBehavior.Editable = false;
            this.navigationGridView.OptionsView.ShowGroupPanel = false;
            this.navigationGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.navigationGridView.OptionsView.ShowIndicator = false;
            this.navigationGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.navigationGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = StringTable.GetString2(483620);
            this.gridColumnName.FieldName = StringTable.GetString2(491232);
            this.gridColumnName.Name = StringTable.GetString2(491118);
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            // 
            // ToolBar
            // 
            this.ToolBar.BarName = StringTable.GetString2(473485);
            this.ToolBar.DockCol = 0;
            this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ToolBar.OptionsBar.MultiLine = true;
            this.ToolBar.OptionsBar.UseWholeRow = true;
            this.ToolBar.Text = StringTable.GetString2(473485);
            // 
            // barStatus
            // 
            this.barStatus.BarName = StringTable.GetString2(482754);
            this.barStatus.DockCol = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barStatus.Text = StringTable.GetString2(482754);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu});
            this.barManager.DockControls.Add(this.barDockControl1);
            this.barManager.DockControls.Add(this.barDockControl2);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.smallImageList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAdd,
            this.barButtonItemDelete});
            this.barManager.LargeImages = this.largeImageList;
            this.barManager.MainMenu = this.barMainMenu;
            this.barManager.MaxItemId = 2;
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = StringTable.GetString2(473485);
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.FloatLocation = new System.Drawing.Point(348, 150);
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete)});
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            this.barMainMenu.Text = StringTable.GetString2(473485);
            this.barMainMenu.Visible = false;
            // 
            // barButtonItemAdd
            // 
            this.barButtonItemAdd.Caption = StringTable.GetString2(482724);
            this.barButtonItemAdd.Id = 0;
            this.barButtonItemAdd.ImageOptions.ImageIndex = 1;
            this.barButtonItemAdd.ImageOptions.LargeImageIndex = 0;
            this.barButtonItemAdd.Name = StringTable.GetString2(461389);
            this.barButtonItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddProviderClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = StringTable.GetString2(461383);
            this.barButtonItemDelete.Id = 1;
            this.barButtonItemDelete.ImageOptions.ImageIndex = 2;
            this.barButtonItemDelete.ImageOptions.LargeImageIndex = 1;
            this.barButtonItemDelete.Name = StringTable.GetString2(461374);
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteProviderClick);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManager;
            this.barDockControl1.Size = new System.Drawing.Size(662, 56);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 469);
            this.barDockControl2.Manager = this.barManager;
            this.barDockControl2.Size = new System.Drawing.Size(662, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 56);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 413);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(662, 56);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 413);
            // 
            // smallImageList
            // 
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(461355))));
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImageList.Images.SetKeyName(0, StringTable.GetString2(461324));
            this.smallImageList.Images.SetKeyName(1, StringTable.GetString2(461723));
            // 
            // largeImageList
            // 
            this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(465964))));
            this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.largeImageList.Images.SetKeyName(0, StringTable.GetString2(464690));
            this.largeImageList.Images.SetKeyName(1, StringTable.GetString2(461723));
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.tabControl);
            this.layoutControl1.Controls.Add(this.btnClose);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.plStatusBar);
            this.layoutControl1.Controls.Add(this.grpParameters);
            this.layoutControl1.Controls.Add(this.navigationGridCtrl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemParameters});
            this.layoutControl1.Location = new System.Drawing.Point(0, 56);
            this.layoutControl1.Name = StringTable.GetString2(566733);
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1076, 692, 805, 493);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(662, 413);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = StringTable.GetString2(566733);
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(308, 2);
            this.tabControl.Name = StringTable.GetString2(566768);
            this.tabControl.SelectedTabPage = this.tabPageGeneral;
            this.tabControl.Size = new System.Drawing.Size(352, 298);
            this.tabControl.TabIndex = 5;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGeneral,
            this.tabPageLicense});
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.chkShowConnectionString);
            this.tabPageGeneral.Controls.Add(this.chkShowLibPassword);
            this.tabPageGeneral.Controls.Add(this.picInfoConnectionString);
            this.tabPageGeneral.Controls.Add(this.lbWebsiteProviderScript);
            this.tabPageGeneral.Controls.Add(this.picInfoLibPassword);
            this.tabPageGeneral.Controls.Add(this.lbHasBeenChecked);
            this.tabPageGeneral.Controls.Add(this.picInfoUserName);
            this.tabPageGeneral.Controls.Add(this.lbUserPassword);
            this.tabPageGeneral.Controls.Add(this.picInfoUserPassword);
            this.tabPageGeneral.Controls.Add(this.lbUrl);
            this.tabPageGeneral.Controls.Add(this.picInfoUrl);
            this.tabPageGeneral.Controls.Add(this.lbName);
            this.tabPageGeneral.Controls.Add(this.picInfoWebsiteProviderScript);
            this.tabPageGeneral.Controls.Add(this.lbPricingPlan);
            this.tabPageGeneral.Controls.Add(this.picInfoPricingPlan);
            this.tabPageGeneral.Controls.Add(this.edName);
            this.tabPageGeneral.Controls.Add(this.picInfoName);
            this.tabPageGeneral.Controls.Add(this.edPricingPlanID);
            this.tabPageGeneral.Controls.Add(this.edConnectionString);
            this.tabPageGeneral.Controls.Add(this.edWebsiteProviderScript);
            this.tabPageGeneral.Controls.Add(this.lbConnectionString);
            this.tabPageGeneral.Controls.Add(this.edUrl);
            this.tabPageGeneral.Controls.Add(this.edLibPassword);
            this.tabPageGeneral.Controls.Add(this.edUserPassword);
            this.tabPageGeneral.Controls.Add(this.lbLibPassword);
            this.tabPageGeneral.Controls.Add(this.chkShowPassword);
            this.tabPageGeneral.Controls.Add(this.edUserName);
            this.tabPageGeneral.Controls.Add(this.chkHasBeenChecked);
            this.tabPageGeneral.Controls.Add(this.lbUserName);
            this.tabPageGeneral.Controls.Add(this.lbDefaultProvider);
            this.tabPageGeneral.Controls.Add(this.chkDefaultProvider);
            this.tabPageGeneral.Name = StringTable.GetString2(567476);
            this.tabPageGeneral.Size = new System.Drawing.Size(350, 273);
            this.tabPageGeneral.Text = StringTable.GetString2(504106);
            // 
            // chkShowConnectionString
            // 
            this.chkShowConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowConnectionString.Location = new System.Drawing.Point(237, 164);
            this.chkShowConnectionString.Name = StringTable.GetString2(567369);
            this.chkShowConnectionString.Properties.Caption = StringTable.GetString2(514579);
            this.chkShowConnectionString.Size = new System.Drawing.Size(70, 20);
            this.chkShowConnectionString.TabIndex = 30;
            this.chkShowConnectionString.CheckedChanged += new System.EventHandler(this.chkShowConnectionString_CheckedChanged);
            // 
            // chkShowLibPassword
            // 
            this.chkShowLibPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowLibPassword.Location = new System.Drawing.Point(237, 132);
            this.chkShowLibPassword.Name = StringTable.GetString2(567300);
            this.chkShowLibPassword.Properties.Caption = StringTable.GetString2(514579);
            this.chkShowLibPassword.Size = new System.Drawing.Size(70, 20);
            this.chkShowLibPassword.TabIndex = 29;
            this.chkShowLibPassword.CheckedChanged += new System.EventHandler(this.chkShowLibPassword_CheckedChanged);
            // 
            // tabPageLicense
            // 
            this.tabPageLicense.Controls.Add(this.memoResult);
            this.tabPageLicense.Controls.Add(this.btnTest);
            this.tabPageLicense.Controls.Add(this.picInfoAddress);
            this.tabPageLicense.Controls.Add(this.lbAddress);
            this.tabPageLicense.Controls.Add(this.edAddress);
            this.tabPageLicense.Name = StringTable.GetString2(567687);
            this.tabPageLicense.Size = new System.Drawing.Size(350, 273);
            this.tabPageLicense.Text = StringTable.GetString2(509754);
            // 
            // memoResult
            // 
            this.memoResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoResult.Location = new System.Drawing.Point(15, 93);
            this.memoResult.MenuManager = this.barManager;
            this.memoResult.Name = StringTable.GetString2(509733);
            this.memoResult.Properties.ReadOnly = true;
            this.memoResult.Size = new System.Drawing.Size(330, 180);
            this.memoResult.TabIndex = 29;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(274, 57);
            this.btnTest.Name = StringTable.GetString2(515793);
            this.btnTest.Size = new System.Drawing.Size(74, 22);
            this.btnTest.StyleController = this.layoutControl1;
            this.btnTest.TabIndex = 28;
            this.btnTest.Text = StringTable.GetString2(515728);
            this.btnTest.Click += new System.EventHandler(this.OnTestClick);
            // 
            // picInfoAddress
            // 
            this.picInfoAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picInfoAddress.EditValue = global::QlmWeb.Properties.Resources.Info32x32;
            this.picInfoAddress.Location = new System.Drawing.Point(352, 31);
            this.picInfoAddress.Name = StringTable.GetString2(516026);
            this.picInfoAddress.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picInfoAddress.Properties.Appearance.Options.UseBackColor = true;
            this.picInfoAddress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picInfoAddress.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picInfoAddress.Properties.ShowMenu = false;
            this.picInfoAddress.Size = new System.Drawing.Size(20, 20);
            superToolTip9.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem17.Text = StringTable.GetString2(515975);
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = StringTable.GetString2(515914);
            toolTipTitleItem18.LeftIndent = 6;
            toolTipTitleItem18.Text = StringTable.GetString2(515245);
            superToolTip9.Items.Add(toolTipTitleItem17);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipSeparatorItem9);
            superToolTip9.Items.Add(toolTipTitleItem18);
            this.picInfoAddress.SuperTip = superToolTip9;
            this.picInfoAddress.TabIndex = 27;
            this.picInfoAddress.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            // 
            // edAddress
            // 
            this.edAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edAddress.Location = new System.Drawing.Point(15, 31);
            this.edAddress.Name = StringTable.GetString2(511736);
            this.edAddress.Size = new System.Drawing.Size(333, 20);
            this.edAddress.TabIndex = 5;
            this.edAddress.Enter += new System.EventHandler(this.OnAddressEnter);
            this.edAddress.EditValueChanged += new System.EventHandler(this.OnAddressChanged);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(552, 389);
            this.btnClose.Name = StringTable.GetString2(511693);
            this.btnClose.Size = new System.Drawing.Size(76, 22);
            this.btnClose.StyleController = this.layoutControl1;
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = StringTable.GetString2(504065);
            this.btnClose.Click += new System.EventHandler(this.OnCloseClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(472, 389);
            this.btnSave.Name = StringTable.GetString2(511752);
            this.btnSave.Size = new System.Drawing.Size(76, 22);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = StringTable.GetString2(511205);
            this.btnSave.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // layoutControlItemParameters
            // 
            this.layoutControlItemParameters.Control = this.grpParameters;
            this.layoutControlItemParameters.CustomizationFormText = StringTable.GetString2(504106);
            this.layoutControlItemParameters.Location = new System.Drawing.Point(1100, 0);
            this.layoutControlItemParameters.Name = StringTable.GetString2(505372);
            this.layoutControlItemParameters.Size = new System.Drawing.Size(279, 604);
            this.layoutControlItemParameters.Text = StringTable.GetString2(504106);
            this.layoutControlItemParameters.TextLocation = DevExpress.Utils.Locations.Top;
            // 
            // Root
            // 
            this.Root.CustomizationFormText = StringTable.GetString2(504101);
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemStatusBar,
            this.layoutControlItemBtnSave,
            this.layoutControlItemBtnClose,
            this.layoutControlItemTabs,
            this.simpleSeparator2,
            this.emptySpaceItem83});
            this.Root.Name = StringTable.GetString2(504101);
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(662, 413);
            this.Root.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.navigationGridCtrl;
            this.layoutControlItemGrid.CustomizationFormText = StringTable.GetString2(463856);
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = StringTable.GetString2(463856);
            this.layoutControlItemGrid.Size = new System.Drawing.Size(306, 302);
            this.layoutControlItemGrid.Text = StringTable.GetString2(470373);
            this.layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            // 
            // layoutControlItemStatusBar
            // 
            this.layoutControlItemStatusBar.Control = this.plStatusBar;
            this.layoutControlItemStatusBar.CustomizationFormText = StringTable.GetString2(467526);
            this.layoutControlItemStatusBar.Location = new System.Drawing.Point(0, 302);
            this.layoutControlItemStatusBar.Name = StringTable.GetString2(467526);
            this.layoutControlItemStatusBar.Size = new System.Drawing.Size(662, 84);
            this.layoutControlItemStatusBar.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemStatusBar.TextVisible = false;
            // 
            // layoutControlItemBtnSave
            // 
            this.layoutControlItemBtnSave.Control = this.btnSave;
            this.layoutControlItemBtnSave.CustomizationFormText = StringTable.GetString2(467952);
            this.layoutControlItemBtnSave.Location = new System.Drawing.Point(470, 387);
            this.layoutControlItemBtnSave.MaxSize = new System.Drawing.Size(80, 26);
            this.layoutControlItemBtnSave.MinSize = new System.Drawing.Size(50, 26);
            this.layoutControlItemBtnSave.Name = StringTable.GetString2(467952);
            this.layoutControlItemBtnSave.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItemBtnSave.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBtnSave.TextVisible = false;
            // 
            // layoutControlItemBtnClose
            // 
            this.layoutControlItemBtnClose.Control = this.btnClose;
            this.layoutControlItemBtnClose.CustomizationFormText = StringTable.GetString2(467914);
            this.layoutControlItemBtnClose.Location = new System.Drawing.Point(550, 387);
            this.layoutControlItemBtnClose.MaxSize = new System.Drawing.Size(80, 26);
            this.layoutControlItemBtnClose.MinSize = new System.Drawing.Size(50, 26);
            this.layoutControlItemBtnClose.Name = StringTable.GetString2(467914);
            this.layoutControlItemBtnClose.Size = new System.Drawing.Size(112, 26);
            this.layoutControlItemBtnClose.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemBtnClose.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBtnClose.TextVisible = false;
            // 
            // layoutControlItemTabs
            // 
            this.layoutControlItemTabs.Control = this.tabControl;
            this.layoutControlItemTabs.Location = new System.Drawing.Point(306, 0);
            this.layoutControlItemTabs.Name = StringTable.GetString2(475003);
            this.layoutControlItemTabs.Size = new System.Drawing.Size(356, 302);
            this.layoutControlItemTabs.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTabs.TextVisible = false;
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.CustomizationFormText = StringTable.GetString2(514745);
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 386);
            this.simpleSeparator2.Name = StringTable.GetString2(514745);
            this.simpleSeparator2.Size = new System.Drawing.Size(662, 1);
            // 
            // emptySpaceItem83
            // 
            this.emptySpaceItem83.Location = new System.Drawing.Point(0, 387);
            this.emptySpaceItem83.MaxSize = new System.Drawing.Size(470, 0);
            this.emptySpaceItem83.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem83.Name = StringTable.GetString2(514710);
            this.emptySpaceItem83.Size = new System.Drawing.Size(470, 26);
            this.emptySpaceItem83.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            // 
            // bottomLayout
            // 
            this.bottomLayout.CustomizationFormText = StringTable.GetString2(514647);
            this.bottomLayout.Location = new System.Drawing.Point(0, 43);
            this.bottomLayout.Name = StringTable.GetString2(514647);
            this.bottomLayout.Size = new System.Drawing.Size(689, 1);
            // 
            // toolTipController
            // 
            this.toolTipController.AllowHtmlText = true;
            this.toolTipController.Appearance.BackColor = System.Drawing.Color.White;
            this.toolTipController.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.AppearanceTitle.BackColor = System.Drawing.Color.White;
            this.toolTipController.AppearanceTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.toolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipController.KeepWhileHovered = true;
            this.toolTipController.ShowBeak = true;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // EditProvidersFrm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(662, 469);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString2(482688))));
            this.Name = StringTable.GetString2(482640);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(482606);
            this.Load += new System.EventHandler(this.OnEditProvidersFrmLoad);
            ((System.ComponentModel.ISupportInitialize)(this.plStatusBar)).EndInit();
            this.plStatusBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoLibPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoUserPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoWebsiteProviderScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoPricingPlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edLibPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasBeenChecked.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUserPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edWebsiteProviderScript.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPricingPlanID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigationGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navigationGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowConnectionString.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLibPassword.Properties)).EndInit();
            this.tabPageLicense.ResumeLayout(false);
            this.tabPageLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBtnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTabs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem83)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPricingPlan;
        private System.Windows.Forms.Label lbName;
        private DevExpress.XtraEditors.PanelControl plStatusBar;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.Label lbStatusBar;
        private System.Windows.Forms.ToolTip toolTipController1;
        private System.Windows.Forms.Label lbUserPassword;
        private System.Windows.Forms.Label lbUrl;
        private System.Windows.Forms.Label lbWebsiteProviderScript;
        private System.Windows.Forms.Label lbHasBeenChecked;
        private DevExpress.XtraEditors.GroupControl grpParameters;
        private DevExpress.XtraEditors.CheckEdit chkHasBeenChecked;
        private DevExpress.XtraEditors.CheckEdit chkShowPassword;
        private DevExpress.XtraEditors.TextEdit edUserPassword;
        private DevExpress.XtraEditors.TextEdit edUrl;
        private DevExpress.XtraEditors.TextEdit edWebsiteProviderScript;
        private DevExpress.XtraEditors.TextEdit edPricingPlanID;
        private DevExpress.XtraEditors.TextEdit edName;
        private DevExpress.XtraGrid.GridControl navigationGridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView navigationGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraBars.Bar ToolBar;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonItemAdd;
        private DevExpress.XtraBars.BarLargeButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemParameters;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatusBar;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnSave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnClose;
        private DevExpress.XtraLayout.LayoutControlItem bottomLayout;
        private System.Windows.Forms.ImageList smallImageList;
        private System.Windows.Forms.ImageList largeImageList;
        private DevExpress.XtraEditors.CheckEdit chkDefaultProvider;
        private System.Windows.Forms.Label lbDefaultProvider;
        private DevExpress.XtraEditors.TextEdit edConnectionString;
        private System.Windows.Forms.Label lbConnectionString;
        private DevExpress.XtraEditors.TextEdit edLibPassword;
        private System.Windows.Forms.Label lbLibPassword;
        private DevExpress.XtraEditors.TextEdit edUserName;
        private System.Windows.Forms.Label lbUserName;
        private DevExpress.XtraEditors.PictureEdit picInfoConnectionString;
        private DevExpress.XtraEditors.PictureEdit picInfoLibPassword;
        private DevExpress.XtraEditors.PictureEdit picInfoUserName;
        private DevExpress.XtraEditors.PictureEdit picInfoUserPassword;
        private DevExpress.XtraEditors.PictureEdit picInfoUrl;
        private DevExpress.XtraEditors.PictureEdit picInfoWebsiteProviderScript;
        private DevExpress.XtraEditors.PictureEdit picInfoPricingPlan;
        private DevExpress.XtraEditors.PictureEdit picInfoName;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageGeneral;
        private DevExpress.XtraTab.XtraTabPage tabPageLicense;
        private System.Windows.Forms.Label lbAddress;
        private DevExpress.XtraEditors.TextEdit edAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTabs;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private DevExpress.XtraEditors.PictureEdit picInfoAddress;
        private DevExpress.XtraEditors.MemoEdit memoResult;
        private System.Windows.Forms.ErrorProvider errProvider;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem83;
        private DevExpress.XtraEditors.CheckEdit chkShowConnectionString;
        private DevExpress.XtraEditors.CheckEdit chkShowLibPassword;
    }
}
