#pragma warning disable 1591

namespace QlmWeb
{
	partial class AdvancedFilterFrm
	{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedFilterFrm));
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
			this.pictureHeader = new System.Windows.Forms.PictureBox();
			this.labelHeader = new DevExpress.XtraEditors.LabelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageProperties = new DevExpress.XtraTab.XtraTabPage();
			this.pictureInfoProperties = new DevExpress.XtraEditors.PictureEdit();
			this.labelProductProperties2 = new DevExpress.XtraEditors.LabelControl();
			this.cbProductPropertiesMatch = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gridProperties = new DevExpress.XtraGrid.GridControl();
			this.gridViewProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.editorBool = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.editorInt = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.editorText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.editorRealIsToDate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.editorRealIsToGo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.editorButton = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.editorLookupType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.editorDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.xtraTabPageFeatures = new DevExpress.XtraTab.XtraTabPage();
			this.pictureInfoFeatures = new DevExpress.XtraEditors.PictureEdit();
			this.gridFeatures = new DevExpress.XtraGrid.GridControl();
			this.gridViewFeatures = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.featuresMatchOptionsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelFeaturesWatermark = new DevExpress.XtraEditors.LabelControl();
			this.xtraTabPageLicenses = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPageSql = new DevExpress.XtraTab.XtraTabPage();
			this.layoutControlSql = new DevExpress.XtraLayout.LayoutControl();
			this.memoSqlQuery = new DevExpress.XtraEditors.MemoEdit();
			this.memoExistingQuery = new DevExpress.XtraEditors.MemoEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemMemoSqlQuery = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.checkEditProduct = new DevExpress.XtraEditors.ComboBoxEdit();
			this.panelHeader = new DevExpress.XtraEditors.PanelControl();
			this.labelProduct = new DevExpress.XtraEditors.LabelControl();
			this.checkEnforceProduct = new DevExpress.XtraEditors.CheckEdit();
			this.checkEnforceMajorVersion = new DevExpress.XtraEditors.CheckEdit();
			this.checkEnforceMinorVersion = new DevExpress.XtraEditors.CheckEdit();
			this.labelMergeResults = new DevExpress.XtraEditors.LabelControl();
			this.dataMergeHow = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkUseActiveSearch = new DevExpress.XtraEditors.CheckEdit();
			this.pictureInfoMerge = new DevExpress.XtraEditors.PictureEdit();
			this.pictureInfoActiveSearch = new DevExpress.XtraEditors.PictureEdit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPageProperties.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoProperties.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbProductPropertiesMatch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorBool)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorInt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorRealIsToDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorRealIsToGo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorLookupType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editorDate.CalendarTimeProperties)).BeginInit();
			this.xtraTabPageFeatures.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoFeatures.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFeatures)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewFeatures)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.featuresMatchOptionsComboBoxEdit.Properties)).BeginInit();
			this.xtraTabPageSql.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlSql)).BeginInit();
			this.layoutControlSql.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoSqlQuery.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoExistingQuery.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMemoSqlQuery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditProduct.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEnforceProduct.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnforceMajorVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnforceMinorVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataMergeHow.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkUseActiveSearch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoMerge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoActiveSearch.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureHeader
			// 
			this.pictureHeader.ErrorImage = null;
			this.pictureHeader.Image = ((System.Drawing.Image)(resources.GetObject("pictureHeader.Image")));
			this.pictureHeader.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureHeader.InitialImage")));
			this.pictureHeader.Location = new System.Drawing.Point(5, 5);
			this.pictureHeader.Name = "pictureHeader";
			this.pictureHeader.Size = new System.Drawing.Size(32, 32);
			this.pictureHeader.TabIndex = 7;
			this.pictureHeader.TabStop = false;
			// 
			// labelHeader
			// 
			this.labelHeader.AllowHtmlString = true;
			this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelHeader.Appearance.Options.UseTextOptions = true;
			this.labelHeader.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelHeader.Location = new System.Drawing.Point(52, 5);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new System.Drawing.Size(597, 13);
			this.labelHeader.TabIndex = 0;
			this.labelHeader.Text = "Define the criteria of the advanced license search.";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(577, 634);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 22);
			this.btnCancel.TabIndex = 66;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(495, 636);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(77, 22);
			this.btnOK.TabIndex = 65;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// toolTipController1
			// 
			this.toolTipController1.AllowHtmlText = true;
			this.toolTipController1.Appearance.BackColor = System.Drawing.Color.White;
			this.toolTipController1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.toolTipController1.Appearance.Options.UseBackColor = true;
			this.toolTipController1.AppearanceTitle.BackColor = System.Drawing.Color.White;
			this.toolTipController1.AppearanceTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.toolTipController1.AppearanceTitle.Options.UseBackColor = true;
			this.toolTipController1.AutoPopDelay = 30000;
			this.toolTipController1.KeepWhileHovered = true;
			this.toolTipController1.Rounded = true;
			this.toolTipController1.ShowBeak = true;
			this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 191);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPageProperties;
			this.xtraTabControl1.Size = new System.Drawing.Size(663, 434);
			this.xtraTabControl1.TabIndex = 70;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageProperties,
            this.xtraTabPageFeatures,
            this.xtraTabPageLicenses,
            this.xtraTabPageSql});
			// 
			// xtraTabPageProperties
			// 
			this.xtraTabPageProperties.Controls.Add(this.pictureInfoProperties);
			this.xtraTabPageProperties.Controls.Add(this.labelProductProperties2);
			this.xtraTabPageProperties.Controls.Add(this.cbProductPropertiesMatch);
			this.xtraTabPageProperties.Controls.Add(this.gridProperties);
			this.xtraTabPageProperties.Name = "xtraTabPageProperties";
			this.xtraTabPageProperties.Size = new System.Drawing.Size(661, 409);
			this.xtraTabPageProperties.Text = "Properties";
			// 
			// pictureInfoProperties
			// 
			this.pictureInfoProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureInfoProperties.EditValue = global::QlmWeb.WebResources.InfoIcon;
			this.pictureInfoProperties.Location = new System.Drawing.Point(551, 19);
			this.pictureInfoProperties.Name = "pictureInfoProperties";
			this.pictureInfoProperties.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureInfoProperties.Properties.Appearance.Options.UseBackColor = true;
			this.pictureInfoProperties.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureInfoProperties.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pictureInfoProperties.Properties.ShowMenu = false;
			this.pictureInfoProperties.Size = new System.Drawing.Size(20, 20);
			superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			toolTipTitleItem1.ImageOptions.Image = global::QlmWeb.WebResources.InfoTitleIcon;
			toolTipTitleItem1.Text = "Match options";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Select how the checked product properties are combined.";
			toolTipTitleItem2.LeftIndent = 6;
			toolTipTitleItem2.Text = "The generated condition is shown in the Sql tab.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			superToolTip1.Items.Add(toolTipSeparatorItem1);
			superToolTip1.Items.Add(toolTipTitleItem2);
			this.pictureInfoProperties.SuperTip = superToolTip1;
			this.pictureInfoProperties.TabIndex = 80;
			this.pictureInfoProperties.ToolTipController = this.toolTipController1;
			this.pictureInfoProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
			// 
			// labelProductProperties2
			// 
			this.labelProductProperties2.Location = new System.Drawing.Point(10, 22);
			this.labelProductProperties2.Margin = new System.Windows.Forms.Padding(2);
			this.labelProductProperties2.Name = "labelProductProperties2";
			this.labelProductProperties2.Size = new System.Drawing.Size(73, 13);
			this.labelProductProperties2.TabIndex = 79;
			this.labelProductProperties2.Text = "Match:";
			// 
			// cbProductPropertiesMatch
			// 
			this.cbProductPropertiesMatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbProductPropertiesMatch.Location = new System.Drawing.Point(140, 20);
			this.cbProductPropertiesMatch.Margin = new System.Windows.Forms.Padding(2);
			this.cbProductPropertiesMatch.Name = "cbProductPropertiesMatch";
			this.cbProductPropertiesMatch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbProductPropertiesMatch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbProductPropertiesMatch.Size = new System.Drawing.Size(400, 20);
			this.cbProductPropertiesMatch.TabIndex = 78;
			// 
			// gridProperties
			// 
			this.gridProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridProperties.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
			this.gridProperties.Location = new System.Drawing.Point(4, 53);
			this.gridProperties.MainView = this.gridViewProperties;
			this.gridProperties.Margin = new System.Windows.Forms.Padding(2);
			this.gridProperties.Name = "gridProperties";
			this.gridProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.editorBool,
            this.editorInt,
            this.editorText,
            this.editorRealIsToDate,
            this.editorRealIsToGo,
            this.editorButton,
            this.editorLookupType,
            this.editorDate});
			this.gridProperties.Size = new System.Drawing.Size(652, 312);
			this.gridProperties.TabIndex = 1;
			this.gridProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProperties});
			// 
			// gridViewProperties
			// 
			this.gridViewProperties.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridViewProperties.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.gridViewProperties.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.gridViewProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn5,
            this.gridColumn6});
			this.gridViewProperties.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
			this.gridViewProperties.GridControl = this.gridProperties;
			this.gridViewProperties.Name = "gridViewProperties";
			this.gridViewProperties.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridViewProperties.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewProperties.OptionsCustomization.AllowGroup = false;
			this.gridViewProperties.OptionsSelection.MultiSelect = true;
			this.gridViewProperties.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridViewProperties.OptionsView.RowAutoHeight = true;
			this.gridViewProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn2, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewProperties.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.View_customRowCellEdit);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Category";
			this.gridColumn1.FieldName = "Category";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 94;
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Name";
			this.gridColumn2.FieldName = "Name";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 134;
			// 
			// gridColumn5
			// 
			this.gridColumn5.Caption = "Value";
			this.gridColumn5.FieldName = "Value";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 2;
			// 
			// gridColumn6
			// 
			this.gridColumn6.MinWidth = 13;
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.Width = 50;
			// 
			// editorBool
			// 
			this.editorBool.AllowFocused = false;
			this.editorBool.AutoHeight = false;
			this.editorBool.Caption = "";
			this.editorBool.FullFocusRect = true;
			this.editorBool.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.editorBool.Name = "editorBool";
			this.editorBool.ValueChecked = "True";
			this.editorBool.ValueUnchecked = "False";
			// 
			// editorInt
			// 
			this.editorInt.AutoHeight = false;
			this.editorInt.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.editorInt.MaskSettings.Set("mask", "n0");
			this.editorInt.Name = "editorInt";
			// 
			// editorText
			// 
			this.editorText.AutoHeight = false;
			this.editorText.Name = "editorText";
			this.editorText.PasswordChar = '*';
			// 
			// editorRealIsToDate
			// 
			this.editorRealIsToDate.Mask.EditMask = "\\d+";
			this.editorRealIsToDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.editorRealIsToDate.Name = "editorRealIsToDate";
			// 
			// editorRealIsToGo
			// 
			this.editorRealIsToGo.Mask.EditMask = "-?\\d+";
			this.editorRealIsToGo.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.editorRealIsToGo.Name = "editorRealIsToGo";
			// 
			// editorButton
			// 
			this.editorButton.Mask.EditMask = "\\d+(\\.\\d+)?";
			this.editorButton.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.editorButton.Name = "editorButton";
			// 
			// editorLookupType
			// 
			this.editorLookupType.AutoHeight = false;
			this.editorLookupType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.editorLookupType.Items.AddRange(new object[] {
            "Remove",
            "Match",
            "Edit"});
			this.editorLookupType.Name = "editorLookupType";
			this.editorLookupType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// editorDate
			// 
			this.editorDate.AutoHeight = false;
			this.editorDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.editorDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.editorDate.Name = "editorDate";
			// 
			// xtraTabPageFeatures
			// 
			this.xtraTabPageFeatures.Controls.Add(this.gridFeatures);
			this.xtraTabPageFeatures.Controls.Add(this.featuresMatchOptionsComboBoxEdit);
			this.xtraTabPageFeatures.Controls.Add(this.labelFeaturesWatermark);
			this.xtraTabPageFeatures.Controls.Add(this.pictureInfoFeatures);
			this.xtraTabPageFeatures.Name = "xtraTabPageFeatures";
			this.xtraTabPageFeatures.Size = new System.Drawing.Size(661, 409);
			this.xtraTabPageFeatures.Text = "Features";
			// 
			// pictureInfoFeatures
			// 
			this.pictureInfoFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureInfoFeatures.EditValue = global::QlmWeb.WebResources.InfoIcon;
			this.pictureInfoFeatures.Location = new System.Drawing.Point(551, 20);
			this.pictureInfoFeatures.Name = "pictureInfoFeatures";
			this.pictureInfoFeatures.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureInfoFeatures.Properties.Appearance.Options.UseBackColor = true;
			this.pictureInfoFeatures.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureInfoFeatures.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pictureInfoFeatures.Properties.ShowMenu = false;
			this.pictureInfoFeatures.Size = new System.Drawing.Size(20, 20);
			superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			toolTipTitleItem3.ImageOptions.Image = global::QlmWeb.WebResources.InfoTitleIcon;
			toolTipTitleItem3.Text = "Match options";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Select how the checked features are combined.";
			toolTipTitleItem4.LeftIndent = 6;
			toolTipTitleItem4.Text = "Only the features checked in the Use column are included.";
			superToolTip2.Items.Add(toolTipTitleItem3);
			superToolTip2.Items.Add(toolTipItem2);
			superToolTip2.Items.Add(toolTipSeparatorItem2);
			superToolTip2.Items.Add(toolTipTitleItem4);
			this.pictureInfoFeatures.SuperTip = superToolTip2;
			this.pictureInfoFeatures.TabIndex = 78;
			this.pictureInfoFeatures.ToolTipController = this.toolTipController1;
			this.pictureInfoFeatures.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
			// 
			// gridFeatures
			// 
			this.gridFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridFeatures.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
			this.gridFeatures.Location = new System.Drawing.Point(4, 55);
			this.gridFeatures.MainView = this.gridViewFeatures;
			this.gridFeatures.Margin = new System.Windows.Forms.Padding(2);
			this.gridFeatures.Name = "gridFeatures";
			this.gridFeatures.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3});
			this.gridFeatures.Size = new System.Drawing.Size(652, 348);
			this.gridFeatures.TabIndex = 2;
			this.gridFeatures.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFeatures});
			// 
			// gridViewFeatures
			// 
			this.gridViewFeatures.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn7,
            this.gridColumn9,
            this.gridColumn10});
			this.gridViewFeatures.DetailHeight = 239;
			this.gridViewFeatures.DrawFocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
			this.gridViewFeatures.GridControl = this.gridFeatures;
			this.gridViewFeatures.Name = "gridViewFeatures";
			this.gridViewFeatures.OptionsEditForm.PopupEditFormWidth = 533;
			this.gridViewFeatures.OptionsView.ShowGroupPanel = false;
			this.gridViewFeatures.OptionsView.ShowIndicator = false;
			this.gridViewFeatures.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn9, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn10, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// gridColumn8
			// 
			this.gridColumn8.Caption = "Use";
			this.gridColumn8.ColumnEdit = this.repositoryItemCheckEdit3;
			this.gridColumn8.FieldName = "Use";
			this.gridColumn8.MinWidth = 13;
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 0;
			this.gridColumn8.Width = 20;
			// 
			// repositoryItemCheckEdit3
			// 
			this.repositoryItemCheckEdit3.AutoHeight = false;
			this.repositoryItemCheckEdit3.Caption = "Check";
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			// 
			// gridColumn7
			// 
			this.gridColumn7.Caption = "Name";
			this.gridColumn7.FieldName = "Name";
			this.gridColumn7.MinWidth = 13;
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.OptionsColumn.AllowEdit = false;
			this.gridColumn7.OptionsColumn.AllowFocus = false;
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 1;
			this.gridColumn7.Width = 133;
			// 
			// gridColumn9
			// 
			this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColumn9.Caption = "Description";
			this.gridColumn9.FieldName = "Description";
			this.gridColumn9.MinWidth = 13;
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.OptionsColumn.AllowEdit = false;
			this.gridColumn9.OptionsColumn.AllowFocus = false;
			this.gridColumn9.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 2;
			this.gridColumn9.Width = 53;
			// 
			// gridColumn10
			// 
			this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridColumn10.Caption = "Internal Name";
			this.gridColumn10.FieldName = "InternalName";
			this.gridColumn10.MinWidth = 13;
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.OptionsColumn.AllowEdit = false;
			this.gridColumn10.OptionsColumn.AllowFocus = false;
			this.gridColumn10.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 3;
			this.gridColumn10.Width = 53;
			// 
			// featuresMatchOptionsComboBoxEdit
			// 
			this.featuresMatchOptionsComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.featuresMatchOptionsComboBoxEdit.Location = new System.Drawing.Point(140, 20);
			this.featuresMatchOptionsComboBoxEdit.Margin = new System.Windows.Forms.Padding(2);
			this.featuresMatchOptionsComboBoxEdit.Name = "featuresMatchOptionsComboBoxEdit";
			this.featuresMatchOptionsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.featuresMatchOptionsComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.featuresMatchOptionsComboBoxEdit.Size = new System.Drawing.Size(400, 20);
			this.featuresMatchOptionsComboBoxEdit.TabIndex = 76;
			this.featuresMatchOptionsComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.Features_Options_SelectedIndexChanged);
			// 
			// labelFeaturesWatermark
			// 
			this.labelFeaturesWatermark.Location = new System.Drawing.Point(10, 22);
			this.labelFeaturesWatermark.Margin = new System.Windows.Forms.Padding(2);
			this.labelFeaturesWatermark.Name = "labelFeaturesWatermark";
			this.labelFeaturesWatermark.Size = new System.Drawing.Size(73, 13);
			this.labelFeaturesWatermark.TabIndex = 77;
			this.labelFeaturesWatermark.Text = "Match:";
			// 
			// xtraTabPageLicenses
			// 
			this.xtraTabPageLicenses.Name = "xtraTabPageLicenses";
			this.xtraTabPageLicenses.PageVisible = false;
			this.xtraTabPageLicenses.Size = new System.Drawing.Size(661, 409);
			this.xtraTabPageLicenses.Text = "Licenses";
			// 
			// xtraTabPageSql
			// 
			this.xtraTabPageSql.Controls.Add(this.layoutControlSql);
			this.xtraTabPageSql.Margin = new System.Windows.Forms.Padding(2);
			this.xtraTabPageSql.Name = "xtraTabPageSql";
			this.xtraTabPageSql.Size = new System.Drawing.Size(661, 409);
			this.xtraTabPageSql.Text = "Sql";
			this.xtraTabPageSql.VisibleChanged += new System.EventHandler(this.TabPageSql_VisibleChanged);
			// 
			// layoutControlSql
			// 
			this.layoutControlSql.Controls.Add(this.memoSqlQuery);
			this.layoutControlSql.Controls.Add(this.memoExistingQuery);
			this.layoutControlSql.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlSql.Location = new System.Drawing.Point(0, 0);
			this.layoutControlSql.Name = "layoutControlSql";
			this.layoutControlSql.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(7001, 1212, 1094, 720);
			this.layoutControlSql.OptionsView.UseDefaultDragAndDropRendering = false;
			this.layoutControlSql.Root = this.layoutControlGroup1;
			this.layoutControlSql.Size = new System.Drawing.Size(661, 409);
			this.layoutControlSql.TabIndex = 3;
			this.layoutControlSql.Text = "layoutControlSql";
			// 
			// memoSqlQuery
			// 
			this.memoSqlQuery.Location = new System.Drawing.Point(135, 361);
			this.memoSqlQuery.Name = "memoSqlQuery";
			this.memoSqlQuery.Properties.ReadOnly = true;
			this.memoSqlQuery.Size = new System.Drawing.Size(514, 26);
			this.memoSqlQuery.StyleController = this.layoutControlSql;
			this.memoSqlQuery.TabIndex = 5;
			// 
			// memoExistingQuery
			// 
			this.memoExistingQuery.Location = new System.Drawing.Point(135, 12);
			this.memoExistingQuery.Name = "memoExistingQuery";
			this.memoExistingQuery.Properties.ReadOnly = true;
			this.memoExistingQuery.Size = new System.Drawing.Size(514, 345);
			this.memoExistingQuery.StyleController = this.layoutControlSql;
			this.memoExistingQuery.TabIndex = 4;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItemMemoSqlQuery,
            this.layoutControlItem1});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(661, 409);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 379);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(641, 10);
			// 
			// layoutControlItemMemoSqlQuery
			// 
			this.layoutControlItemMemoSqlQuery.Control = this.memoSqlQuery;
			this.layoutControlItemMemoSqlQuery.Location = new System.Drawing.Point(0, 349);
			this.layoutControlItemMemoSqlQuery.Name = "layoutControlItemMemoSqlQuery";
			this.layoutControlItemMemoSqlQuery.Size = new System.Drawing.Size(641, 30);
			this.layoutControlItemMemoSqlQuery.Text = "Existing query:";
			this.layoutControlItemMemoSqlQuery.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.memoExistingQuery;
			this.layoutControlItem1.CustomizationFormText = "SQL query:";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(641, 349);
			this.layoutControlItem1.Text = "SQL query:";
			// 
			// checkEditProduct
			// 
			this.checkEditProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.checkEditProduct.Location = new System.Drawing.Point(135, 60);
			this.checkEditProduct.Margin = new System.Windows.Forms.Padding(2, 7, 2, 7);
			this.checkEditProduct.Name = "checkEditProduct";
			this.checkEditProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.checkEditProduct.Properties.Sorted = true;
			this.checkEditProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.checkEditProduct.Size = new System.Drawing.Size(527, 20);
			this.checkEditProduct.TabIndex = 2;
			this.checkEditProduct.SelectedIndexChanged += new System.EventHandler(this.ProductsList_SelectedIndexChanged);
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add(this.pictureHeader);
			this.panelHeader.Controls.Add(this.labelHeader);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(671, 47);
			this.panelHeader.TabIndex = 71;
			// 
			// labelProduct
			// 
			this.labelProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelProduct.Appearance.Options.UseTextOptions = true;
			this.labelProduct.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelProduct.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelProduct.Location = new System.Drawing.Point(11, 61);
			this.labelProduct.Margin = new System.Windows.Forms.Padding(2);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(109, 16);
			this.labelProduct.TabIndex = 72;
			this.labelProduct.Text = "Product:";
			// 
			// checkEnforceProduct
			// 
			this.checkEnforceProduct.EditValue = true;
			this.checkEnforceProduct.Location = new System.Drawing.Point(135, 89);
			this.checkEnforceProduct.Name = "checkEnforceProduct";
			this.checkEnforceProduct.Properties.Caption = "Enforce product";
			this.checkEnforceProduct.Size = new System.Drawing.Size(107, 20);
			this.checkEnforceProduct.TabIndex = 73;
			this.checkEnforceProduct.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// checkEnforceMajorVersion
			// 
			this.checkEnforceMajorVersion.EditValue = true;
			this.checkEnforceMajorVersion.Location = new System.Drawing.Point(251, 89);
			this.checkEnforceMajorVersion.Name = "checkEnforceMajorVersion";
			this.checkEnforceMajorVersion.Properties.Caption = "Enforce major version";
			this.checkEnforceMajorVersion.Size = new System.Drawing.Size(130, 20);
			this.checkEnforceMajorVersion.TabIndex = 74;
			this.checkEnforceMajorVersion.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// checkEnforceMinorVersion
			// 
			this.checkEnforceMinorVersion.EditValue = true;
			this.checkEnforceMinorVersion.Location = new System.Drawing.Point(409, 89);
			this.checkEnforceMinorVersion.Name = "checkEnforceMinorVersion";
			this.checkEnforceMinorVersion.Properties.Caption = "Enforce minor version";
			this.checkEnforceMinorVersion.Size = new System.Drawing.Size(130, 20);
			this.checkEnforceMinorVersion.TabIndex = 75;
			this.checkEnforceMinorVersion.CheckedChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// labelMergeResults
			// 
			this.labelMergeResults.Location = new System.Drawing.Point(142, 157);
			this.labelMergeResults.Margin = new System.Windows.Forms.Padding(2);
			this.labelMergeResults.Name = "labelMergeResults";
			this.labelMergeResults.Size = new System.Drawing.Size(112, 13);
			this.labelMergeResults.TabIndex = 79;
			this.labelMergeResults.Text = "Merge results:";
			// 
			// dataMergeHow
			// 
			this.dataMergeHow.Location = new System.Drawing.Point(259, 153);
			this.dataMergeHow.Margin = new System.Windows.Forms.Padding(2);
			this.dataMergeHow.Name = "dataMergeHow";
			this.dataMergeHow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dataMergeHow.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.dataMergeHow.Size = new System.Drawing.Size(286, 20);
			this.dataMergeHow.TabIndex = 78;
			this.dataMergeHow.SelectedIndexChanged += new System.EventHandler(this.DataMergeHow_SelectedIndexChanged);
			// 
			// checkUseActiveSearch
			// 
			this.checkUseActiveSearch.EditValue = true;
			this.checkUseActiveSearch.Location = new System.Drawing.Point(135, 121);
			this.checkUseActiveSearch.Name = "checkUseActiveSearch";
			this.checkUseActiveSearch.Properties.Caption = "Use current active search settings";
			this.checkUseActiveSearch.Size = new System.Drawing.Size(156, 20);
			this.checkUseActiveSearch.TabIndex = 80;
			this.checkUseActiveSearch.CheckedChanged += new System.EventHandler(this.AllowUseActiveSearch_CheckedChanged);
			// 
			// pictureInfoMerge
			// 
			this.pictureInfoMerge.EditValue = global::QlmWeb.WebResources.InfoIcon;
			this.pictureInfoMerge.Location = new System.Drawing.Point(552, 153);
			this.pictureInfoMerge.Name = "pictureInfoMerge";
			this.pictureInfoMerge.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureInfoMerge.Properties.Appearance.Options.UseBackColor = true;
			this.pictureInfoMerge.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureInfoMerge.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pictureInfoMerge.Properties.ShowMenu = false;
			this.pictureInfoMerge.Size = new System.Drawing.Size(20, 20);
			superToolTip3.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			toolTipTitleItem5.ImageOptions.Image = global::QlmWeb.WebResources.InfoTitleIcon;
			toolTipTitleItem5.Text = "Merge results";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Select how the results are merged with the current search.";
			toolTipTitleItem6.LeftIndent = 6;
			toolTipTitleItem6.Text = "The generated condition is shown in the Sql tab.";
			superToolTip3.Items.Add(toolTipTitleItem5);
			superToolTip3.Items.Add(toolTipItem3);
			superToolTip3.Items.Add(toolTipSeparatorItem3);
			superToolTip3.Items.Add(toolTipTitleItem6);
			this.pictureInfoMerge.SuperTip = superToolTip3;
			this.pictureInfoMerge.TabIndex = 81;
			this.pictureInfoMerge.ToolTipController = this.toolTipController1;
			this.pictureInfoMerge.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
			// 
			// pictureInfoActiveSearch
			// 
			this.pictureInfoActiveSearch.EditValue = global::QlmWeb.WebResources.InfoIcon;
			this.pictureInfoActiveSearch.Location = new System.Drawing.Point(297, 121);
			this.pictureInfoActiveSearch.Name = "pictureInfoActiveSearch";
			this.pictureInfoActiveSearch.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureInfoActiveSearch.Properties.Appearance.Options.UseBackColor = true;
			this.pictureInfoActiveSearch.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureInfoActiveSearch.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pictureInfoActiveSearch.Properties.ShowMenu = false;
			this.pictureInfoActiveSearch.Size = new System.Drawing.Size(20, 20);
			superToolTip4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
			toolTipTitleItem7.ImageOptions.Image = global::QlmWeb.WebResources.InfoTitleIcon;
			toolTipTitleItem7.Text = "Active search";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "Adds the conditions of the current active search to the query.";
			toolTipTitleItem8.LeftIndent = 6;
			toolTipTitleItem8.Text = "The generated condition is shown in the Sql tab.";
			superToolTip4.Items.Add(toolTipTitleItem7);
			superToolTip4.Items.Add(toolTipItem4);
			superToolTip4.Items.Add(toolTipSeparatorItem4);
			superToolTip4.Items.Add(toolTipTitleItem8);
			this.pictureInfoActiveSearch.SuperTip = superToolTip4;
			this.pictureInfoActiveSearch.TabIndex = 82;
			this.pictureInfoActiveSearch.ToolTipController = this.toolTipController1;
			this.pictureInfoActiveSearch.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
			// 
			// AdvancedSearchFrm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(671, 664);
			this.Controls.Add(this.pictureInfoActiveSearch);
			this.Controls.Add(this.pictureInfoMerge);
			this.Controls.Add(this.checkUseActiveSearch);
			this.Controls.Add(this.labelMergeResults);
			this.Controls.Add(this.dataMergeHow);
			this.Controls.Add(this.checkEnforceMinorVersion);
			this.Controls.Add(this.checkEnforceMajorVersion);
			this.Controls.Add(this.checkEnforceProduct);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.checkEditProduct);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
			this.Name = "AdvancedSearchFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search license model";
			this.Load += new System.EventHandler(this.AdvancedFilterFrm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPageProperties.ResumeLayout(false);
			this.xtraTabPageProperties.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoProperties.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbProductPropertiesMatch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorBool)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorInt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorRealIsToDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorRealIsToGo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorLookupType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorDate.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editorDate)).EndInit();
			this.xtraTabPageFeatures.ResumeLayout(false);
			this.xtraTabPageFeatures.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoFeatures.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFeatures)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewFeatures)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.featuresMatchOptionsComboBoxEdit.Properties)).EndInit();
			this.xtraTabPageSql.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlSql)).EndInit();
			this.layoutControlSql.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoSqlQuery.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoExistingQuery.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMemoSqlQuery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditProduct.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEnforceProduct.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnforceMajorVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEnforceMinorVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataMergeHow.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkUseActiveSearch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoMerge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureInfoActiveSearch.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureHeader;
		private DevExpress.XtraEditors.LabelControl labelHeader;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageProperties;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageFeatures;
		private DevExpress.XtraEditors.PanelControl panelHeader;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageLicenses;
		private DevExpress.XtraGrid.GridControl gridProperties;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewProperties;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox editorLookupType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit editorDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit editorBool;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit editorInt;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorText;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorRealIsToDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorRealIsToGo;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorButton;
		private DevExpress.XtraEditors.ComboBoxEdit checkEditProduct;
		private DevExpress.XtraGrid.GridControl gridFeatures;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewFeatures;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
		private DevExpress.XtraEditors.LabelControl labelProduct;
		private DevExpress.XtraEditors.CheckEdit checkEnforceProduct;
		private DevExpress.XtraEditors.CheckEdit checkEnforceMajorVersion;
		private DevExpress.XtraEditors.CheckEdit checkEnforceMinorVersion;
		private DevExpress.XtraEditors.ComboBoxEdit featuresMatchOptionsComboBoxEdit;
		private DevExpress.XtraEditors.LabelControl labelFeaturesWatermark;
		private DevExpress.XtraEditors.LabelControl labelMergeResults;
		private DevExpress.XtraEditors.ComboBoxEdit dataMergeHow;
		private DevExpress.XtraEditors.CheckEdit checkUseActiveSearch;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageSql;
		private DevExpress.XtraLayout.LayoutControl layoutControlSql;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.MemoEdit memoExistingQuery;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.MemoEdit memoSqlQuery;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMemoSqlQuery;
		private DevExpress.XtraEditors.LabelControl labelProductProperties2;
		private DevExpress.XtraEditors.ComboBoxEdit cbProductPropertiesMatch;
		private DevExpress.XtraEditors.PictureEdit pictureInfoProperties;
		private DevExpress.XtraEditors.PictureEdit pictureInfoFeatures;
		private DevExpress.XtraEditors.PictureEdit pictureInfoMerge;
		private DevExpress.XtraEditors.PictureEdit pictureInfoActiveSearch;
	}
}

#pragma warning restore 1591
