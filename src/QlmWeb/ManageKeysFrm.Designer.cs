namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
  private void InitializeComponent()
  {
   this.components = new System.ComponentModel.Container();
   DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageKeysFrm));
   this.detailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
   this.gridControl = new DevExpress.XtraGrid.GridControl();
   this.detailGridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
   this.dateEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
   this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
   this.panelHost = new System.Windows.Forms.Panel();
   this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
   this.navigationAccordion = new DevExpress.XtraBars.Navigation.AccordionControl();
   this.separator = new DevExpress.XtraEditors.SeparatorControl();
   this.dropDownButton = new DevExpress.XtraEditors.DropDownButton();
   this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
   this.showHiddenCheck = new DevExpress.XtraBars.BarCheckItem();
   this.editButtonItem = new DevExpress.XtraBars.BarButtonItem();
   this.deleteButtonItem = new DevExpress.XtraBars.BarButtonItem();
   this.barManager = new DevExpress.XtraBars.BarManager(this.components);
   this.barDockTop = new DevExpress.XtraBars.BarDockControl();
   this.barDockBottom = new DevExpress.XtraBars.BarDockControl();
   this.barDockLeft = new DevExpress.XtraBars.BarDockControl();
   this.barDockRight = new DevExpress.XtraBars.BarDockControl();
   this.darkImages = new System.Windows.Forms.ImageList(this.components);
   this.addButtonItem = new DevExpress.XtraBars.BarButtonItem();
   this.BundleComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
   this.FieldSelector = new DevExpress.XtraEditors.ComboBoxEdit();
   this.OrganizationComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
   this.searchButton = new DevExpress.XtraEditors.SimpleButton();
   this.CaseSensitive = new DevExpress.XtraEditors.CheckEdit();
   this.KeyTextBox = new DevExpress.XtraEditors.TextEdit();
   this.firstCheck = new DevExpress.XtraEditors.CheckEdit();
   this.secondCheck = new DevExpress.XtraEditors.CheckEdit();
   this.showDisabledCheck = new DevExpress.XtraEditors.CheckEdit();
   this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
   this.mainItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
   this.gridItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.searchItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.keyLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.computerIdLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.computerKeyLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.buttonItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.checkItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.spaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
   this.secondItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.thirdItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.separatorItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.firstItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.accordionItem = new DevExpress.XtraLayout.LayoutControlItem();
   this.lightImages = new System.Windows.Forms.ImageList(this.components);
   this.printingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
   this.printLink = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
   ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.detailGridView2)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository.CalendarTimeProperties)).BeginInit();
   this.panelHost.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
   this.layoutControl.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.navigationAccordion)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.separator)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.BundleComboBox.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.FieldSelector.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.OrganizationComboBox.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.CaseSensitive.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.KeyTextBox.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.firstCheck.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.secondCheck.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.showDisabledCheck.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.mainItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.gridItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.searchItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.keyLayoutItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.computerIdLayoutItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.computerKeyLayoutItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.buttonItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.checkItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.spaceItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.secondItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.thirdItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.separatorItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.firstItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.accordionItem)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).BeginInit();
   this.SuspendLayout();
   // 
   // detailGridView
   // 
   this.detailGridView.GridControl = this.gridControl;
   this.detailGridView.Name = StringTable.GetString2(682731);
   this.detailGridView.OptionsSelection.MultiSelect = true;
   this.detailGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnKeysSelectionChanged);
   // 
   // gridControl
   // 
   this.gridControl.Anchor = global::System.Windows.Forms.AnchorStyles.None;
   gridLevelNode1.LevelTemplate = this.detailGridView;
   gridLevelNode1.RelationName = StringTable.GetString2(754882);
   this.gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[]
  {
   gridLevelNode1});
   this.gridControl.Location = new global::System.Drawing.Point(0, 38);
   this.gridControl.MainView = this.detailGridView2;
   this.gridControl.Name = StringTable.GetString2(754854);
   this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
  {
   this.dateEditRepository});
   this.gridControl.Size = new global::System.Drawing.Size(826, 453);
   this.gridControl.TabIndex = 2;
   this.gridControl.ToolTipController = this.toolTipController;
   this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
  {
   this.detailGridView2,
   this.detailGridView});
   // 
   // detailGridView2
   // 
   this.detailGridView2.Appearance.ColumnFilterButton.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
   this.detailGridView2.Appearance.ColumnFilterButtonActive.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
   this.detailGridView2.DetailTabHeaderLocation = global::DevExpress.XtraTab.TabHeaderLocation.Top;
   this.detailGridView2.GridControl = this.gridControl;
   this.detailGridView2.Name = StringTable.GetString2(754816);
   this.detailGridView2.OptionsPrint.ExpandAllDetails = true;
   this.detailGridView2.OptionsPrint.PrintDetails = true;
   this.detailGridView2.OptionsSelection.MultiSelect = true;
   // 
   // dateEditRepository
   // 
   this.dateEditRepository.AutoHeight = false;
   this.dateEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
  {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.dateEditRepository.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
  {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.dateEditRepository.DisplayFormat.FormatString = StringTable.GetString2(674726);
   this.dateEditRepository.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.DateTime;
   this.dateEditRepository.EditFormat.FormatString = StringTable.GetString2(674726);
   this.dateEditRepository.EditFormat.FormatType = global::DevExpress.Utils.FormatType.DateTime;
   this.dateEditRepository.Mask.EditMask = StringTable.GetString2(674726);
   this.dateEditRepository.Mask.UseMaskAsDisplayFormat = true;
   this.dateEditRepository.Name = StringTable.GetString2(673466);
   this.dateEditRepository.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.ConvertDateEditValue);
   // 
   // toolTipController
   // 
   this.toolTipController.AllowHtmlText = true;
   this.toolTipController.Rounded = true;
   this.toolTipController.ShowBeak = true;
   this.toolTipController.ToolTipType = global::DevExpress.Utils.ToolTipType.SuperTip;
   // 
   // panelHost
   // 
   this.panelHost.Controls.Add(this.layoutControl);
   this.panelHost.Dock = global::System.Windows.Forms.DockStyle.Fill;
   this.panelHost.Location = new global::System.Drawing.Point(0, 0);
   this.panelHost.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 0);
   this.panelHost.Name = StringTable.GetString2(678622);
   this.panelHost.Size = new global::System.Drawing.Size(994, 491);
   this.panelHost.TabIndex = 25;
   // 
   // layoutControl
   // 
   this.layoutControl.Controls.Add(this.navigationAccordion);
   this.layoutControl.Controls.Add(this.separator);
   this.layoutControl.Controls.Add(this.dropDownButton);
   this.layoutControl.Controls.Add(this.BundleComboBox);
   this.layoutControl.Controls.Add(this.FieldSelector);
   this.layoutControl.Controls.Add(this.OrganizationComboBox);
   this.layoutControl.Controls.Add(this.searchButton);
   this.layoutControl.Controls.Add(this.CaseSensitive);
   this.layoutControl.Controls.Add(this.KeyTextBox);
   this.layoutControl.Controls.Add(this.gridControl);
   this.layoutControl.Controls.Add(this.firstCheck);
   this.layoutControl.Controls.Add(this.secondCheck);
   this.layoutControl.Controls.Add(this.showDisabledCheck);
   this.layoutControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
   this.layoutControl.Location = new global::System.Drawing.Point(0, 0);
   this.layoutControl.Margin = new global::System.Windows.Forms.Padding(0);
   this.layoutControl.Name = StringTable.GetString2(683324);
   this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new global::System.Drawing.Rectangle(1468, 494, 826, 781);
   this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
   this.layoutControl.Root = this.rootGroup;
   this.layoutControl.Size = new global::System.Drawing.Size(994, 491);
   this.layoutControl.TabIndex = 37;
   this.layoutControl.Text = StringTable.GetString2(683298);
   // 
   // navigationAccordion
   // 
   this.navigationAccordion.Location = new global::System.Drawing.Point(838, 44);
   this.navigationAccordion.Name = StringTable.GetString2(682745);
   this.navigationAccordion.Size = new global::System.Drawing.Size(154, 349);
   this.navigationAccordion.StyleController = this.layoutControl;
   this.navigationAccordion.HotTrackItems = true;
   this.navigationAccordion.TabIndex = 13;
   // 
   // separator
   // 
   this.separator.Location = new global::System.Drawing.Point(838, 397);
   this.separator.Margin = new global::System.Windows.Forms.Padding(3, 0, 3, 0);
   this.separator.MinimumSize = new global::System.Drawing.Size(0, 10);
   this.separator.Name = StringTable.GetString2(675868);
   this.separator.Padding = new global::System.Windows.Forms.Padding(9, 0, 9, 0);
   this.separator.Size = new global::System.Drawing.Size(154, 10);
   this.separator.TabIndex = 12;
   // 
   // dropDownButton
   // 
   this.dropDownButton.Appearance.Font = new global::System.Drawing.Font(StringTable.GetString2(670686), 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
   this.dropDownButton.Appearance.Options.UseFont = true;
   this.dropDownButton.DropDownControl = this.popupMenu;
   this.dropDownButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dropDownButton.ImageOptions.Image")));
   this.dropDownButton.Location = new global::System.Drawing.Point(828, 12);
   this.dropDownButton.Name = StringTable.GetString2(675854);
   this.dropDownButton.Size = new global::System.Drawing.Size(164, 28);
   this.dropDownButton.StyleController = this.layoutControl;
   this.dropDownButton.TabIndex = 0;
   this.dropDownButton.Text = StringTable.GetString2(676331);
   this.dropDownButton.Click += new global::System.EventHandler(this.RefreshKeyList);
   this.dropDownButton.ArrowButtonClick += new global::System.EventHandler(this.OnKeysChanged);
   // 
   // popupMenu
   // 
   this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
  {
   new DevExpress.XtraBars.LinkPersistInfo(this.showHiddenCheck),
   new DevExpress.XtraBars.LinkPersistInfo(this.editButtonItem),
   new DevExpress.XtraBars.LinkPersistInfo(this.deleteButtonItem)});
   this.popupMenu.Manager = this.barManager;
   this.popupMenu.Name = StringTable.GetString2(682719);
   // 
   // showHiddenCheck
   // 
   this.showHiddenCheck.Caption = StringTable.GetString2(661365);
   this.showHiddenCheck.Id = 3;
   this.showHiddenCheck.ImageOptions.ImageIndex = 25;
   this.showHiddenCheck.Name = StringTable.GetString2(681891);
   this.showHiddenCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToolbarItemClick);
   // 
   // editButtonItem
   // 
   this.editButtonItem.Caption = StringTable.GetString2(681013);
   this.editButtonItem.Id = 1;
   this.editButtonItem.ImageOptions.ImageIndex = 26;
   this.editButtonItem.Name = StringTable.GetString2(681442);
   this.editButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveQueryClick);
   // 
   // deleteButtonItem
   // 
   this.deleteButtonItem.Caption = StringTable.GetString2(681387);
   this.deleteButtonItem.Id = 2;
   this.deleteButtonItem.ImageOptions.ImageIndex = 27;
   this.deleteButtonItem.Name = StringTable.GetString2(680639);
   this.deleteButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditSearchesClick);
   // 
   // barManager
   // 
   this.barManager.DockControls.Add(this.barDockTop);
   this.barManager.DockControls.Add(this.barDockBottom);
   this.barManager.DockControls.Add(this.barDockLeft);
   this.barManager.DockControls.Add(this.barDockRight);
   this.barManager.Form = this;
   this.barManager.Images = this.darkImages;
   this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
  {
   this.addButtonItem,
   this.editButtonItem,
   this.deleteButtonItem,
   this.showHiddenCheck});
   this.barManager.MaxItemId = 4;
   // 
   // barDockTop
   // 
   this.barDockTop.CausesValidation = false;
   this.barDockTop.Dock = global::System.Windows.Forms.DockStyle.Top;
   this.barDockTop.Location = new global::System.Drawing.Point(0, 0);
   this.barDockTop.Manager = this.barManager;
   this.barDockTop.Size = new global::System.Drawing.Size(994, 0);
   // 
   // barDockBottom
   // 
   this.barDockBottom.CausesValidation = false;
   this.barDockBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
   this.barDockBottom.Location = new global::System.Drawing.Point(0, 491);
   this.barDockBottom.Manager = this.barManager;
   this.barDockBottom.Size = new global::System.Drawing.Size(994, 0);
   // 
   // barDockLeft
   // 
   this.barDockLeft.CausesValidation = false;
   this.barDockLeft.Dock = global::System.Windows.Forms.DockStyle.Left;
   this.barDockLeft.Location = new global::System.Drawing.Point(0, 0);
   this.barDockLeft.Manager = this.barManager;
   this.barDockLeft.Size = new global::System.Drawing.Size(0, 491);
   // 
   // barDockRight
   // 
   this.barDockRight.CausesValidation = false;
   this.barDockRight.Dock = global::System.Windows.Forms.DockStyle.Right;
   this.barDockRight.Location = new global::System.Drawing.Point(994, 0);
   this.barDockRight.Manager = this.barManager;
   this.barDockRight.Size = new global::System.Drawing.Size(0, 491);
   // 
   // darkImages
   // 
   this.darkImages.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
   this.darkImages.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(680608))));
   this.darkImages.TransparentColor = global::System.Drawing.Color.Transparent;
   this.darkImages.Images.SetKeyName(0, StringTable.GetString2(686841));
   this.darkImages.Images.SetKeyName(1, StringTable.GetString2(686572));
   this.darkImages.Images.SetKeyName(2, StringTable.GetString2(686553));
   this.darkImages.Images.SetKeyName(3, StringTable.GetString2(686489));
   this.darkImages.Images.SetKeyName(4, StringTable.GetString2(757443));
   this.darkImages.Images.SetKeyName(5, StringTable.GetString2(757389));
   this.darkImages.Images.SetKeyName(6, StringTable.GetString2(757375));
   this.darkImages.Images.SetKeyName(7, StringTable.GetString2(757343));
   this.darkImages.Images.SetKeyName(8, StringTable.GetString2(756008));
   this.darkImages.Images.SetKeyName(9, StringTable.GetString2(755997));
   this.darkImages.Images.SetKeyName(10, StringTable.GetString2(755438));
   this.darkImages.Images.SetKeyName(11, StringTable.GetString2(755401));
   this.darkImages.Images.SetKeyName(12, StringTable.GetString2(755380));
   this.darkImages.Images.SetKeyName(13, StringTable.GetString2(686572));
   this.darkImages.Images.SetKeyName(14, StringTable.GetString2(686553));
   this.darkImages.Images.SetKeyName(15, StringTable.GetString2(755333));
   this.darkImages.Images.SetKeyName(16, StringTable.GetString2(755327));
   this.darkImages.Images.SetKeyName(17, StringTable.GetString2(755287));
   this.darkImages.Images.SetKeyName(18, StringTable.GetString2(755258));
   this.darkImages.Images.SetKeyName(19, StringTable.GetString2(755246));
   this.darkImages.Images.SetKeyName(20, StringTable.GetString2(755702));
   this.darkImages.Images.SetKeyName(21, StringTable.GetString2(662146));
   this.darkImages.Images.SetKeyName(22, StringTable.GetString2(661326));
   this.darkImages.Images.SetKeyName(23, StringTable.GetString2(662519));
   this.darkImages.Images.SetKeyName(24, StringTable.GetString2(663936));
   this.darkImages.Images.SetKeyName(25, StringTable.GetString2(662048));
   this.darkImages.Images.SetKeyName(26, StringTable.GetString2(670658));
   this.darkImages.Images.SetKeyName(27, StringTable.GetString2(670702));
   this.darkImages.Images.SetKeyName(28, StringTable.GetString2(670642));
   // 
   // addButtonItem
   // 
   this.addButtonItem.Caption = StringTable.GetString2(661365);
   this.addButtonItem.Id = 0;
   this.addButtonItem.ImageOptions.ImageIndex = 25;
   this.addButtonItem.Name = StringTable.GetString2(670625);
   this.addButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToolbarItemClick);
   // 
   // BundleComboBox
   // 
   this.BundleComboBox.Location = new global::System.Drawing.Point(229, 12);
   this.BundleComboBox.Name = StringTable.GetString2(663973);
   this.BundleComboBox.Properties.Appearance.Font = new global::System.Drawing.Font(StringTable.GetString2(670686), 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
   this.BundleComboBox.Properties.Appearance.Options.UseFont = true;
   this.BundleComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
  {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.BundleComboBox.Properties.DropDownRows = 10;
   this.BundleComboBox.Properties.Items.AddRange(new object[]
  {
   StringTable.GetString2(659579),
   StringTable.GetString2(659581),
   StringTable.GetString2(659568),
   StringTable.GetString2(659571),
   StringTable.GetString2(659573),
   StringTable.GetString2(659545),
   StringTable.GetString2(663559),
   StringTable.GetString2(664058),
   StringTable.GetString2(663992),
   StringTable.GetString2(663997)});
   this.BundleComboBox.Properties.PopupSizeable = true;
   this.BundleComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
   this.BundleComboBox.Size = new global::System.Drawing.Size(60, 24);
   this.BundleComboBox.StyleController = this.layoutControl;
   this.BundleComboBox.TabIndex = 2;
   this.BundleComboBox.SelectedIndexChanged += new global::System.EventHandler(this.SyncGroupCombo);
   // 
   // FieldSelector
   // 
   this.FieldSelector.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
   this.FieldSelector.Location = new global::System.Drawing.Point(764, 12);
   this.FieldSelector.Name = StringTable.GetString2(667666);
   this.FieldSelector.Properties.Appearance.Font = new global::System.Drawing.Font(StringTable.GetString2(670686), 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
   this.FieldSelector.Properties.Appearance.Options.UseFont = true;
   this.FieldSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
  {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.FieldSelector.Properties.Items.AddRange(new object[]
  {
   StringTable.GetString2(668139),
   StringTable.GetString2(674460),
   StringTable.GetString2(674389)});
   this.FieldSelector.Properties.PopupSizeable = true;
   this.FieldSelector.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
   this.FieldSelector.Size = new global::System.Drawing.Size(60, 24);
   this.FieldSelector.StyleController = this.layoutControl;
   this.FieldSelector.TabIndex = 6;
   // 
   // OrganizationComboBox
   // 
   this.OrganizationComboBox.Location = new global::System.Drawing.Point(40, 12);
   this.OrganizationComboBox.Name = StringTable.GetString2(674383);
   this.OrganizationComboBox.Properties.Appearance.Font = new global::System.Drawing.Font(StringTable.GetString2(670686), 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
   this.OrganizationComboBox.Properties.Appearance.Options.UseFont = true;
   this.OrganizationComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
  {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.OrganizationComboBox.Properties.PopupSizeable = true;
   this.OrganizationComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
   this.OrganizationComboBox.Size = new global::System.Drawing.Size(185, 24);
   this.OrganizationComboBox.StyleController = this.layoutControl;
   this.OrganizationComboBox.TabIndex = 1;
   this.OrganizationComboBox.SelectedIndexChanged += new global::System.EventHandler(this.RefreshLayout);
   // 
   // searchButton
   // 
   this.searchButton.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
   this.searchButton.Appearance.Font = new global::System.Drawing.Font(StringTable.GetString2(670686), 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
   this.searchButton.Appearance.Options.UseFont = true;
   this.searchButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("searchButton.ImageOptions.Image")));
   this.searchButton.Location = new global::System.Drawing.Point(732, 12);
   this.searchButton.Margin = new global::System.Windows.Forms.Padding(0);
   this.searchButton.Name = StringTable.GetString2(755655);
   this.searchButton.Size = new global::System.Drawing.Size(28, 22);
   this.searchButton.StyleController = this.layoutControl;
   this.searchButton.TabIndex = 5;
   this.searchButton.TabStop = false;
   this.searchButton.Click += new global::System.EventHandler(this.ShowDatePicker);
   // 
   // CaseSensitive
   // 
   this.CaseSensitive.Location = new global::System.Drawing.Point(668, 12);
   this.CaseSensitive.Name = StringTable.GetString2(755616);
   this.CaseSensitive.Properties.Caption = StringTable.GetString2(755597);
   this.CaseSensitive.Size = new global::System.Drawing.Size(60, 20);
   this.CaseSensitive.StyleController = this.layoutControl;
   this.CaseSensitive.TabIndex = 4;
   this.CaseSensitive.CheckedChanged += new global::System.EventHandler(this.UpdateKeyMask);
   // 
   // KeyTextBox
   // 
   this.KeyTextBox.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
   this.KeyTextBox.Location = new global::System.Drawing.Point(293, 12);
   this.KeyTextBox.Name = StringTable.GetString2(676204);
   this.KeyTextBox.Properties.Appearance.Font = new global::System.Drawing.Font(StringTable.GetString2(670686), 11F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point);
   this.KeyTextBox.Properties.Appearance.Options.UseFont = true;
   this.KeyTextBox.Size = new global::System.Drawing.Size(371, 24);
   this.KeyTextBox.StyleController = this.layoutControl;
   this.KeyTextBox.TabIndex = 3;
   // 
   // firstCheck
   // 
   this.firstCheck.Location = new global::System.Drawing.Point(838, 469);
   this.firstCheck.MenuManager = this.barManager;
   this.firstCheck.Name = StringTable.GetString2(684021);
   this.firstCheck.Properties.Appearance.BackColor = global::System.Drawing.Color.Transparent;
   this.firstCheck.Properties.Appearance.Options.UseBackColor = true;
   this.firstCheck.Properties.Caption = StringTable.GetString2(683957);
   this.firstCheck.Size = new global::System.Drawing.Size(154, 20);
   this.firstCheck.StyleController = this.layoutControl;
   this.firstCheck.TabIndex = 10;
   // 
   // secondCheck
   // 
   this.secondCheck.Location = new global::System.Drawing.Point(838, 421);
   this.secondCheck.MenuManager = this.barManager;
   this.secondCheck.Name = StringTable.GetString2(683939);
   this.secondCheck.Properties.Caption = StringTable.GetString2(683915);
   this.secondCheck.Size = new global::System.Drawing.Size(154, 20);
   this.secondCheck.StyleController = this.layoutControl;
   this.secondCheck.TabIndex = 11;
   // 
   // showDisabledCheck
   // 
   this.showDisabledCheck.Location = new global::System.Drawing.Point(838, 445);
   this.showDisabledCheck.MenuManager = this.barManager;
   this.showDisabledCheck.Name = StringTable.GetString2(670063);
   this.showDisabledCheck.Properties.Caption = StringTable.GetString2(668491);
   this.showDisabledCheck.Size = new global::System.Drawing.Size(154, 20);
   this.showDisabledCheck.StyleController = this.layoutControl;
   this.showDisabledCheck.TabIndex = 12;
   // 
   // rootGroup
   // 
   this.rootGroup.CaptionImageOptions.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
   this.rootGroup.CustomizationFormText = StringTable.GetString2(668259);
   this.rootGroup.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
   this.rootGroup.GroupBordersVisible = false;
   this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
  {
   this.mainItem,
   this.splitterItem,
   this.gridItem,
   this.searchItem,
   this.keyLayoutItem,
   this.computerIdLayoutItem,
   this.computerKeyLayoutItem,
   this.buttonItem,
   this.checkItem,
   this.spaceItem,
   this.secondItem,
   this.thirdItem,
   this.separatorItem,
   this.firstItem,
   this.accordionItem});
   this.rootGroup.Name = StringTable.GetString2(668259);
   this.rootGroup.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
   this.rootGroup.Size = new global::System.Drawing.Size(994, 491);
   this.rootGroup.TextVisible = false;
   // 
   // mainItem
   // 
   this.mainItem.Control = this.gridControl;
   this.mainItem.CustomizationFormText = StringTable.GetString2(667749);
   this.mainItem.Location = new global::System.Drawing.Point(0, 38);
   this.mainItem.Name = StringTable.GetString2(667749);
   this.mainItem.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
   this.mainItem.Size = new global::System.Drawing.Size(826, 453);
   this.mainItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.mainItem.TextVisible = false;
   // 
   // splitterItem
   // 
   this.splitterItem.AllowHotTrack = true;
   this.splitterItem.CustomizationFormText = StringTable.GetString2(669775);
   this.splitterItem.Location = new global::System.Drawing.Point(826, 42);
   this.splitterItem.Name = StringTable.GetString2(669775);
   this.splitterItem.Size = new global::System.Drawing.Size(10, 449);
   // 
   // gridItem
   // 
   this.gridItem.Control = this.OrganizationComboBox;
   this.gridItem.Location = new global::System.Drawing.Point(0, 10);
   this.gridItem.Name = StringTable.GetString2(669745);
   this.gridItem.Size = new global::System.Drawing.Size(227, 28);
   this.gridItem.Text = StringTable.GetString2(669711);
   this.gridItem.TextSize = new global::System.Drawing.Size(26, 13);
   // 
   // searchItem
   // 
   this.searchItem.Control = this.BundleComboBox;
   this.searchItem.Location = new global::System.Drawing.Point(227, 10);
   this.searchItem.MaxSize = new global::System.Drawing.Size(64, 28);
   this.searchItem.MinSize = new global::System.Drawing.Size(64, 28);
   this.searchItem.Name = StringTable.GetString2(670186);
   this.searchItem.Size = new global::System.Drawing.Size(64, 28);
   this.searchItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
   this.searchItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.searchItem.TextVisible = false;
   // 
   // keyLayoutItem
   // 
   this.keyLayoutItem.Control = this.KeyTextBox;
   this.keyLayoutItem.Location = new global::System.Drawing.Point(291, 10);
   this.keyLayoutItem.Name = StringTable.GetString2(674364);
   this.keyLayoutItem.Size = new global::System.Drawing.Size(375, 28);
   this.keyLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.keyLayoutItem.TextVisible = false;
   // 
   // computerIdLayoutItem
   // 
   this.computerIdLayoutItem.Control = this.CaseSensitive;
   this.computerIdLayoutItem.Location = new global::System.Drawing.Point(666, 10);
   this.computerIdLayoutItem.MaxSize = new global::System.Drawing.Size(64, 23);
   this.computerIdLayoutItem.MinSize = new global::System.Drawing.Size(64, 23);
   this.computerIdLayoutItem.Name = StringTable.GetString2(674773);
   this.computerIdLayoutItem.Size = new global::System.Drawing.Size(64, 28);
   this.computerIdLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
   this.computerIdLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.computerIdLayoutItem.TextVisible = false;
   // 
   // computerKeyLayoutItem
   // 
   this.computerKeyLayoutItem.Control = this.searchButton;
   this.computerKeyLayoutItem.Location = new global::System.Drawing.Point(730, 10);
   this.computerKeyLayoutItem.MaxSize = new global::System.Drawing.Size(32, 26);
   this.computerKeyLayoutItem.MinSize = new global::System.Drawing.Size(32, 26);
   this.computerKeyLayoutItem.Name = StringTable.GetString2(674744);
   this.computerKeyLayoutItem.Size = new global::System.Drawing.Size(32, 28);
   this.computerKeyLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
   this.computerKeyLayoutItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.computerKeyLayoutItem.TextVisible = false;
   // 
   // buttonItem
   // 
   this.buttonItem.Control = this.FieldSelector;
   this.buttonItem.Location = new global::System.Drawing.Point(762, 10);
   this.buttonItem.MaxSize = new global::System.Drawing.Size(64, 28);
   this.buttonItem.MinSize = new global::System.Drawing.Size(64, 28);
   this.buttonItem.Name = StringTable.GetString2(683899);
   this.buttonItem.Size = new global::System.Drawing.Size(64, 28);
   this.buttonItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
   this.buttonItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.buttonItem.TextVisible = false;
   // 
   // checkItem
   // 
   this.checkItem.Control = this.dropDownButton;
   this.checkItem.CustomizationFormText = StringTable.GetString2(683883);
   this.checkItem.Location = new global::System.Drawing.Point(826, 10);
   this.checkItem.Name = StringTable.GetString2(683839);
   this.checkItem.Size = new global::System.Drawing.Size(168, 32);
   this.checkItem.Text = StringTable.GetString2(683883);
   this.checkItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.checkItem.TextVisible = false;
   // 
   // spaceItem
   // 
   this.spaceItem.AllowHotTrack = false;
   this.spaceItem.Location = new global::System.Drawing.Point(0, 0);
   this.spaceItem.Name = StringTable.GetString2(683812);
   this.spaceItem.Size = new global::System.Drawing.Size(994, 10);
   this.spaceItem.TextSize = new global::System.Drawing.Size(0, 0);
   // 
   // secondItem
   // 
   this.secondItem.AppearanceItemCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
   this.secondItem.AppearanceItemCaption.Options.UseBackColor = true;
   this.secondItem.Control = this.secondCheck;
   this.secondItem.CustomizationFormText = StringTable.GetString2(678473);
   this.secondItem.Location = new global::System.Drawing.Point(836, 419);
   this.secondItem.Name = StringTable.GetString2(678473);
   this.secondItem.Size = new global::System.Drawing.Size(158, 24);
   this.secondItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.secondItem.TextVisible = false;
   // 
   // thirdItem
   // 
   this.thirdItem.AppearanceItemCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
   this.thirdItem.AppearanceItemCaption.Options.UseBackColor = true;
   this.thirdItem.Control = this.showDisabledCheck;
   this.thirdItem.CustomizationFormText = StringTable.GetString2(675964);
   this.thirdItem.Location = new global::System.Drawing.Point(836, 443);
   this.thirdItem.Name = StringTable.GetString2(675964);
   this.thirdItem.Size = new global::System.Drawing.Size(158, 24);
   this.thirdItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.thirdItem.TextVisible = false;
   // 
   // separatorItem
   // 
   this.separatorItem.Control = this.separator;
   this.separatorItem.Location = new global::System.Drawing.Point(836, 395);
   this.separatorItem.Name = StringTable.GetString2(675905);
   this.separatorItem.Size = new global::System.Drawing.Size(158, 24);
   this.separatorItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.separatorItem.TextVisible = false;
   // 
   // firstItem
   // 
   this.firstItem.AppearanceItemCaption.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
   this.firstItem.AppearanceItemCaption.Options.UseBackColor = true;
   this.firstItem.Control = this.firstCheck;
   this.firstItem.CustomizationFormText = StringTable.GetString2(753753);
   this.firstItem.Location = new global::System.Drawing.Point(836, 467);
   this.firstItem.Name = StringTable.GetString2(753753);
   this.firstItem.Size = new global::System.Drawing.Size(158, 24);
   this.firstItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.firstItem.TextVisible = false;
   // 
   // accordionItem
   // 
   this.accordionItem.Control = this.navigationAccordion;
   this.accordionItem.Location = new global::System.Drawing.Point(836, 42);
   this.accordionItem.Name = StringTable.GetString2(753664);
   this.accordionItem.Size = new global::System.Drawing.Size(158, 353);
   this.accordionItem.TextSize = new global::System.Drawing.Size(0, 0);
   this.accordionItem.TextVisible = false;
   // 
   // lightImages
   // 
   this.lightImages.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
   this.lightImages.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(754163))));
   this.lightImages.TransparentColor = global::System.Drawing.Color.Transparent;
   this.lightImages.Images.SetKeyName(0, StringTable.GetString2(754130));
   this.lightImages.Images.SetKeyName(1, StringTable.GetString2(754106));
   this.lightImages.Images.SetKeyName(2, StringTable.GetString2(754072));
   this.lightImages.Images.SetKeyName(3, StringTable.GetString2(754060));
   this.lightImages.Images.SetKeyName(4, StringTable.GetString2(761524));
   this.lightImages.Images.SetKeyName(5, StringTable.GetString2(757389));
   this.lightImages.Images.SetKeyName(6, StringTable.GetString2(754807));
   this.lightImages.Images.SetKeyName(7, StringTable.GetString2(754419));
   this.lightImages.Images.SetKeyName(8, StringTable.GetString2(754377));
   this.lightImages.Images.SetKeyName(9, StringTable.GetString2(754670));
   this.lightImages.Images.SetKeyName(10, StringTable.GetString2(754624));
   this.lightImages.Images.SetKeyName(11, StringTable.GetString2(754593));
   this.lightImages.Images.SetKeyName(12, StringTable.GetString2(754574));
   this.lightImages.Images.SetKeyName(13, StringTable.GetString2(686572));
   this.lightImages.Images.SetKeyName(14, StringTable.GetString2(754536));
   this.lightImages.Images.SetKeyName(15, StringTable.GetString2(755333));
   this.lightImages.Images.SetKeyName(16, StringTable.GetString2(754504));
   this.lightImages.Images.SetKeyName(17, StringTable.GetString2(754484));
   this.lightImages.Images.SetKeyName(18, StringTable.GetString2(754458));
   this.lightImages.Images.SetKeyName(19, StringTable.GetString2(754446));
   this.lightImages.Images.SetKeyName(20, StringTable.GetString2(753898));
   this.lightImages.Images.SetKeyName(21, StringTable.GetString2(753879));
   this.lightImages.Images.SetKeyName(22, StringTable.GetString2(753852));
   this.lightImages.Images.SetKeyName(23, StringTable.GetString2(753816));
   this.lightImages.Images.SetKeyName(24, StringTable.GetString2(663936));
   this.lightImages.Images.SetKeyName(25, StringTable.GetString2(662048));
   this.lightImages.Images.SetKeyName(26, StringTable.GetString2(753788));
   this.lightImages.Images.SetKeyName(27, StringTable.GetString2(670702));
   this.lightImages.Images.SetKeyName(28, StringTable.GetString2(670642));
   // 
   // printingSystem
   // 
   this.printingSystem.Links.AddRange(new object[]
  {
   this.printLink});
   // 
   // printLink
   // 
   this.printLink.Component = this.gridControl;
   this.printLink.PrintingSystemBase = this.printingSystem;
   // 
   // ManageKeysFrm
   // 
   this.AcceptButton = this.dropDownButton;
   this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
   this.ClientSize = new global::System.Drawing.Size(994, 491);
   this.Controls.Add(this.panelHost);
   this.Controls.Add(this.barDockLeft);
   this.Controls.Add(this.barDockRight);
   this.Controls.Add(this.barDockTop);
   this.Controls.Add(this.barDockBottom);
   this.Name = StringTable.GetString2(755558);
   this.Text = StringTable.GetString2(754923);
   this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.ManageKeysFrm_FormClosing);
   this.Load += new global::System.EventHandler(this.SubscribeEvents);
   this.Resize += new global::System.EventHandler(this.HandleFormResize);
   this.Shown += new global::System.EventHandler(this.UpdateStatusBar);
   ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.detailGridView2)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository.CalendarTimeProperties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.dateEditRepository)).EndInit();
   this.panelHost.ResumeLayout(false);
   ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
   this.layoutControl.ResumeLayout(false);
   ((System.ComponentModel.ISupportInitialize)(this.navigationAccordion)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.separator)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.BundleComboBox.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.FieldSelector.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.OrganizationComboBox.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.CaseSensitive.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.KeyTextBox.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.firstCheck.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.secondCheck.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.showDisabledCheck.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.mainItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.gridItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.searchItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.keyLayoutItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.computerIdLayoutItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.computerKeyLayoutItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.buttonItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.checkItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.spaceItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.secondItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.thirdItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.separatorItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.firstItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.accordionItem)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).EndInit();
   this.ResumeLayout(false);
   this.PerformLayout();
  }
    }
}
