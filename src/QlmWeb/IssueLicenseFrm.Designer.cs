using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QlmWeb
{
    public partial class IssueLicenseFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds every control of the dialog; BeginInit and SuspendLayout calls must stay paired
        /// with their EndInit and ResumeLayout calls so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            Components = new System.ComponentModel.Container();
            SuperToolTip tip1 = new SuperToolTip();
            ToolTipTitleItem tip1Title = new ToolTipTitleItem();
            ToolTipItem tip1Item = new ToolTipItem();
            ToolTipSeparatorItem tip1Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip1Footer = new ToolTipTitleItem();
            SuperToolTip tip2 = new SuperToolTip();
            ToolTipTitleItem tip2Title = new ToolTipTitleItem();
            ToolTipItem tip2Item = new ToolTipItem();
            ToolTipSeparatorItem tip2Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip2Footer = new ToolTipTitleItem();
            SuperToolTip tip3 = new SuperToolTip();
            ToolTipTitleItem tip3Title = new ToolTipTitleItem();
            ToolTipItem tip3Item = new ToolTipItem();
            ToolTipSeparatorItem tip3Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip3Footer = new ToolTipTitleItem();
            SuperToolTip tip4 = new SuperToolTip();
            ToolTipTitleItem tip4Title = new ToolTipTitleItem();
            ToolTipItem tip4Item = new ToolTipItem();
            ToolTipSeparatorItem tip4Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip4Footer = new ToolTipTitleItem();
            SuperToolTip tip5 = new SuperToolTip();
            ToolTipTitleItem tip5Title = new ToolTipTitleItem();
            ToolTipItem tip5Item = new ToolTipItem();
            ToolTipSeparatorItem tip5Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip5Footer = new ToolTipTitleItem();
            SuperToolTip tip6 = new SuperToolTip();
            ToolTipTitleItem tip6Title = new ToolTipTitleItem();
            ToolTipItem tip6Item = new ToolTipItem();
            ToolTipSeparatorItem tip6Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip6Footer = new ToolTipTitleItem();
            SuperToolTip tip7 = new SuperToolTip();
            ToolTipTitleItem tip7Title = new ToolTipTitleItem();
            ToolTipItem tip7Item = new ToolTipItem();
            ToolTipSeparatorItem tip7Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip7Footer = new ToolTipTitleItem();
            SuperToolTip tip8 = new SuperToolTip();
            ToolTipTitleItem tip8Title = new ToolTipTitleItem();
            ToolTipItem tip8Item = new ToolTipItem();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IssueLicenseFrm));
            ToolTipSeparatorItem tip8Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip8Footer = new ToolTipTitleItem();
            SuperToolTip tip9 = new SuperToolTip();
            ToolTipTitleItem tip9Title = new ToolTipTitleItem();
            ToolTipItem tip9Item = new ToolTipItem();
            ToolTipSeparatorItem tip9Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip9Footer = new ToolTipTitleItem();
            SuperToolTip tip10 = new SuperToolTip();
            ToolTipTitleItem tip10Title = new ToolTipTitleItem();
            ToolTipItem tip10Item = new ToolTipItem();
            ToolTipSeparatorItem tip10Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip10Footer = new ToolTipTitleItem();
            SuperToolTip tip11 = new SuperToolTip();
            ToolTipTitleItem tip11Title = new ToolTipTitleItem();
            ToolTipItem tip11Item = new ToolTipItem();
            ToolTipSeparatorItem tip11Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip11Footer = new ToolTipTitleItem();
            SuperToolTip tip12 = new SuperToolTip();
            ToolTipTitleItem tip12Title = new ToolTipTitleItem();
            ToolTipItem tip12Item = new ToolTipItem();
            ToolTipSeparatorItem tip12Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip12Footer = new ToolTipTitleItem();
            SuperToolTip tip13 = new SuperToolTip();
            ToolTipTitleItem tip13Title = new ToolTipTitleItem();
            ToolTipItem tip13Item = new ToolTipItem();
            ToolTipSeparatorItem tip13Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip13Footer = new ToolTipTitleItem();
            SuperToolTip tip14 = new SuperToolTip();
            ToolTipTitleItem tip14Title = new ToolTipTitleItem();
            ToolTipItem tip14Item = new ToolTipItem();
            ToolTipSeparatorItem tip14Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip14Footer = new ToolTipTitleItem();
            SuperToolTip tip15 = new SuperToolTip();
            ToolTipTitleItem tip15Title = new ToolTipTitleItem();
            ToolTipItem tip15Item = new ToolTipItem();
            ToolTipSeparatorItem tip15Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip15Footer = new ToolTipTitleItem();
            SuperToolTip tip16 = new SuperToolTip();
            ToolTipTitleItem tip16Title = new ToolTipTitleItem();
            ToolTipItem tip16Item = new ToolTipItem();
            ToolTipSeparatorItem tip16Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip16Footer = new ToolTipTitleItem();
            SuperToolTip tip17 = new SuperToolTip();
            ToolTipTitleItem tip17Title = new ToolTipTitleItem();
            ToolTipItem tip17Item = new ToolTipItem();
            ToolTipSeparatorItem tip17Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip17Footer = new ToolTipTitleItem();
            SuperToolTip tip18 = new SuperToolTip();
            ToolTipTitleItem tip18Title = new ToolTipTitleItem();
            ToolTipItem tip18Item = new ToolTipItem();
            ToolTipSeparatorItem tip18Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip18Footer = new ToolTipTitleItem();
            SuperToolTip tip19 = new SuperToolTip();
            ToolTipTitleItem tip19Title = new ToolTipTitleItem();
            ToolTipItem tip19Item = new ToolTipItem();
            ToolTipSeparatorItem tip19Separator = new ToolTipSeparatorItem();
            ToolTipTitleItem tip19Footer = new ToolTipTitleItem();
            NumKeysLabel = new LabelControl();
            ToolTips = new ToolTipController(Components);
            SubtitleLabel = new LabelControl();
            ActivationCountLabel = new LabelControl();
            HintLabel = new LabelControl();
            UserCountLabel = new LabelControl();
            HeaderPanel = new PanelControl();
            LogoPicture = new PictureBox();
            VersionLabel = new LabelControl();
            MainTabs = new XtraTabControl();
            KeysTab = new XtraTabPage();
            KeysLayout = new LayoutControl();
            IssueGroup = new GroupControl();
            IssueDatePicker = new DateEdit();
            GenerateGuidButton = new SimpleButton();
            GuidPicture = new PictureEdit();
            KeyPicture1 = new PictureEdit();
            GuidTextBox = new TextEdit();
            GuidLabel = new Label();
            MaintenancePlanCheck = new CheckEdit();
            ProductBox = new ComboBoxEdit();
            FeatureSetGroup = new GroupControl();
            KeyPicture2 = new PictureEdit();
            DisableAllButton = new SimpleButton();
            EnableAllButton = new SimpleButton();
            FeatureSetGrid = new GridControl();
            FeatureSetView = new GridView();
            FeatureSelectColumn = new GridColumn();
            SelectCheckEditor = new RepositoryItemCheckEdit();
            FeatureSetCodeColumn = new GridColumn();
            FeatureSetIdColumn = new GridColumn();
            FeatureSetValueColumn = new GridColumn();
            SummaryGroup = new GroupControl();
            OrganizationLookup = new SearchLookUpEdit();
            OrganizationLookupView = new GridView();
            OrganizationNameColumn = new GridColumn();
            OrganizationPicture = new PictureEdit();
            OrganizationLabel = new Label();
            ProductRefreshButton = new SimpleButton();
            ProductLookup = new SearchLookUpEdit();
            ProductLookupView = new GridView();
            ProductNameColumn = new GridColumn();
            ProductVersionColumn = new GridColumn();
            ProductOrganizationColumn = new GridColumn();
            ProductIdColumn = new GridColumn();
            SummaryTextPicture = new PictureEdit();
            SummaryTextBox = new TextEdit();
            SummaryTextLabel = new Label();
            KeyPicture3 = new PictureEdit();
            KeyPicture4 = new PictureEdit();
            SummaryOptionBox = new ComboBoxEdit();
            IncludeExpiredCheck = new CheckEdit();
            PickAffiliateButton = new SimpleButton();
            KeysGroup = new GroupControl();
            KeyTypePicture = new PictureEdit();
            KeyPicture5 = new PictureEdit();
            KeyTypeLabel = new LabelControl();
            KeyTypeBox = new ComboBoxEdit();
            KeyPicture6 = new PictureEdit();
            KeyPicture7 = new PictureEdit();
            NumKeysSpin = new SpinEdit();
            ActivationCountSpin = new SpinEdit();
            UserCountSpin = new SpinEdit();
            ExpiryGroup = new GroupControl();
            KeyPicture8 = new PictureEdit();
            KeyPicture9 = new PictureEdit();
            ExpiryCheck = new CheckEdit();
            DurationCheck = new CheckEdit();
            ExpiryDateEdit = new DateEdit();
            DurationSpin = new SpinEdit();
            DurationLabel = new LabelControl();
            KeysLayoutGroup = new LayoutControlGroup();
            KeysItem = new LayoutControlItem();
            SummaryItem = new LayoutControlItem();
            ExpiryItem = new LayoutControlItem();
            IssueItem = new LayoutControlItem();
            FeatureSetItem = new LayoutControlItem();
            ProductItem = new LayoutControlItem();
            LowerSplitter = new SplitterItem();
            UpperSplitter = new SplitterItem();
            UserData1Tab = new XtraTabPage();
            NotesPicture = new PictureEdit();
            UserData1Memo = new MemoEdit();
            UserData2Tab = new XtraTabPage();
            KeyPicture10 = new PictureEdit();
            UserData2Memo = new MemoEdit();
            LicenseTab = new XtraTabPage();
            LicenseGroup = new GroupControl();
            OrderStatusPicture = new PictureEdit();
            OrderStatusLabel = new LabelControl();
            OrderStatusBox = new ComboBoxEdit();
            ModelPicture = new PictureEdit();
            ModelLabel = new LabelControl();
            VersionBox = new ComboBoxEdit();
            FeatureLabel = new LabelControl();
            FeaturePicture = new PictureEdit();
            FeatureCheck = new CheckEdit();
            FeaturesTab = new XtraTabPage();
            FeaturesLayout = new LayoutControl();
            SearchButton = new SimpleButton();
            FeatureNotesMemo = new MemoEdit();
            FeaturesGrid = new GridControl();
            FeaturesGridView = new GridView();
            FeatureNameColumn = new GridColumn();
            FeatureCodeColumn = new GridColumn();
            FeatureEnabledColumn = new GridColumn();
            EnabledRepository = new RepositoryItemComboBox();
            FeatureValueColumn = new GridColumn();
            FeatureInfoColumn = new GridColumn();
            FeatureIdColumn = new GridColumn();
            FeatureTypeColumn = new GridColumn();
            FeatureExpiryColumn = new GridColumn();
            ExpiryRepository = new RepositoryItemDateEdit();
            CheckRepository = new RepositoryItemCheckEdit();
            SeatsRepository = new RepositoryItemSpinEdit();
            MaskRepository1 = new RepositoryItemTextEdit();
            MaskRepository2 = new RepositoryItemTextEdit();
            MaskRepository3 = new RepositoryItemTextEdit();
            PasswordRepository = new RepositoryItemTextEdit();
            SearchButtonItem = new LayoutControlItem();
            FeaturesLayoutGroup = new LayoutControlGroup();
            FeaturesGridItem = new LayoutControlItem();
            FeatureNotesItem = new LayoutControlItem();
            FeaturesSplitter = new SplitterItem();
            StatusPicture = new PictureEdit();
            RefreshButton = new SimpleButton();
            ActionsDropDown = new DropDownButton();
            ActionsPopupMenu = new PopupMenu(Components);
            ActionsBarManager = new BarManager(Components);
            TopDock = new BarDockControl();
            BottomDock = new BarDockControl();
            LeftDock = new BarDockControl();
            RightDock = new BarDockControl();
            NewItem = new BarButtonItem();
            EditItem = new BarButtonItem();
            DeleteItem = new BarButtonItem();
            ActiveItem = new BarCheckItem();
            ExpiryTypeBox = new ComboBoxEdit();
            OkButton = new SimpleButton();
            DismissButton = new SimpleButton();
            HelpLinkButton = new SimpleButton();
            ResetSettingsButton = new SimpleButton();
            ButtonsPanel = new Panel();
            StatusCaptionLabel = new LabelControl();
            ResetLayoutButton = new SimpleButton();
            MainLayout = new LayoutControl();
            MainLayoutGroup = new LayoutControlGroup();
            HeaderItem = new LayoutControlItem();
            TabsItem = new LayoutControlItem();
            ButtonsItem = new LayoutControlItem();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            HeaderPanel.SuspendLayout();
            ((ISupportInitialize)LogoPicture).BeginInit();
            ((ISupportInitialize)MainTabs).BeginInit();
            MainTabs.SuspendLayout();
            KeysTab.SuspendLayout();
            ((ISupportInitialize)KeysLayout).BeginInit();
            KeysLayout.SuspendLayout();
            ((ISupportInitialize)IssueGroup).BeginInit();
            IssueGroup.SuspendLayout();
            ((ISupportInitialize)IssueDatePicker.Properties).BeginInit();
            ((ISupportInitialize)IssueDatePicker.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)GuidPicture.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture1.Properties).BeginInit();
            ((ISupportInitialize)GuidTextBox.Properties).BeginInit();
            ((ISupportInitialize)MaintenancePlanCheck.Properties).BeginInit();
            ((ISupportInitialize)ProductBox.Properties).BeginInit();
            ((ISupportInitialize)FeatureSetGroup).BeginInit();
            FeatureSetGroup.SuspendLayout();
            ((ISupportInitialize)KeyPicture2.Properties).BeginInit();
            ((ISupportInitialize)FeatureSetGrid).BeginInit();
            ((ISupportInitialize)FeatureSetView).BeginInit();
            ((ISupportInitialize)SelectCheckEditor).BeginInit();
            ((ISupportInitialize)SummaryGroup).BeginInit();
            SummaryGroup.SuspendLayout();
            ((ISupportInitialize)OrganizationLookup.Properties).BeginInit();
            ((ISupportInitialize)OrganizationLookupView).BeginInit();
            ((ISupportInitialize)OrganizationPicture.Properties).BeginInit();
            ((ISupportInitialize)ProductLookup.Properties).BeginInit();
            ((ISupportInitialize)ProductLookupView).BeginInit();
            ((ISupportInitialize)SummaryTextPicture.Properties).BeginInit();
            ((ISupportInitialize)SummaryTextBox.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture3.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture4.Properties).BeginInit();
            ((ISupportInitialize)SummaryOptionBox.Properties).BeginInit();
            ((ISupportInitialize)IncludeExpiredCheck.Properties).BeginInit();
            ((ISupportInitialize)KeysGroup).BeginInit();
            KeysGroup.SuspendLayout();
            ((ISupportInitialize)KeyTypePicture.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture5.Properties).BeginInit();
            ((ISupportInitialize)KeyTypeBox.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture6.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture7.Properties).BeginInit();
            ((ISupportInitialize)NumKeysSpin.Properties).BeginInit();
            ((ISupportInitialize)ActivationCountSpin.Properties).BeginInit();
            ((ISupportInitialize)UserCountSpin.Properties).BeginInit();
            ((ISupportInitialize)ExpiryGroup).BeginInit();
            ExpiryGroup.SuspendLayout();
            ((ISupportInitialize)KeyPicture8.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture9.Properties).BeginInit();
            ((ISupportInitialize)ExpiryCheck.Properties).BeginInit();
            ((ISupportInitialize)DurationCheck.Properties).BeginInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties).BeginInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)DurationSpin.Properties).BeginInit();
            ((ISupportInitialize)KeysLayoutGroup).BeginInit();
            ((ISupportInitialize)KeysItem).BeginInit();
            ((ISupportInitialize)SummaryItem).BeginInit();
            ((ISupportInitialize)ExpiryItem).BeginInit();
            ((ISupportInitialize)IssueItem).BeginInit();
            ((ISupportInitialize)FeatureSetItem).BeginInit();
            ((ISupportInitialize)ProductItem).BeginInit();
            ((ISupportInitialize)LowerSplitter).BeginInit();
            ((ISupportInitialize)UpperSplitter).BeginInit();
            UserData1Tab.SuspendLayout();
            ((ISupportInitialize)NotesPicture.Properties).BeginInit();
            ((ISupportInitialize)UserData1Memo.Properties).BeginInit();
            UserData2Tab.SuspendLayout();
            ((ISupportInitialize)KeyPicture10.Properties).BeginInit();
            ((ISupportInitialize)UserData2Memo.Properties).BeginInit();
            LicenseTab.SuspendLayout();
            ((ISupportInitialize)LicenseGroup).BeginInit();
            LicenseGroup.SuspendLayout();
            ((ISupportInitialize)OrderStatusPicture.Properties).BeginInit();
            ((ISupportInitialize)OrderStatusBox.Properties).BeginInit();
            ((ISupportInitialize)ModelPicture.Properties).BeginInit();
            ((ISupportInitialize)VersionBox.Properties).BeginInit();
            ((ISupportInitialize)FeaturePicture.Properties).BeginInit();
            ((ISupportInitialize)FeatureCheck.Properties).BeginInit();
            FeaturesTab.SuspendLayout();
            ((ISupportInitialize)FeaturesLayout).BeginInit();
            FeaturesLayout.SuspendLayout();
            ((ISupportInitialize)FeatureNotesMemo.Properties).BeginInit();
            ((ISupportInitialize)FeaturesGrid).BeginInit();
            ((ISupportInitialize)FeaturesGridView).BeginInit();
            ((ISupportInitialize)EnabledRepository).BeginInit();
            ((ISupportInitialize)ExpiryRepository).BeginInit();
            ((ISupportInitialize)ExpiryRepository.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)CheckRepository).BeginInit();
            ((ISupportInitialize)SeatsRepository).BeginInit();
            ((ISupportInitialize)MaskRepository1).BeginInit();
            ((ISupportInitialize)MaskRepository2).BeginInit();
            ((ISupportInitialize)MaskRepository3).BeginInit();
            ((ISupportInitialize)PasswordRepository).BeginInit();
            ((ISupportInitialize)SearchButtonItem).BeginInit();
            ((ISupportInitialize)FeaturesLayoutGroup).BeginInit();
            ((ISupportInitialize)FeaturesGridItem).BeginInit();
            ((ISupportInitialize)FeatureNotesItem).BeginInit();
            ((ISupportInitialize)FeaturesSplitter).BeginInit();
            ((ISupportInitialize)StatusPicture.Properties).BeginInit();
            ((ISupportInitialize)ActionsPopupMenu).BeginInit();
            ((ISupportInitialize)ActionsBarManager).BeginInit();
            ((ISupportInitialize)ExpiryTypeBox.Properties).BeginInit();
            ButtonsPanel.SuspendLayout();
            ((ISupportInitialize)MainLayout).BeginInit();
            MainLayout.SuspendLayout();
            ((ISupportInitialize)MainLayoutGroup).BeginInit();
            ((ISupportInitialize)HeaderItem).BeginInit();
            ((ISupportInitialize)TabsItem).BeginInit();
            ((ISupportInitialize)ButtonsItem).BeginInit();
            SuspendLayout();
            // 
            // NumKeysLabel
            // 
            NumKeysLabel.Location = new Point(11, 40);
            NumKeysLabel.Name = StringTable.GetString2(610636);
            NumKeysLabel.Size = new Size(79, 13);
            NumKeysLabel.TabIndex = 0;
            NumKeysLabel.Text = StringTable.GetString2(618080);
            // 
            // ToolTips
            // 
            ToolTips.AllowHtmlText = true;
            ToolTips.Appearance.BackColor = System.Drawing.SystemColors.Info;
            ToolTips.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            ToolTips.Appearance.Options.UseBackColor = true;
            ToolTips.AppearanceTitle.BackColor = System.Drawing.SystemColors.Info;
            ToolTips.AppearanceTitle.ForeColor = Color.FromArgb(64, 64, 64);
            ToolTips.AppearanceTitle.Options.UseBackColor = true;
            ToolTips.AutoPopDelay = 30000;
            ToolTips.CloseOnClick = DefaultBoolean.True;
            ToolTips.KeepWhileHovered = true;
            ToolTips.Rounded = true;
            ToolTips.ShowBeak = true;
            ToolTips.ToolTipType = ToolTipType.SuperTip;
            // 
            // SubtitleLabel
            // 
            SubtitleLabel.Location = new Point(8, 105);
            SubtitleLabel.Name = StringTable.GetString2(618043);
            SubtitleLabel.Size = new Size(58, 13);
            SubtitleLabel.TabIndex = 7;
            SubtitleLabel.Text = StringTable.GetString2(617994);
            // 
            // ActivationCountLabel
            // 
            ActivationCountLabel.Location = new Point(11, 75);
            ActivationCountLabel.Name = StringTable.GetString2(555877);
            ActivationCountLabel.Size = new Size(96, 13);
            ActivationCountLabel.TabIndex = 3;
            ActivationCountLabel.Text = StringTable.GetString2(555855);
            // 
            // HintLabel
            // 
            HintLabel.Location = new Point(5, 35);
            HintLabel.Name = StringTable.GetString2(555829);
            HintLabel.Size = new Size(84, 13);
            HintLabel.TabIndex = 0;
            HintLabel.Text = StringTable.GetString2(555788);
            // 
            // UserCountLabel
            // 
            UserCountLabel.Location = new Point(11, 111);
            UserCountLabel.Name = StringTable.GetString2(555168);
            UserCountLabel.Size = new Size(71, 13);
            UserCountLabel.TabIndex = 6;
            UserCountLabel.Text = StringTable.GetString2(555151);
            // 
            // HeaderPanel
            // 
            HeaderPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Controls.Add(LogoPicture);
            HeaderPanel.Controls.Add(VersionLabel);
            HeaderPanel.Location = new Point(12, 2);
            HeaderPanel.Margin = new Padding(2);
            HeaderPanel.Name = StringTable.GetString2(555057);
            HeaderPanel.Size = new Size(774, 72);
            HeaderPanel.TabIndex = 0;
            // 
            // LogoPicture
            // 
            LogoPicture.ErrorImage = null;
            LogoPicture.Image = (System.Drawing.Image)resources.GetObject("LogoPicture.Image");
            LogoPicture.Location = new Point(7, 8);
            LogoPicture.Name = StringTable.GetString2(555026);
            LogoPicture.Size = new Size(45, 33);
            LogoPicture.TabIndex = 7;
            LogoPicture.TabStop = false;
            // 
            // VersionLabel
            // 
            VersionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            VersionLabel.Appearance.Options.UseTextOptions = true;
            VersionLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            VersionLabel.AutoSizeMode = LabelAutoSizeMode.None;
            VersionLabel.Location = new Point(58, 3);
            VersionLabel.Name = StringTable.GetString2(555008);
            VersionLabel.Size = new Size(710, 47);
            VersionLabel.TabIndex = 0;
            VersionLabel.Text = StringTable.GetString2(555496);
            // 
            // MainTabs
            // 
            MainTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MainTabs.Location = new Point(12, 78);
            MainTabs.Name = StringTable.GetString2(555348);
            MainTabs.SelectedTabPage = KeysTab;
            MainTabs.Size = new Size(774, 643);
            MainTabs.TabIndex = 2;
            MainTabs.TabPages.AddRange(new XtraTabPage[] { KeysTab, UserData1Tab, UserData2Tab, LicenseTab, FeaturesTab });
            // 
            // KeysTab
            // 
            KeysTab.Controls.Add(KeysLayout);
            KeysTab.Name = StringTable.GetString2(555306);
            KeysTab.Size = new Size(772, 618);
            KeysTab.Text = StringTable.GetString2(555286);
            // 
            // KeysLayout
            // 
            KeysLayout.Controls.Add(IssueGroup);
            KeysLayout.Controls.Add(ProductBox);
            KeysLayout.Controls.Add(FeatureSetGroup);
            KeysLayout.Controls.Add(SummaryGroup);
            KeysLayout.Controls.Add(KeysGroup);
            KeysLayout.Controls.Add(ExpiryGroup);
            KeysLayout.Dock = DockStyle.Fill;
            KeysLayout.Location = new Point(0, 0);
            KeysLayout.Name = StringTable.GetString2(555268);
            KeysLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(126, 532, 969, 731);
            KeysLayout.Root = KeysLayoutGroup;
            KeysLayout.Size = new Size(772, 618);
            KeysLayout.TabIndex = 0;
            KeysLayout.Text = StringTable.GetString2(555268);
            // 
            // IssueGroup
            // 
            IssueGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            IssueGroup.Controls.Add(IssueDatePicker);
            IssueGroup.Controls.Add(GenerateGuidButton);
            IssueGroup.Controls.Add(GuidPicture);
            IssueGroup.Controls.Add(KeyPicture1);
            IssueGroup.Controls.Add(GuidTextBox);
            IssueGroup.Controls.Add(HintLabel);
            IssueGroup.Controls.Add(GuidLabel);
            IssueGroup.Controls.Add(MaintenancePlanCheck);
            IssueGroup.Location = new Point(350, 252);
            IssueGroup.Name = StringTable.GetString2(648507);
            IssueGroup.Size = new Size(415, 173);
            IssueGroup.TabIndex = 9;
            IssueGroup.Text = StringTable.GetString2(648470);
            // 
            // IssueDatePicker
            // 
            IssueDatePicker.EditValue = null;
            IssueDatePicker.Location = new Point(146, 35);
            IssueDatePicker.Name = StringTable.GetString2(647920);
            IssueDatePicker.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            IssueDatePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            IssueDatePicker.Size = new Size(208, 20);
            IssueDatePicker.TabIndex = 2;
            // 
            // GenerateGuidButton
            // 
            GenerateGuidButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            GenerateGuidButton.Location = new Point(366, 70);
            GenerateGuidButton.Name = StringTable.GetString2(647848);
            GenerateGuidButton.Size = new Size(19, 23);
            GenerateGuidButton.TabIndex = 6;
            GenerateGuidButton.Text = StringTable.GetString2(647836);
            GenerateGuidButton.ToolTip = StringTable.GetString2(647780);
            GenerateGuidButton.Click += new EventHandler(GenerateGuid);
            // 
            // GuidPicture
            // 
            GuidPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            GuidPicture.EditValue = WebResources.Help;
            GuidPicture.Location = new Point(387, 70);
            GuidPicture.Name = StringTable.GetString2(647657);
            GuidPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            GuidPicture.Properties.Appearance.Options.UseBackColor = true;
            GuidPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            GuidPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            GuidPicture.Properties.ShowMenu = false;
            GuidPicture.Size = new Size(20, 20);
            tip1.AllowHtmlText = DefaultBoolean.True;
            tip1Title.Appearance.Image = WebResources.Info;
            tip1Title.Appearance.Options.UseImage = true;
            tip1Title.ImageOptions.Image = WebResources.Info;
            tip1Title.Text = StringTable.GetString2(654685);
            tip1Item.LeftIndent = 6;
            tip1Item.Text = StringTable.GetString2(654659);
            tip1Footer.LeftIndent = 6;
            tip1Footer.Text = StringTable.GetString2(653186);
            tip1.Items.Add(tip1Title);
            tip1.Items.Add(tip1Item);
            tip1.Items.Add(tip1Separator);
            tip1.Items.Add(tip1Footer);
            GuidPicture.SuperTip = tip1;
            GuidPicture.TabIndex = 7;
            GuidPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture1
            // 
            KeyPicture1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture1.EditValue = WebResources.Help;
            KeyPicture1.Location = new Point(387, 35);
            KeyPicture1.Name = StringTable.GetString2(593207);
            KeyPicture1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture1.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture1.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture1.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture1.Properties.ShowMenu = false;
            KeyPicture1.Size = new Size(20, 20);
            tip2.AllowHtmlText = DefaultBoolean.True;
            tip2Title.ImageOptions.Image = WebResources.Info;
            tip2Title.Text = StringTable.GetString2(591062);
            tip2Item.LeftIndent = 6;
            tip2Footer.LeftIndent = 6;
            tip2Footer.Text = StringTable.GetString2(545699);
            tip2.Items.Add(tip2Title);
            tip2.Items.Add(tip2Item);
            tip2.Items.Add(tip2Separator);
            tip2.Items.Add(tip2Footer);
            KeyPicture1.SuperTip = tip2;
            KeyPicture1.TabIndex = 3;
            KeyPicture1.ToolTipController = ToolTips;
            KeyPicture1.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // GuidTextBox
            // 
            GuidTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            GuidTextBox.EditValue = "";
            GuidTextBox.Location = new Point(124, 70);
            GuidTextBox.Name = StringTable.GetString2(590969);
            GuidTextBox.Size = new Size(236, 20);
            GuidTextBox.TabIndex = 5;
            // 
            // GuidLabel
            // 
            GuidLabel.AutoSize = true;
            GuidLabel.Location = new Point(5, 70);
            GuidLabel.Name = StringTable.GetString2(626174);
            GuidLabel.Size = new Size(57, 13);
            GuidLabel.TabIndex = 4;
            GuidLabel.Text = StringTable.GetString2(626064);
            // 
            // MaintenancePlanCheck
            // 
            MaintenancePlanCheck.Location = new Point(124, 35);
            MaintenancePlanCheck.Name = StringTable.GetString2(623087);
            MaintenancePlanCheck.Properties.Caption = "";
            MaintenancePlanCheck.Size = new Size(18, 20);
            MaintenancePlanCheck.TabIndex = 1;
            MaintenancePlanCheck.CheckedChanged += new EventHandler(OnLicenseModelChanged);
            // 
            // ProductBox
            // 
            ProductBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ProductBox.Location = new Point(59, 10);
            ProductBox.Margin = new Padding(3, 10, 3, 10);
            ProductBox.Name = StringTable.GetString2(623027);
            ProductBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ProductBox.Properties.Sorted = true;
            ProductBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            ProductBox.Size = new Size(703, 20);
            ProductBox.StyleController = KeysLayout;
            ProductBox.TabIndex = 0;
            ProductBox.SelectedIndexChanged += new EventHandler(OnProductSelected);
            // 
            // FeatureSetGroup
            // 
            FeatureSetGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            FeatureSetGroup.Controls.Add(KeyPicture2);
            FeatureSetGroup.Controls.Add(DisableAllButton);
            FeatureSetGroup.Controls.Add(EnableAllButton);
            FeatureSetGroup.Controls.Add(FeatureSetGrid);
            FeatureSetGroup.Location = new Point(7, 439);
            FeatureSetGroup.Name = StringTable.GetString2(622886);
            FeatureSetGroup.Size = new Size(758, 172);
            FeatureSetGroup.TabIndex = 10;
            FeatureSetGroup.Text = StringTable.GetString2(630486);
            // 
            // KeyPicture2
            // 
            KeyPicture2.EditValue = WebResources.Help;
            KeyPicture2.Location = new Point(74, 3);
            KeyPicture2.Name = StringTable.GetString2(630448);
            KeyPicture2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture2.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture2.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture2.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture2.Properties.ShowMenu = false;
            KeyPicture2.Size = new Size(20, 20);
            tip3.AllowHtmlText = DefaultBoolean.True;
            tip3Title.ImageOptions.Image = WebResources.Info;
            tip3Title.Text = StringTable.GetString2(630486);
            tip3Item.LeftIndent = 6;
            tip3Item.Text = StringTable.GetString2(630414);
            tip3Footer.LeftIndent = 6;
            tip3Footer.Text = StringTable.GetString2(545699);
            tip3.Items.Add(tip3Title);
            tip3.Items.Add(tip3Item);
            tip3.Items.Add(tip3Separator);
            tip3.Items.Add(tip3Footer);
            KeyPicture2.SuperTip = tip3;
            KeyPicture2.TabIndex = 0;
            KeyPicture2.ToolTipController = ToolTips;
            KeyPicture2.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // DisableAllButton
            // 
            DisableAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            DisableAllButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("DisableAllButton.ImageOptions.Image");
            DisableAllButton.Location = new Point(726, 58);
            DisableAllButton.Name = StringTable.GetString2(630724);
            DisableAllButton.Size = new Size(27, 23);
            DisableAllButton.TabIndex = 3;
            DisableAllButton.ToolTip = StringTable.GetString2(630674);
            DisableAllButton.ToolTipController = ToolTips;
            DisableAllButton.Click += new EventHandler(OnDisableAllFeatures);
            // 
            // EnableAllButton
            // 
            EnableAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EnableAllButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("EnableAllButton.ImageOptions.Image");
            EnableAllButton.Location = new Point(726, 27);
            EnableAllButton.Name = StringTable.GetString2(630644);
            EnableAllButton.Size = new Size(27, 23);
            EnableAllButton.TabIndex = 2;
            EnableAllButton.ToolTip = StringTable.GetString2(630592);
            EnableAllButton.ToolTipController = ToolTips;
            EnableAllButton.Click += new EventHandler(OnEnableAllFeatures);
            // 
            // FeatureSetGrid
            // 
            FeatureSetGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FeatureSetGrid.Location = new Point(0, 27);
            FeatureSetGrid.MainView = FeatureSetView;
            FeatureSetGrid.Name = StringTable.GetString2(554690);
            FeatureSetGrid.RepositoryItems.AddRange(new RepositoryItem[] { SelectCheckEditor });
            FeatureSetGrid.Size = new Size(720, 140);
            FeatureSetGrid.TabIndex = 1;
            FeatureSetGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { FeatureSetView });
            // 
            // FeatureSetView
            // 
            FeatureSetView.Columns.AddRange(new GridColumn[] { FeatureSelectColumn, FeatureSetCodeColumn, FeatureSetIdColumn, FeatureSetValueColumn });
            FeatureSetView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            FeatureSetView.GridControl = FeatureSetGrid;
            FeatureSetView.Name = StringTable.GetString2(554666);
            FeatureSetView.OptionsView.ShowGroupPanel = false;
            FeatureSetView.OptionsView.ShowIndicator = false;
            FeatureSetView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(FeatureSetIdColumn, ColumnSortOrder.Ascending), new GridColumnSortInfo(FeatureSetValueColumn, ColumnSortOrder.Ascending) });
            // 
            // FeatureSelectColumn
            // 
            FeatureSelectColumn.Caption = StringTable.GetString2(554576);
            FeatureSelectColumn.ColumnEdit = SelectCheckEditor;
            FeatureSelectColumn.FieldName = StringTable.GetString2(554551);
            FeatureSelectColumn.Name = StringTable.GetString2(554999);
            FeatureSelectColumn.Visible = true;
            FeatureSelectColumn.VisibleIndex = 0;
            FeatureSelectColumn.Width = 30;
            // 
            // SelectCheckEditor
            // 
            SelectCheckEditor.AutoHeight = false;
            SelectCheckEditor.Caption = StringTable.GetString2(554935);
            SelectCheckEditor.Name = StringTable.GetString2(554908);
            // 
            // FeatureSetCodeColumn
            // 
            FeatureSetCodeColumn.Caption = StringTable.GetString2(554765);
            FeatureSetCodeColumn.FieldName = StringTable.GetString2(554765);
            FeatureSetCodeColumn.Name = StringTable.GetString2(554206);
            FeatureSetCodeColumn.OptionsColumn.AllowEdit = false;
            FeatureSetCodeColumn.OptionsColumn.AllowFocus = false;
            FeatureSetCodeColumn.Visible = true;
            FeatureSetCodeColumn.VisibleIndex = 1;
            FeatureSetCodeColumn.Width = 200;
            // 
            // FeatureSetIdColumn
            // 
            FeatureSetIdColumn.AppearanceCell.Options.UseTextOptions = true;
            FeatureSetIdColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            FeatureSetIdColumn.Caption = StringTable.GetString2(553822);
            FeatureSetIdColumn.FieldName = StringTable.GetString2(553822);
            FeatureSetIdColumn.Name = StringTable.GetString2(626516);
            FeatureSetIdColumn.OptionsColumn.AllowEdit = false;
            FeatureSetIdColumn.OptionsColumn.AllowFocus = false;
            FeatureSetIdColumn.SortMode = ColumnSortMode.Value;
            FeatureSetIdColumn.Visible = true;
            FeatureSetIdColumn.VisibleIndex = 2;
            FeatureSetIdColumn.Width = 80;
            // 
            // FeatureSetValueColumn
            // 
            FeatureSetValueColumn.AppearanceCell.Options.UseTextOptions = true;
            FeatureSetValueColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            FeatureSetValueColumn.Caption = StringTable.GetString2(625877);
            FeatureSetValueColumn.FieldName = StringTable.GetString2(625838);
            FeatureSetValueColumn.Name = StringTable.GetString2(625768);
            FeatureSetValueColumn.OptionsColumn.AllowEdit = false;
            FeatureSetValueColumn.OptionsColumn.AllowFocus = false;
            FeatureSetValueColumn.SortMode = ColumnSortMode.Value;
            FeatureSetValueColumn.Visible = true;
            FeatureSetValueColumn.VisibleIndex = 3;
            FeatureSetValueColumn.Width = 80;
            // 
            // SummaryGroup
            // 
            SummaryGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SummaryGroup.Controls.Add(OrganizationLookup);
            SummaryGroup.Controls.Add(OrganizationPicture);
            SummaryGroup.Controls.Add(OrganizationLabel);
            SummaryGroup.Controls.Add(ProductRefreshButton);
            SummaryGroup.Controls.Add(ProductLookup);
            SummaryGroup.Controls.Add(SummaryTextPicture);
            SummaryGroup.Controls.Add(SummaryTextBox);
            SummaryGroup.Controls.Add(SummaryTextLabel);
            SummaryGroup.Controls.Add(KeyPicture3);
            SummaryGroup.Controls.Add(KeyPicture4);
            SummaryGroup.Controls.Add(SubtitleLabel);
            SummaryGroup.Controls.Add(SummaryOptionBox);
            SummaryGroup.Controls.Add(IncludeExpiredCheck);
            SummaryGroup.Controls.Add(PickAffiliateButton);
            SummaryGroup.Location = new Point(350, 37);
            SummaryGroup.Name = StringTable.GetString2(625754);
            SummaryGroup.Size = new Size(415, 201);
            SummaryGroup.TabIndex = 7;
            SummaryGroup.Text = StringTable.GetString2(625687);
            // 
            // OrganizationLookup
            // 
            OrganizationLookup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OrganizationLookup.Location = new Point(146, 70);
            OrganizationLookup.Name = StringTable.GetString2(625677);
            OrganizationLookup.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            OrganizationLookup.Properties.DisplayMember = StringTable.GetString2(603815);
            OrganizationLookup.Properties.PopupView = OrganizationLookupView;
            OrganizationLookup.Size = new Size(238, 20);
            OrganizationLookup.TabIndex = 5;
            OrganizationLookup.EditValueChanged += new EventHandler(OnOrganizationChanged);
            // 
            // OrganizationLookupView
            // 
            OrganizationLookupView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            OrganizationLookupView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            OrganizationLookupView.Columns.AddRange(new GridColumn[] { OrganizationNameColumn });
            OrganizationLookupView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            OrganizationLookupView.Name = StringTable.GetString2(603786);
            OrganizationLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
            OrganizationLookupView.OptionsView.ShowGroupPanel = false;
            // 
            // OrganizationNameColumn
            // 
            OrganizationNameColumn.Caption = StringTable.GetString2(539015);
            OrganizationNameColumn.FieldName = StringTable.GetString2(538440);
            OrganizationNameColumn.Name = StringTable.GetString2(604120);
            OrganizationNameColumn.Visible = true;
            OrganizationNameColumn.VisibleIndex = 0;
            // 
            // OrganizationPicture
            // 
            OrganizationPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OrganizationPicture.EditValue = WebResources.Help;
            OrganizationPicture.Location = new Point(390, 70);
            OrganizationPicture.Name = StringTable.GetString2(604000);
            OrganizationPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            OrganizationPicture.Properties.Appearance.Options.UseBackColor = true;
            OrganizationPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            OrganizationPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            OrganizationPicture.Properties.ShowMenu = false;
            OrganizationPicture.Size = new Size(20, 20);
            tip4.AllowHtmlText = DefaultBoolean.True;
            tip4Title.ImageOptions.Image = WebResources.Info;
            tip4Title.Text = StringTable.GetString2(539015);
            tip4Item.LeftIndent = 6;
            tip4Item.Text = StringTable.GetString2(610011);
            tip4Footer.LeftIndent = 6;
            tip4Footer.Text = StringTable.GetString2(541861);
            tip4.Items.Add(tip4Title);
            tip4.Items.Add(tip4Item);
            tip4.Items.Add(tip4Separator);
            tip4.Items.Add(tip4Footer);
            OrganizationPicture.SuperTip = tip4;
            OrganizationPicture.TabIndex = 6;
            OrganizationPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // OrganizationLabel
            // 
            OrganizationLabel.AutoSize = true;
            OrganizationLabel.Location = new Point(8, 70);
            OrganizationLabel.Name = StringTable.GetString2(609891);
            OrganizationLabel.Size = new Size(72, 13);
            OrganizationLabel.TabIndex = 4;
            OrganizationLabel.Text = StringTable.GetString2(609866);
            // 
            // ProductRefreshButton
            // 
            ProductRefreshButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ProductRefreshButton.AutoSize = true;
            ProductRefreshButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("ProductRefreshButton.ImageOptions.Image");
            ProductRefreshButton.Location = new Point(334, 35);
            ProductRefreshButton.Name = StringTable.GetString2(609849);
            ProductRefreshButton.Size = new Size(22, 22);
            ProductRefreshButton.TabIndex = 2;
            ProductRefreshButton.Click += new EventHandler(InitializeForm);
            // 
            // ProductLookup
            // 
            ProductLookup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ProductLookup.Location = new Point(146, 35);
            ProductLookup.Name = StringTable.GetString2(610291);
            ProductLookup.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ProductLookup.Properties.DisplayMember = StringTable.GetString2(603815);
            ProductLookup.Properties.PopupView = ProductLookupView;
            ProductLookup.Size = new Size(181, 20);
            ProductLookup.TabIndex = 1;
            ProductLookup.EditValueChanged += new EventHandler(AssignOrganization);
            // 
            // ProductLookupView
            // 
            ProductLookupView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            ProductLookupView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            ProductLookupView.FocusedColumn = ProductNameColumn;
            ProductLookupView.Columns.AddRange(new GridColumn[] { ProductNameColumn, ProductVersionColumn, ProductOrganizationColumn, ProductIdColumn });
            ProductLookupView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            ProductLookupView.GroupSummary.AddRange(new GridSummaryItem[] { new GridGroupSummaryItem(SummaryItemType.Count, StringTable.GetString2(532799), ProductNameColumn, "") });
            ProductLookupView.Name = StringTable.GetString2(609421);
            ProductLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
            ProductLookupView.OptionsView.ShowAutoFilterRow = true;
            ProductLookupView.OptionsView.ShowGroupPanel = false;
            // 
            // ProductNameColumn
            // 
            ProductNameColumn.Caption = StringTable.GetString2(532799);
            ProductNameColumn.FieldName = StringTable.GetString2(532799);
            ProductNameColumn.Name = StringTable.GetString2(532754);
            ProductNameColumn.Visible = true;
            ProductNameColumn.VisibleIndex = 0;
            // 
            // ProductVersionColumn
            // 
            ProductVersionColumn.Caption = StringTable.GetString2(538713);
            ProductVersionColumn.FieldName = StringTable.GetString2(538713);
            ProductVersionColumn.Name = StringTable.GetString2(539084);
            ProductVersionColumn.Visible = true;
            ProductVersionColumn.VisibleIndex = 1;
            // 
            // ProductOrganizationColumn
            // 
            ProductOrganizationColumn.Caption = StringTable.GetString2(539015);
            ProductOrganizationColumn.FieldName = StringTable.GetString2(538440);
            ProductOrganizationColumn.Name = StringTable.GetString2(538425);
            ProductOrganizationColumn.Visible = true;
            ProductOrganizationColumn.VisibleIndex = 3;
            // 
            // ProductIdColumn
            // 
            ProductIdColumn.Caption = StringTable.GetString2(537847);
            ProductIdColumn.FieldName = StringTable.GetString2(537847);
            ProductIdColumn.Name = StringTable.GetString2(537839);
            ProductIdColumn.Visible = true;
            ProductIdColumn.VisibleIndex = 2;
            // 
            // SummaryTextPicture
            // 
            SummaryTextPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SummaryTextPicture.EditValue = WebResources.Help;
            SummaryTextPicture.Location = new Point(390, 140);
            SummaryTextPicture.Name = StringTable.GetString2(537803);
            SummaryTextPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            SummaryTextPicture.Properties.Appearance.Options.UseBackColor = true;
            SummaryTextPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            SummaryTextPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            SummaryTextPicture.Properties.ShowMenu = false;
            SummaryTextPicture.Size = new Size(20, 20);
            tip5.AllowHtmlText = DefaultBoolean.True;
            tip5Title.Appearance.Image = WebResources.Info;
            tip5Title.Appearance.Options.UseImage = true;
            tip5Title.ImageOptions.Image = WebResources.Info;
            tip5Title.Text = StringTable.GetString2(541895);
            tip5Item.LeftIndent = 6;
            tip5Item.Text = StringTable.GetString2(541872);
            tip5Footer.LeftIndent = 6;
            tip5Footer.Text = StringTable.GetString2(541861);
            tip5.Items.Add(tip5Title);
            tip5.Items.Add(tip5Item);
            tip5.Items.Add(tip5Separator);
            tip5.Items.Add(tip5Footer);
            SummaryTextPicture.SuperTip = tip5;
            SummaryTextPicture.TabIndex = 12;
            SummaryTextPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // SummaryTextBox
            // 
            SummaryTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SummaryTextBox.Location = new Point(146, 140);
            SummaryTextBox.Name = StringTable.GetString2(541808);
            SummaryTextBox.Size = new Size(238, 20);
            SummaryTextBox.TabIndex = 11;
            // 
            // SummaryTextLabel
            // 
            SummaryTextLabel.AutoSize = true;
            SummaryTextLabel.Location = new Point(8, 140);
            SummaryTextLabel.Name = StringTable.GetString2(548725);
            SummaryTextLabel.Size = new Size(53, 13);
            SummaryTextLabel.TabIndex = 10;
            SummaryTextLabel.Text = StringTable.GetString2(548688);
            // 
            // KeyPicture3
            // 
            KeyPicture3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture3.EditValue = WebResources.Help;
            KeyPicture3.Location = new Point(390, 105);
            KeyPicture3.Name = StringTable.GetString2(548617);
            KeyPicture3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture3.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture3.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture3.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture3.Properties.ShowMenu = false;
            KeyPicture3.Size = new Size(20, 20);
            tip6.AllowHtmlText = DefaultBoolean.True;
            tip6Title.ImageOptions.Image = WebResources.Info;
            tip6Title.Text = StringTable.GetString2(545722);
            tip6Item.LeftIndent = 6;
            tip6Footer.LeftIndent = 6;
            tip6Footer.Text = StringTable.GetString2(545699);
            tip6.Items.Add(tip6Title);
            tip6.Items.Add(tip6Item);
            tip6.Items.Add(tip6Separator);
            tip6.Items.Add(tip6Footer);
            KeyPicture3.SuperTip = tip6;
            KeyPicture3.TabIndex = 9;
            KeyPicture3.ToolTipController = ToolTips;
            KeyPicture3.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture4
            // 
            KeyPicture4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture4.EditValue = WebResources.Help;
            KeyPicture4.Location = new Point(390, 35);
            KeyPicture4.Name = StringTable.GetString2(607697);
            KeyPicture4.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture4.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture4.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture4.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture4.Properties.ShowMenu = false;
            KeyPicture4.Size = new Size(20, 20);
            tip7.AllowHtmlText = DefaultBoolean.True;
            tip7Title.Appearance.Image = WebResources.Info;
            tip7Title.Appearance.Options.UseImage = true;
            tip7Title.ImageOptions.Image = WebResources.Info;
            tip7Title.Text = StringTable.GetString2(532799);
            tip7Item.LeftIndent = 6;
            tip7Item.Text = StringTable.GetString2(607621);
            tip7Footer.LeftIndent = 6;
            tip7Footer.Text = StringTable.GetString2(545699);
            tip7.Items.Add(tip7Title);
            tip7.Items.Add(tip7Item);
            tip7.Items.Add(tip7Separator);
            tip7.Items.Add(tip7Footer);
            KeyPicture4.SuperTip = tip7;
            KeyPicture4.TabIndex = 3;
            KeyPicture4.ToolTipController = ToolTips;
            KeyPicture4.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // SummaryOptionBox
            // 
            SummaryOptionBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SummaryOptionBox.Location = new Point(146, 105);
            SummaryOptionBox.Name = StringTable.GetString2(606863);
            SummaryOptionBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            SummaryOptionBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            SummaryOptionBox.Size = new Size(238, 20);
            SummaryOptionBox.TabIndex = 8;
            // 
            // IncludeExpiredCheck
            // 
            IncludeExpiredCheck.Location = new Point(5, 35);
            IncludeExpiredCheck.Name = StringTable.GetString2(606588);
            IncludeExpiredCheck.Properties.Caption = StringTable.GetString2(606465);
            IncludeExpiredCheck.Size = new Size(130, 20);
            IncludeExpiredCheck.TabIndex = 0;
            IncludeExpiredCheck.CheckedChanged += new EventHandler(OnIncludeExpiredChanged);
            // 
            // PickAffiliateButton
            // 
            PickAffiliateButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PickAffiliateButton.AutoSize = true;
            PickAffiliateButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PickAffiliateButton.ImageOptions.Image");
            PickAffiliateButton.Location = new Point(362, 35);
            PickAffiliateButton.Name = StringTable.GetString2(612449);
            PickAffiliateButton.Size = new Size(22, 22);
            PickAffiliateButton.TabIndex = 66;
            PickAffiliateButton.Click += new EventHandler(OnPickAffiliate);
            // 
            // KeysGroup
            // 
            KeysGroup.Controls.Add(KeyTypePicture);
            KeysGroup.Controls.Add(KeyPicture5);
            KeysGroup.Controls.Add(KeyTypeLabel);
            KeysGroup.Controls.Add(KeyTypeBox);
            KeysGroup.Controls.Add(KeyPicture6);
            KeysGroup.Controls.Add(KeyPicture7);
            KeysGroup.Controls.Add(NumKeysLabel);
            KeysGroup.Controls.Add(UserCountLabel);
            KeysGroup.Controls.Add(ActivationCountLabel);
            KeysGroup.Controls.Add(NumKeysSpin);
            KeysGroup.Controls.Add(ActivationCountSpin);
            KeysGroup.Controls.Add(UserCountSpin);
            KeysGroup.Location = new Point(7, 37);
            KeysGroup.MinimumSize = new Size(0, 149);
            KeysGroup.Name = StringTable.GetString2(611881);
            KeysGroup.Size = new Size(339, 201);
            KeysGroup.TabIndex = 6;
            KeysGroup.Text = StringTable.GetString2(610726);
            // 
            // KeyTypePicture
            // 
            KeyTypePicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyTypePicture.EditValue = WebResources.Help;
            KeyTypePicture.Location = new Point(315, 140);
            KeyTypePicture.Name = StringTable.GetString2(610675);
            KeyTypePicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyTypePicture.Properties.Appearance.Options.UseBackColor = true;
            KeyTypePicture.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyTypePicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyTypePicture.Properties.ShowMenu = false;
            KeyTypePicture.Size = new Size(20, 20);
            tip8.AllowHtmlText = DefaultBoolean.True;
            tip8Title.ImageOptions.Image = WebResources.Info;
            tip8Title.Text = StringTable.GetString2(545663);
            tip8Item.LeftIndent = 6;
            tip8Item.Text = resources.GetString(StringTable.GetString2(545596));
            tip8Footer.LeftIndent = 6;
            tip8Footer.Text = StringTable.GetString2(545699);
            tip8.Items.Add(tip8Title);
            tip8.Items.Add(tip8Item);
            tip8.Items.Add(tip8Separator);
            tip8.Items.Add(tip8Footer);
            KeyTypePicture.SuperTip = tip8;
            KeyTypePicture.TabIndex = 11;
            KeyTypePicture.ToolTipController = ToolTips;
            KeyTypePicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture5
            // 
            KeyPicture5.EditValue = WebResources.Help;
            KeyPicture5.Location = new Point(226, 104);
            KeyPicture5.Name = StringTable.GetString2(544931);
            KeyPicture5.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture5.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture5.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture5.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture5.Properties.ShowMenu = false;
            KeyPicture5.Size = new Size(20, 20);
            tip9.AllowHtmlText = DefaultBoolean.True;
            tip9Title.ImageOptions.Image = WebResources.Info;
            tip9Title.Text = StringTable.GetString2(551427);
            tip9Item.LeftIndent = 6;
            tip9Item.Text = resources.GetString(StringTable.GetString2(550061));
            tip9Footer.LeftIndent = 6;
            tip9Footer.Text = StringTable.GetString2(545699);
            tip9.Items.Add(tip9Title);
            tip9.Items.Add(tip9Item);
            tip9.Items.Add(tip9Separator);
            tip9.Items.Add(tip9Footer);
            KeyPicture5.SuperTip = tip9;
            KeyPicture5.TabIndex = 8;
            KeyPicture5.ToolTipController = ToolTips;
            KeyPicture5.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyTypeLabel
            // 
            KeyTypeLabel.Location = new Point(11, 143);
            KeyTypeLabel.Name = StringTable.GetString2(549985);
            KeyTypeLabel.Size = new Size(70, 13);
            KeyTypeLabel.TabIndex = 9;
            KeyTypeLabel.Text = StringTable.GetString2(549968);
            // 
            // KeyTypeBox
            // 
            KeyTypeBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            KeyTypeBox.Location = new Point(139, 140);
            KeyTypeBox.Name = StringTable.GetString2(549957);
            KeyTypeBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            KeyTypeBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            KeyTypeBox.Size = new Size(171, 20);
            KeyTypeBox.TabIndex = 10;
            KeyTypeBox.SelectedIndexChanged += new EventHandler(OnKeyTypeChanged);
            // 
            // KeyPicture6
            // 
            KeyPicture6.EditValue = WebResources.Help;
            KeyPicture6.Location = new Point(226, 70);
            KeyPicture6.Name = StringTable.GetString2(555596);
            KeyPicture6.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture6.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture6.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture6.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture6.Properties.ShowMenu = false;
            KeyPicture6.Size = new Size(20, 20);
            tip10.AllowHtmlText = DefaultBoolean.True;
            tip10Title.ImageOptions.Image = WebResources.Info;
            tip10Title.Text = StringTable.GetString2(555559);
            tip10Item.LeftIndent = 6;
            tip10Item.Text = resources.GetString(StringTable.GetString2(556023));
            tip10Footer.LeftIndent = 6;
            tip10Footer.Text = StringTable.GetString2(545699);
            tip10.Items.Add(tip10Title);
            tip10.Items.Add(tip10Item);
            tip10.Items.Add(tip10Separator);
            tip10.Items.Add(tip10Footer);
            KeyPicture6.SuperTip = tip10;
            KeyPicture6.TabIndex = 5;
            KeyPicture6.ToolTipController = ToolTips;
            KeyPicture6.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture7
            // 
            KeyPicture7.EditValue = WebResources.Help;
            KeyPicture7.Location = new Point(226, 35);
            KeyPicture7.Name = StringTable.GetString2(614478);
            KeyPicture7.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture7.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture7.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture7.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture7.Properties.ShowMenu = false;
            KeyPicture7.Size = new Size(20, 20);
            tip11.AllowHtmlText = DefaultBoolean.True;
            tip11Title.ImageOptions.Image = WebResources.Info;
            tip11Title.Text = StringTable.GetString2(610726);
            tip11Item.LeftIndent = 6;
            tip11Footer.LeftIndent = 6;
            tip11Footer.Text = StringTable.GetString2(541861);
            tip11.Items.Add(tip11Title);
            tip11.Items.Add(tip11Item);
            tip11.Items.Add(tip11Separator);
            tip11.Items.Add(tip11Footer);
            KeyPicture7.SuperTip = tip11;
            KeyPicture7.TabIndex = 2;
            KeyPicture7.ToolTipController = ToolTips;
            KeyPicture7.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // NumKeysSpin
            // 
            NumKeysSpin.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            NumKeysSpin.Location = new Point(139, 35);
            NumKeysSpin.Name = StringTable.GetString2(615493);
            NumKeysSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            NumKeysSpin.Properties.IsFloatValue = false;
            NumKeysSpin.Properties.MaskSettings.Set(StringTable.GetString2(615915), StringTable.GetString2(638940));
            NumKeysSpin.Size = new Size(80, 20);
            NumKeysSpin.TabIndex = 1;
            // 
            // ActivationCountSpin
            // 
            ActivationCountSpin.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            ActivationCountSpin.Location = new Point(139, 70);
            ActivationCountSpin.Name = StringTable.GetString2(614653);
            ActivationCountSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ActivationCountSpin.Properties.IsFloatValue = false;
            ActivationCountSpin.Properties.MaskSettings.Set(StringTable.GetString2(615915), StringTable.GetString2(638940));
            ActivationCountSpin.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            ActivationCountSpin.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            ActivationCountSpin.Size = new Size(80, 20);
            ActivationCountSpin.TabIndex = 4;
            // 
            // UserCountSpin
            // 
            UserCountSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            UserCountSpin.Location = new Point(139, 105);
            UserCountSpin.Name = StringTable.GetString2(618249);
            UserCountSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            UserCountSpin.Properties.IsFloatValue = false;
            UserCountSpin.Properties.Mask.EditMask = StringTable.GetString2(638940);
            UserCountSpin.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            UserCountSpin.Size = new Size(80, 20);
            UserCountSpin.TabIndex = 7;
            // 
            // ExpiryGroup
            // 
            ExpiryGroup.Controls.Add(KeyPicture8);
            ExpiryGroup.Controls.Add(KeyPicture9);
            ExpiryGroup.Controls.Add(ExpiryCheck);
            ExpiryGroup.Controls.Add(DurationCheck);
            ExpiryGroup.Controls.Add(ExpiryDateEdit);
            ExpiryGroup.Controls.Add(DurationSpin);
            ExpiryGroup.Controls.Add(DurationLabel);
            ExpiryGroup.Location = new Point(7, 252);
            ExpiryGroup.MinimumSize = new Size(0, 89);
            ExpiryGroup.Name = StringTable.GetString2(618318);
            ExpiryGroup.Size = new Size(339, 173);
            ExpiryGroup.TabIndex = 8;
            ExpiryGroup.Text = StringTable.GetString2(615267);
            // 
            // KeyPicture8
            // 
            KeyPicture8.EditValue = WebResources.Help;
            KeyPicture8.Location = new Point(310, 70);
            KeyPicture8.Name = StringTable.GetString2(615232);
            KeyPicture8.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture8.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture8.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture8.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture8.Properties.ShowMenu = false;
            KeyPicture8.Size = new Size(20, 20);
            tip12.AllowHtmlText = DefaultBoolean.True;
            tip12Title.Appearance.Image = WebResources.Info;
            tip12Title.Appearance.Options.UseImage = true;
            tip12Title.ImageOptions.Image = WebResources.Info;
            tip12Title.Text = StringTable.GetString2(630591);
            tip12Item.LeftIndent = 6;
            tip12Item.Text = StringTable.GetString2(630571);
            tip12Footer.LeftIndent = 6;
            tip12Footer.Text = StringTable.GetString2(545699);
            tip12.Items.Add(tip12Title);
            tip12.Items.Add(tip12Item);
            tip12.Items.Add(tip12Separator);
            tip12.Items.Add(tip12Footer);
            KeyPicture8.SuperTip = tip12;
            KeyPicture8.TabIndex = 6;
            KeyPicture8.ToolTipController = ToolTips;
            KeyPicture8.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture9
            // 
            KeyPicture9.EditValue = WebResources.Help;
            KeyPicture9.Location = new Point(310, 36);
            KeyPicture9.Name = StringTable.GetString2(629009);
            KeyPicture9.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture9.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture9.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture9.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture9.Properties.ShowMenu = false;
            KeyPicture9.Size = new Size(20, 20);
            tip13.AllowHtmlText = DefaultBoolean.True;
            tip13Title.ImageOptions.Image = WebResources.Info;
            tip13Title.Text = StringTable.GetString2(633594);
            tip13Item.LeftIndent = 6;
            tip13Item.Text = StringTable.GetString2(630823);
            tip13Footer.LeftIndent = 6;
            tip13Footer.Text = StringTable.GetString2(545699);
            tip13.Items.Add(tip13Title);
            tip13.Items.Add(tip13Item);
            tip13.Items.Add(tip13Separator);
            tip13.Items.Add(tip13Footer);
            KeyPicture9.SuperTip = tip13;
            KeyPicture9.TabIndex = 3;
            KeyPicture9.ToolTipController = ToolTips;
            KeyPicture9.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // ExpiryCheck
            // 
            ExpiryCheck.Location = new Point(11, 70);
            ExpiryCheck.Name = StringTable.GetString2(638600);
            ExpiryCheck.Properties.Caption = StringTable.GetString2(638598);
            ExpiryCheck.Size = new Size(112, 20);
            ExpiryCheck.TabIndex = 4;
            ExpiryCheck.CheckedChanged += new EventHandler(OnExpiryCheckChanged);
            // 
            // DurationCheck
            // 
            DurationCheck.Location = new Point(11, 35);
            DurationCheck.Name = StringTable.GetString2(638564);
            DurationCheck.Properties.Caption = StringTable.GetString2(638522);
            DurationCheck.Size = new Size(118, 20);
            DurationCheck.TabIndex = 0;
            DurationCheck.CheckedChanged += new EventHandler(OnQuantityCheckChanged);
            // 
            // ExpiryDateEdit
            // 
            ExpiryDateEdit.EditValue = null;
            ExpiryDateEdit.Location = new Point(139, 70);
            ExpiryDateEdit.Name = StringTable.GetString2(638514);
            ExpiryDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryDateEdit.Size = new Size(118, 20);
            ExpiryDateEdit.TabIndex = 5;
            // 
            // DurationSpin
            // 
            DurationSpin.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
            DurationSpin.Location = new Point(139, 35);
            DurationSpin.Name = StringTable.GetString2(638491);
            DurationSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            DurationSpin.Properties.DisplayFormat.FormatString = StringTable.GetString2(638955);
            DurationSpin.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            DurationSpin.Properties.EditFormat.FormatString = StringTable.GetString2(638955);
            DurationSpin.Properties.EditFormat.FormatType = FormatType.Numeric;
            DurationSpin.Properties.IsFloatValue = false;
            DurationSpin.Properties.Mask.EditMask = StringTable.GetString2(638940);
            DurationSpin.Size = new Size(58, 20);
            DurationSpin.TabIndex = 1;
            // 
            // DurationLabel
            // 
            DurationLabel.AutoSizeMode = LabelAutoSizeMode.None;
            DurationLabel.Location = new Point(203, 35);
            DurationLabel.Name = StringTable.GetString2(638789);
            DurationLabel.Size = new Size(104, 23);
            DurationLabel.TabIndex = 2;
            DurationLabel.Text = StringTable.GetString2(605956);
            // 
            // KeysLayoutGroup
            // 
            KeysLayoutGroup.CustomizationFormText = StringTable.GetString2(605371);
            KeysLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            KeysLayoutGroup.GroupBordersVisible = false;
            KeysLayoutGroup.Items.AddRange(new BaseLayoutItem[] { KeysItem, SummaryItem, ExpiryItem, IssueItem, FeatureSetItem, ProductItem, LowerSplitter, UpperSplitter });
            KeysLayoutGroup.Name = StringTable.GetString2(601589);
            KeysLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            KeysLayoutGroup.Size = new Size(772, 618);
            KeysLayoutGroup.TextVisible = false;
            // 
            // KeysItem
            // 
            KeysItem.Control = KeysGroup;
            KeysItem.CustomizationFormText = StringTable.GetString2(605190);
            KeysItem.Location = new Point(0, 30);
            KeysItem.Name = StringTable.GetString2(605190);
            KeysItem.Size = new Size(343, 205);
            KeysItem.TextSize = new Size(0, 0);
            KeysItem.TextVisible = false;
            // 
            // SummaryItem
            // 
            SummaryItem.Control = SummaryGroup;
            SummaryItem.CustomizationFormText = StringTable.GetString2(605579);
            SummaryItem.Location = new Point(343, 30);
            SummaryItem.Name = StringTable.GetString2(605549);
            SummaryItem.Size = new Size(419, 205);
            SummaryItem.Text = StringTable.GetString2(605579);
            SummaryItem.TextSize = new Size(0, 0);
            SummaryItem.TextVisible = false;
            // 
            // ExpiryItem
            // 
            ExpiryItem.Control = ExpiryGroup;
            ExpiryItem.CustomizationFormText = StringTable.GetString2(604873);
            ExpiryItem.Location = new Point(0, 245);
            ExpiryItem.Name = StringTable.GetString2(604873);
            ExpiryItem.Size = new Size(343, 177);
            ExpiryItem.TextSize = new Size(0, 0);
            ExpiryItem.TextVisible = false;
            // 
            // IssueItem
            // 
            IssueItem.Control = IssueGroup;
            IssueItem.CustomizationFormText = StringTable.GetString2(604744);
            IssueItem.Location = new Point(343, 245);
            IssueItem.Name = StringTable.GetString2(604744);
            IssueItem.Size = new Size(419, 177);
            IssueItem.TextSize = new Size(0, 0);
            IssueItem.TextVisible = false;
            // 
            // FeatureSetItem
            // 
            FeatureSetItem.Control = FeatureSetGroup;
            FeatureSetItem.CustomizationFormText = StringTable.GetString2(605148);
            FeatureSetItem.Location = new Point(0, 432);
            FeatureSetItem.Name = StringTable.GetString2(605148);
            FeatureSetItem.Size = new Size(762, 176);
            FeatureSetItem.TextSize = new Size(0, 0);
            FeatureSetItem.TextVisible = false;
            // 
            // ProductItem
            // 
            ProductItem.Control = ProductBox;
            ProductItem.CustomizationFormText = StringTable.GetString2(604310);
            ProductItem.Location = new Point(0, 0);
            ProductItem.Name = StringTable.GetString2(604310);
            ProductItem.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            ProductItem.Size = new Size(762, 30);
            ProductItem.Text = StringTable.GetString2(604632);
            ProductItem.TextSize = new Size(37, 13);
            // 
            // LowerSplitter
            // 
            LowerSplitter.AllowHotTrack = true;
            LowerSplitter.Location = new Point(0, 422);
            LowerSplitter.Name = StringTable.GetString2(604613);
            LowerSplitter.Size = new Size(762, 10);
            // 
            // UpperSplitter
            // 
            UpperSplitter.AllowHotTrack = true;
            UpperSplitter.Location = new Point(0, 235);
            UpperSplitter.Name = StringTable.GetString2(604543);
            UpperSplitter.Size = new Size(762, 10);
            // 
            // UserData1Tab
            // 
            UserData1Tab.Controls.Add(NotesPicture);
            UserData1Tab.Controls.Add(UserData1Memo);
            UserData1Tab.Name = StringTable.GetString2(604418);
            UserData1Tab.Size = new Size(772, 618);
            UserData1Tab.Text = StringTable.GetString2(647161);
            // 
            // NotesPicture
            // 
            NotesPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            NotesPicture.EditValue = WebResources.Help;
            NotesPicture.Location = new Point(745, 6);
            NotesPicture.Name = StringTable.GetString2(603843);
            NotesPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            NotesPicture.Properties.Appearance.Options.UseBackColor = true;
            NotesPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            NotesPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            NotesPicture.Properties.ShowMenu = false;
            NotesPicture.Size = new Size(24, 24);
            tip14.AllowHtmlText = DefaultBoolean.True;
            tip14Title.ImageOptions.Image = WebResources.Info;
            tip14Title.Text = StringTable.GetString2(647161);
            tip14Item.LeftIndent = 6;
            tip14Footer.LeftIndent = 6;
            tip14Footer.Text = StringTable.GetString2(545699);
            tip14.Items.Add(tip14Title);
            tip14.Items.Add(tip14Item);
            tip14.Items.Add(tip14Separator);
            tip14.Items.Add(tip14Footer);
            NotesPicture.SuperTip = tip14;
            NotesPicture.TabIndex = 75;
            NotesPicture.ToolTipController = ToolTips;
            NotesPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // UserData1Memo
            // 
            UserData1Memo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            UserData1Memo.Location = new Point(8, 8);
            UserData1Memo.Name = StringTable.GetString2(646989);
            UserData1Memo.Size = new Size(733, 596);
            UserData1Memo.TabIndex = 74;
            // 
            // UserData2Tab
            // 
            UserData2Tab.Controls.Add(KeyPicture10);
            UserData2Tab.Controls.Add(UserData2Memo);
            UserData2Tab.Name = StringTable.GetString2(646933);
            UserData2Tab.Size = new Size(772, 618);
            UserData2Tab.Text = StringTable.GetString2(646328);
            // 
            // KeyPicture10
            // 
            KeyPicture10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture10.EditValue = WebResources.Help;
            KeyPicture10.Location = new Point(745, 6);
            KeyPicture10.Name = StringTable.GetString2(646298);
            KeyPicture10.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            KeyPicture10.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture10.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture10.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture10.Properties.ShowMenu = false;
            KeyPicture10.Size = new Size(24, 24);
            tip15.AllowHtmlText = DefaultBoolean.True;
            tip15Title.Appearance.Image = WebResources.Info;
            tip15Title.Appearance.Options.UseImage = true;
            tip15Title.ImageOptions.Image = WebResources.Info;
            tip15Title.Text = StringTable.GetString2(646328);
            tip15Item.LeftIndent = 6;
            tip15Item.Text = StringTable.GetString2(646234);
            tip15Footer.LeftIndent = 6;
            tip15Footer.Text = StringTable.GetString2(545699);
            tip15.Items.Add(tip15Title);
            tip15.Items.Add(tip15Item);
            tip15.Items.Add(tip15Separator);
            tip15.Items.Add(tip15Footer);
            KeyPicture10.SuperTip = tip15;
            KeyPicture10.TabIndex = 71;
            KeyPicture10.ToolTipController = ToolTips;
            KeyPicture10.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // UserData2Memo
            // 
            UserData2Memo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            UserData2Memo.Location = new Point(8, 8);
            UserData2Memo.Name = StringTable.GetString2(646583);
            UserData2Memo.Properties.MaxLength = 255;
            UserData2Memo.Size = new Size(733, 596);
            UserData2Memo.TabIndex = 60;
            // 
            // LicenseTab
            // 
            LicenseTab.Controls.Add(LicenseGroup);
            LicenseTab.Name = StringTable.GetString2(646520);
            LicenseTab.Size = new Size(772, 618);
            LicenseTab.Text = StringTable.GetString2(644674);
            // 
            // LicenseGroup
            // 
            LicenseGroup.Controls.Add(OrderStatusPicture);
            LicenseGroup.Controls.Add(OrderStatusLabel);
            LicenseGroup.Controls.Add(OrderStatusBox);
            LicenseGroup.Controls.Add(ModelPicture);
            LicenseGroup.Controls.Add(ModelLabel);
            LicenseGroup.Controls.Add(VersionBox);
            LicenseGroup.Controls.Add(FeatureLabel);
            LicenseGroup.Controls.Add(FeaturePicture);
            LicenseGroup.Controls.Add(FeatureCheck);
            LicenseGroup.Location = new Point(11, 15);
            LicenseGroup.Name = StringTable.GetString2(644667);
            LicenseGroup.Size = new Size(743, 167);
            LicenseGroup.TabIndex = 0;
            LicenseGroup.Text = StringTable.GetString2(644613);
            // 
            // OrderStatusPicture
            // 
            OrderStatusPicture.EditValue = WebResources.Help;
            OrderStatusPicture.Location = new Point(344, 105);
            OrderStatusPicture.Name = StringTable.GetString2(637097);
            OrderStatusPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            OrderStatusPicture.Properties.Appearance.Options.UseBackColor = true;
            OrderStatusPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            OrderStatusPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            OrderStatusPicture.Properties.ShowMenu = false;
            OrderStatusPicture.Size = new Size(20, 20);
            tip16.AllowHtmlText = DefaultBoolean.True;
            tip16Title.ImageOptions.Image = WebResources.Info;
            tip16Title.Text = StringTable.GetString2(636205);
            tip16Item.LeftIndent = 6;
            tip16Item.Text = StringTable.GetString2(636182);
            tip16Footer.LeftIndent = 6;
            tip16Footer.Text = StringTable.GetString2(545699);
            tip16.Items.Add(tip16Title);
            tip16.Items.Add(tip16Item);
            tip16.Items.Add(tip16Separator);
            tip16.Items.Add(tip16Footer);
            OrderStatusPicture.SuperTip = tip16;
            OrderStatusPicture.TabIndex = 8;
            OrderStatusPicture.ToolTipController = ToolTips;
            OrderStatusPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // OrderStatusLabel
            // 
            OrderStatusLabel.Location = new Point(18, 105);
            OrderStatusLabel.Name = StringTable.GetString2(635586);
            OrderStatusLabel.Size = new Size(66, 13);
            OrderStatusLabel.TabIndex = 6;
            OrderStatusLabel.Text = StringTable.GetString2(635559);
            // 
            // OrderStatusBox
            // 
            OrderStatusBox.Location = new Point(200, 105);
            OrderStatusBox.Name = StringTable.GetString2(635511);
            OrderStatusBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            OrderStatusBox.Properties.Sorted = true;
            OrderStatusBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            OrderStatusBox.Size = new Size(134, 20);
            OrderStatusBox.TabIndex = 7;
            // 
            // ModelPicture
            // 
            ModelPicture.EditValue = WebResources.Help;
            ModelPicture.Location = new Point(344, 70);
            ModelPicture.Name = StringTable.GetString2(635457);
            ModelPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            ModelPicture.Properties.Appearance.Options.UseBackColor = true;
            ModelPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            ModelPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            ModelPicture.Properties.ShowMenu = false;
            ModelPicture.Size = new Size(20, 20);
            tip17.AllowHtmlText = DefaultBoolean.True;
            tip17Title.ImageOptions.Image = WebResources.Info;
            tip17Title.Text = StringTable.GetString2(635409);
            tip17Item.LeftIndent = 6;
            tip17Item.Text = resources.GetString(StringTable.GetString2(635396));
            tip17Footer.LeftIndent = 6;
            tip17Footer.Text = StringTable.GetString2(545699);
            tip17.Items.Add(tip17Title);
            tip17.Items.Add(tip17Item);
            tip17.Items.Add(tip17Separator);
            tip17.Items.Add(tip17Footer);
            ModelPicture.SuperTip = tip17;
            ModelPicture.TabIndex = 5;
            ModelPicture.ToolTipController = ToolTips;
            ModelPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // ModelLabel
            // 
            ModelLabel.Location = new Point(18, 70);
            ModelLabel.Name = StringTable.GetString2(635836);
            ModelLabel.Size = new Size(98, 13);
            ModelLabel.TabIndex = 3;
            ModelLabel.Text = StringTable.GetString2(635782);
            // 
            // VersionBox
            // 
            VersionBox.Location = new Point(200, 70);
            VersionBox.Name = StringTable.GetString2(635708);
            VersionBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            VersionBox.Properties.Items.AddRange(new object[] { StringTable.GetString2(635703), StringTable.GetString2(635663) });
            VersionBox.Properties.Sorted = true;
            VersionBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            VersionBox.Size = new Size(134, 20);
            VersionBox.TabIndex = 4;
            VersionBox.SelectedIndexChanged += new EventHandler(OnHelpClick);
            // 
            // FeatureLabel
            // 
            FeatureLabel.Location = new Point(18, 35);
            FeatureLabel.Name = StringTable.GetString2(635085);
            FeatureLabel.Size = new Size(75, 13);
            FeatureLabel.TabIndex = 0;
            FeatureLabel.Text = StringTable.GetString2(642569);
            // 
            // FeaturePicture
            // 
            FeaturePicture.EditValue = WebResources.Help;
            FeaturePicture.Location = new Point(344, 35);
            FeaturePicture.Name = StringTable.GetString2(642601);
            FeaturePicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            FeaturePicture.Properties.Appearance.Options.UseBackColor = true;
            FeaturePicture.Properties.BorderStyle = BorderStyles.NoBorder;
            FeaturePicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            FeaturePicture.Properties.ShowMenu = false;
            FeaturePicture.Size = new Size(20, 20);
            tip18.AllowHtmlText = DefaultBoolean.True;
            tip18Title.ImageOptions.Image = WebResources.Info;
            tip18Title.Text = StringTable.GetString2(646718);
            tip18Item.LeftIndent = 6;
            tip18Footer.LeftIndent = 6;
            tip18Footer.Text = StringTable.GetString2(545699);
            tip18.Items.Add(tip18Title);
            tip18.Items.Add(tip18Item);
            tip18.Items.Add(tip18Separator);
            tip18.Items.Add(tip18Footer);
            FeaturePicture.SuperTip = tip18;
            FeaturePicture.TabIndex = 2;
            FeaturePicture.ToolTipController = ToolTips;
            FeaturePicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // FeatureCheck
            // 
            FeatureCheck.Location = new Point(200, 35);
            FeatureCheck.Margin = new Padding(0);
            FeatureCheck.Name = StringTable.GetString2(640526);
            FeatureCheck.Properties.Caption = "";
            FeatureCheck.Size = new Size(20, 20);
            FeatureCheck.TabIndex = 1;
            FeatureCheck.CheckedChanged += new EventHandler(ShowPreviewTooltip);
            // 
            // FeaturesTab
            // 
            FeaturesTab.Controls.Add(FeaturesLayout);
            FeaturesTab.Name = StringTable.GetString2(642793);
            FeaturesTab.Size = new Size(772, 618);
            FeaturesTab.Text = StringTable.GetString2(642742);
            // 
            // FeaturesLayout
            // 
            FeaturesLayout.Controls.Add(SearchButton);
            FeaturesLayout.Controls.Add(FeatureNotesMemo);
            FeaturesLayout.Controls.Add(FeaturesGrid);
            FeaturesLayout.Dock = DockStyle.Fill;
            FeaturesLayout.HiddenItems.AddRange(new BaseLayoutItem[] { SearchButtonItem });
            FeaturesLayout.Location = new Point(0, 0);
            FeaturesLayout.Name = StringTable.GetString2(635231);
            FeaturesLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1705, 522, 650, 400);
            FeaturesLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            FeaturesLayout.Root = FeaturesLayoutGroup;
            FeaturesLayout.Size = new Size(772, 618);
            FeaturesLayout.TabIndex = 0;
            FeaturesLayout.Text = StringTable.GetString2(635378);
            // 
            // SearchButton
            // 
            SearchButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("SearchButton.ImageOptions.Image");
            SearchButton.Location = new Point(533, 433);
            SearchButton.Name = StringTable.GetString2(635351);
            SearchButton.Size = new Size(159, 22);
            SearchButton.StyleController = FeaturesLayout;
            SearchButton.TabIndex = 43;
            SearchButton.Text = StringTable.GetString2(635299);
            SearchButton.Visible = false;
            // 
            // FeatureNotesMemo
            // 
            FeatureNotesMemo.Location = new Point(12, 535);
            FeatureNotesMemo.Name = StringTable.GetString2(635019);
            FeatureNotesMemo.Size = new Size(748, 71);
            FeatureNotesMemo.StyleController = FeaturesLayout;
            FeatureNotesMemo.TabIndex = 42;
            // 
            // FeaturesGrid
            // 
            FeaturesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FeaturesGrid.Location = new Point(12, 12);
            FeaturesGrid.MainView = FeaturesGridView;
            FeaturesGrid.Name = StringTable.GetString2(634937);
            FeaturesGrid.RepositoryItems.AddRange(new RepositoryItem[] { CheckRepository, SeatsRepository, MaskRepository1, MaskRepository2, MaskRepository3, PasswordRepository, EnabledRepository, ExpiryRepository });
            FeaturesGrid.Size = new Size(748, 493);
            FeaturesGrid.TabIndex = 40;
            FeaturesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { FeaturesGridView });
            // 
            // FeaturesGridView
            // 
            FeaturesGridView.Columns.AddRange(new GridColumn[] { FeatureNameColumn, FeatureCodeColumn, FeatureEnabledColumn, FeatureValueColumn, FeatureInfoColumn, FeatureIdColumn, FeatureTypeColumn, FeatureExpiryColumn });
            FeaturesGridView.DetailTabHeaderLocation = TabHeaderLocation.Top;
            FeaturesGridView.GridControl = FeaturesGrid;
            FeaturesGridView.Name = StringTable.GetString2(642688);
            FeaturesGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            FeaturesGridView.OptionsBehavior.AutoExpandAllGroups = true;
            FeaturesGridView.OptionsCustomization.AllowColumnMoving = false;
            FeaturesGridView.OptionsSelection.MultiSelect = true;
            FeaturesGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            FeaturesGridView.OptionsView.ShowGroupedColumns = true;
            FeaturesGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(FeatureCodeColumn, ColumnSortOrder.Ascending) });
            FeaturesGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(FormatDateCell);
            FeaturesGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(CustomDrawGroupRow);
            FeaturesGridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(AssignCellEditor);
            FeaturesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(OnSelectionChanged);
            FeaturesGridView.ShowingEditor += new CancelEventHandler(ValidateOnClose);
            // 
            // FeatureNameColumn
            // 
            FeatureNameColumn.Caption = StringTable.GetString2(645052);
            FeatureNameColumn.FieldName = StringTable.GetString2(645052);
            FeatureNameColumn.Name = StringTable.GetString2(645014);
            FeatureNameColumn.Visible = true;
            FeatureNameColumn.VisibleIndex = 0;
            FeatureNameColumn.Width = 94;
            // 
            // FeatureCodeColumn
            // 
            FeatureCodeColumn.Caption = StringTable.GetString2(554765);
            FeatureCodeColumn.FieldName = StringTable.GetString2(554765);
            FeatureCodeColumn.Name = StringTable.GetString2(644347);
            FeatureCodeColumn.SortMode = ColumnSortMode.Value;
            FeatureCodeColumn.Visible = true;
            FeatureCodeColumn.VisibleIndex = 1;
            FeatureCodeColumn.Width = 134;
            // 
            // FeatureEnabledColumn
            // 
            FeatureEnabledColumn.Caption = StringTable.GetString2(644300);
            FeatureEnabledColumn.ColumnEdit = EnabledRepository;
            FeatureEnabledColumn.FieldName = StringTable.GetString2(644300);
            FeatureEnabledColumn.Name = StringTable.GetString2(644580);
            FeatureEnabledColumn.Width = 92;
            // 
            // EnabledRepository
            // 
            EnabledRepository.AutoHeight = false;
            EnabledRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            EnabledRepository.Items.AddRange(new object[] { StringTable.GetString2(644535), StringTable.GetString2(650214), StringTable.GetString2(650171) });
            EnabledRepository.Name = StringTable.GetString2(650150);
            EnabledRepository.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // FeatureValueColumn
            // 
            FeatureValueColumn.Caption = StringTable.GetString2(649397);
            FeatureValueColumn.FieldName = StringTable.GetString2(649336);
            FeatureValueColumn.Name = StringTable.GetString2(649277);
            FeatureValueColumn.Width = 234;
            // 
            // FeatureInfoColumn
            // 
            FeatureInfoColumn.Caption = StringTable.GetString2(649216);
            FeatureInfoColumn.FieldName = StringTable.GetString2(649216);
            FeatureInfoColumn.Name = StringTable.GetString2(649637);
            FeatureInfoColumn.Width = 196;
            // 
            // FeatureIdColumn
            // 
            FeatureIdColumn.Caption = StringTable.GetString2(625877);
            FeatureIdColumn.FieldName = StringTable.GetString2(625877);
            FeatureIdColumn.Name = StringTable.GetString2(649549);
            // 
            // FeatureTypeColumn
            // 
            FeatureTypeColumn.Caption = StringTable.GetString2(649519);
            FeatureTypeColumn.FieldName = StringTable.GetString2(649493);
            FeatureTypeColumn.Name = StringTable.GetString2(648881);
            FeatureTypeColumn.Visible = true;
            FeatureTypeColumn.VisibleIndex = 2;
            // 
            // FeatureExpiryColumn
            // 
            FeatureExpiryColumn.Caption = StringTable.GetString2(630591);
            FeatureExpiryColumn.ColumnEdit = ExpiryRepository;
            FeatureExpiryColumn.DisplayFormat.FormatString = StringTable.GetString2(648810);
            FeatureExpiryColumn.DisplayFormat.FormatType = FormatType.DateTime;
            FeatureExpiryColumn.FieldName = StringTable.GetString2(648812);
            FeatureExpiryColumn.Name = StringTable.GetString2(648745);
            FeatureExpiryColumn.Visible = true;
            FeatureExpiryColumn.VisibleIndex = 3;
            // 
            // ExpiryRepository
            // 
            ExpiryRepository.AutoHeight = false;
            ExpiryRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryRepository.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryRepository.Name = StringTable.GetString2(649162);
            // 
            // CheckRepository
            // 
            CheckRepository.Caption = "";
            CheckRepository.GlyphAlignment = HorzAlignment.Near;
            CheckRepository.Name = StringTable.GetString2(649046);
            // 
            // SeatsRepository
            // 
            SeatsRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            SeatsRepository.Mask.EditMask = StringTable.GetString2(638955);
            SeatsRepository.Name = StringTable.GetString2(648997);
            // 
            // MaskRepository1
            // 
            MaskRepository1.Mask.EditMask = StringTable.GetString2(648429);
            MaskRepository1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            MaskRepository1.Name = StringTable.GetString2(648235);
            // 
            // MaskRepository2
            // 
            MaskRepository2.Mask.EditMask = StringTable.GetString2(648682);
            MaskRepository2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            MaskRepository2.Name = StringTable.GetString2(648621);
            // 
            // MaskRepository3
            // 
            MaskRepository3.Mask.EditMask = StringTable.GetString2(648528);
            MaskRepository3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            MaskRepository3.Name = StringTable.GetString2(601761);
            // 
            // PasswordRepository
            // 
            PasswordRepository.AutoHeight = false;
            PasswordRepository.Name = StringTable.GetString2(601713);
            PasswordRepository.PasswordChar = '*';
            // 
            // SearchButtonItem
            // 
            SearchButtonItem.Control = SearchButton;
            SearchButtonItem.CustomizationFormText = StringTable.GetString2(601237);
            SearchButtonItem.Location = new Point(521, 405);
            SearchButtonItem.Name = StringTable.GetString2(601206);
            SearchButtonItem.Size = new Size(163, 42);
            SearchButtonItem.Text = StringTable.GetString2(554576);
            SearchButtonItem.TextLocation = Locations.Top;
            SearchButtonItem.TextSize = new Size(53, 13);
            // 
            // FeaturesLayoutGroup
            // 
            FeaturesLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            FeaturesLayoutGroup.GroupBordersVisible = false;
            FeaturesLayoutGroup.Items.AddRange(new BaseLayoutItem[] { FeaturesGridItem, FeatureNotesItem, FeaturesSplitter });
            FeaturesLayoutGroup.Name = StringTable.GetString2(601589);
            FeaturesLayoutGroup.Size = new Size(772, 618);
            FeaturesLayoutGroup.TextVisible = false;
            // 
            // FeaturesGridItem
            // 
            FeaturesGridItem.Control = FeaturesGrid;
            FeaturesGridItem.Location = new Point(0, 0);
            FeaturesGridItem.Name = StringTable.GetString2(601541);
            FeaturesGridItem.Size = new Size(752, 497);
            FeaturesGridItem.TextSize = new Size(0, 0);
            FeaturesGridItem.TextVisible = false;
            // 
            // FeatureNotesItem
            // 
            FeatureNotesItem.Control = FeatureNotesMemo;
            FeatureNotesItem.Location = new Point(0, 507);
            FeatureNotesItem.Name = StringTable.GetString2(599580);
            FeatureNotesItem.Size = new Size(752, 91);
            FeatureNotesItem.Text = StringTable.GetString2(599225);
            FeatureNotesItem.TextLocation = Locations.Top;
            FeatureNotesItem.TextSize = new Size(53, 13);
            // 
            // FeaturesSplitter
            // 
            FeaturesSplitter.AllowHotTrack = true;
            FeaturesSplitter.Location = new Point(0, 497);
            FeaturesSplitter.Name = StringTable.GetString2(599207);
            FeaturesSplitter.Size = new Size(752, 10);
            // 
            // StatusPicture
            // 
            StatusPicture.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            StatusPicture.EditValue = WebResources.Help;
            StatusPicture.Location = new Point(343, 9);
            StatusPicture.Name = StringTable.GetString2(599189);
            StatusPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            StatusPicture.Properties.Appearance.Options.UseBackColor = true;
            StatusPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            StatusPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            StatusPicture.Properties.ShowMenu = false;
            StatusPicture.Size = new Size(24, 24);
            tip19.AllowHtmlText = DefaultBoolean.True;
            tip19Title.ImageOptions.Image = WebResources.Info;
            tip19Title.Text = StringTable.GetString2(599427);
            tip19Item.LeftIndent = 6;
            tip19Item.Text = resources.GetString(StringTable.GetString2(599393));
            tip19Footer.LeftIndent = 6;
            tip19Footer.Text = StringTable.GetString2(541861);
            tip19.Items.Add(tip19Title);
            tip19.Items.Add(tip19Item);
            tip19.Items.Add(tip19Separator);
            tip19.Items.Add(tip19Footer);
            StatusPicture.SuperTip = tip19;
            StatusPicture.TabIndex = 12;
            StatusPicture.ToolTipController = ToolTips;
            StatusPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // RefreshButton
            // 
            RefreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            RefreshButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("RefreshButton.ImageOptions.Image");
            RefreshButton.Location = new Point(313, 9);
            RefreshButton.Name = StringTable.GetString2(599340);
            RefreshButton.Size = new Size(24, 24);
            RefreshButton.TabIndex = 4;
            RefreshButton.ToolTip = StringTable.GetString2(598771);
            RefreshButton.Click += new EventHandler(DeleteSettingsTemplate);
            // 
            // ActionsDropDown
            // 
            ActionsDropDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ActionsDropDown.Appearance.Font = new Font(StringTable.GetString2(598588), 11f);
            ActionsDropDown.Appearance.Options.UseFont = true;
            ActionsDropDown.DropDownArrowStyle = DropDownArrowStyle.Show;
            ActionsDropDown.DropDownControl = ActionsPopupMenu;
            ActionsDropDown.ImageOptions.Image = (Image)resources.GetObject(StringTable.GetString2(599007));
            ActionsDropDown.Location = new Point(283, 9);
            ActionsDropDown.Name = StringTable.GetString2(606044);
            ActionsDropDown.Size = new Size(24, 24);
            ActionsDropDown.TabIndex = 3;
            ActionsDropDown.ToolTip = StringTable.GetString2(590943);
            // 
            // ActionsPopupMenu
            // 
            ActionsPopupMenu.Manager = ActionsBarManager;
            ActionsPopupMenu.Name = StringTable.GetString2(590862);
            ActionsPopupMenu.BeforePopup += new CancelEventHandler(OnPopupMenuOpening);
            // 
            // ActionsBarManager
            // 
            ActionsBarManager.DockControls.Add(TopDock);
            ActionsBarManager.DockControls.Add(BottomDock);
            ActionsBarManager.DockControls.Add(LeftDock);
            ActionsBarManager.DockControls.Add(RightDock);
            ActionsBarManager.Form = this;
            ActionsBarManager.Items.AddRange(new BarItem[] { NewItem, EditItem, DeleteItem, ActiveItem });
            ActionsBarManager.MaxItemId = 4;
            // 
            // TopDock
            // 
            TopDock.CausesValidation = false;
            TopDock.Dock = DockStyle.Top;
            TopDock.Location = new Point(0, 0);
            TopDock.Manager = ActionsBarManager;
            TopDock.Size = new Size(798, 0);
            // 
            // BottomDock
            // 
            BottomDock.CausesValidation = false;
            BottomDock.Dock = DockStyle.Bottom;
            BottomDock.Location = new Point(0, 768);
            BottomDock.Manager = ActionsBarManager;
            BottomDock.Size = new Size(798, 0);
            // 
            // LeftDock
            // 
            LeftDock.CausesValidation = false;
            LeftDock.Dock = DockStyle.Left;
            LeftDock.Location = new Point(0, 0);
            LeftDock.Manager = ActionsBarManager;
            LeftDock.Size = new Size(0, 768);
            // 
            // RightDock
            // 
            RightDock.CausesValidation = false;
            RightDock.Dock = DockStyle.Right;
            RightDock.Location = new Point(798, 0);
            RightDock.Manager = ActionsBarManager;
            RightDock.Size = new Size(0, 768);
            // 
            // NewItem
            // 
            NewItem.Caption = StringTable.GetString2(591311);
            NewItem.Id = 0;
            NewItem.ImageOptions.ImageIndex = 25;
            NewItem.Name = StringTable.GetString2(591127);
            // 
            // EditItem
            // 
            EditItem.Caption = StringTable.GetString2(590572);
            EditItem.Id = 1;
            EditItem.ImageOptions.ImageIndex = 26;
            EditItem.Name = StringTable.GetString2(590536);
            // 
            // DeleteItem
            // 
            DeleteItem.Caption = StringTable.GetString2(590497);
            DeleteItem.Id = 2;
            DeleteItem.ImageOptions.ImageIndex = 27;
            DeleteItem.Name = StringTable.GetString2(590454);
            // 
            // ActiveItem
            // 
            ActiveItem.Caption = StringTable.GetString2(591311);
            ActiveItem.Id = 3;
            ActiveItem.ImageOptions.ImageIndex = 25;
            ActiveItem.Name = StringTable.GetString2(597062);
            // 
            // ExpiryTypeBox
            // 
            ExpiryTypeBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ExpiryTypeBox.Location = new Point(133, 7);
            ExpiryTypeBox.MinimumSize = new Size(0, 24);
            ExpiryTypeBox.Name = StringTable.GetString2(597333);
            ExpiryTypeBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryTypeBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            ExpiryTypeBox.Size = new Size(142, 24);
            ExpiryTypeBox.TabIndex = 2;
            ExpiryTypeBox.SelectedIndexChanged += new EventHandler(ExportTemplate);
            // 
            // OkButton
            // 
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.Location = new Point(612, 9);
            OkButton.Name = StringTable.GetString2(596701);
            OkButton.Size = new Size(75, 24);
            OkButton.TabIndex = 4;
            OkButton.Text = StringTable.GetString2(596644);
            OkButton.Click += new EventHandler(OnConfirmClick);
            // 
            // DismissButton
            // 
            DismissButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            DismissButton.DialogResult = DialogResult.Cancel;
            DismissButton.Location = new Point(693, 9);
            DismissButton.Name = StringTable.GetString2(596608);
            DismissButton.Size = new Size(75, 24);
            DismissButton.TabIndex = 5;
            DismissButton.Text = StringTable.GetString2(596545);
            DismissButton.Click += new EventHandler(OnCancelClick);
            // 
            // HelpLinkButton
            // 
            HelpLinkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            HelpLinkButton.AutoSize = true;
            HelpLinkButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("HelpLinkButton.ImageOptions.Image");
            HelpLinkButton.Location = new Point(515, 9);
            HelpLinkButton.MinimumSize = new Size(75, 24);
            HelpLinkButton.Name = StringTable.GetString2(609338);
            HelpLinkButton.Size = new Size(75, 24);
            HelpLinkButton.TabIndex = 3;
            HelpLinkButton.Text = StringTable.GetString2(609774);
            HelpLinkButton.Click += new EventHandler(OpenHelpLink);
            // 
            // ResetSettingsButton
            // 
            ResetSettingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ResetSettingsButton.AutoSize = true;
            ResetSettingsButton.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("ResetSettingsButton.ImageOptions.Image");
            ResetSettingsButton.Location = new Point(373, 9);
            ResetSettingsButton.MinimumSize = new Size(0, 24);
            ResetSettingsButton.Name = StringTable.GetString2(608538);
            ResetSettingsButton.Size = new Size(22, 24);
            ResetSettingsButton.TabIndex = 1;
            ResetSettingsButton.ToolTip = StringTable.GetString2(607819);
            ResetSettingsButton.Visible = false;
            ResetSettingsButton.Click += new EventHandler(ResetSettings);
            // 
            // ButtonsPanel
            // 
            ButtonsPanel.Controls.Add(StatusCaptionLabel);
            ButtonsPanel.Controls.Add(ResetLayoutButton);
            ButtonsPanel.Controls.Add(DismissButton);
            ButtonsPanel.Controls.Add(ResetSettingsButton);
            ButtonsPanel.Controls.Add(OkButton);
            ButtonsPanel.Controls.Add(StatusPicture);
            ButtonsPanel.Controls.Add(RefreshButton);
            ButtonsPanel.Controls.Add(HelpLinkButton);
            ButtonsPanel.Controls.Add(ActionsDropDown);
            ButtonsPanel.Controls.Add(ExpiryTypeBox);
            ButtonsPanel.Location = new Point(12, 725);
            ButtonsPanel.Name = StringTable.GetString2(608236);
            ButtonsPanel.Size = new Size(774, 41);
            ButtonsPanel.TabIndex = 1;
            // 
            // StatusCaptionLabel
            // 
            StatusCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            StatusCaptionLabel.Location = new Point(7, 9);
            StatusCaptionLabel.Name = StringTable.GetString2(608147);
            StatusCaptionLabel.Size = new Size(95, 13);
            StatusCaptionLabel.TabIndex = 13;
            StatusCaptionLabel.Text = StringTable.GetString2(608080);
            // 
            // ResetLayoutButton
            // 
            ResetLayoutButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ResetLayoutButton.AutoSize = true;
            ResetLayoutButton.Location = new Point(416, 9);
            ResetLayoutButton.MinimumSize = new Size(75, 24);
            ResetLayoutButton.Name = StringTable.GetString2(608039);
            ResetLayoutButton.Size = new Size(75, 24);
            ResetLayoutButton.TabIndex = 2;
            ResetLayoutButton.Text = StringTable.GetString2(607477);
            ResetLayoutButton.Click += new EventHandler(ResetLayouts);
            // 
            // MainLayout
            // 
            MainLayout.Controls.Add(ButtonsPanel);
            MainLayout.Controls.Add(HeaderPanel);
            MainLayout.Controls.Add(MainTabs);
            MainLayout.Dock = DockStyle.Fill;
            MainLayout.Location = new Point(0, 0);
            MainLayout.Name = StringTable.GetString2(635378);
            MainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(934, 80, 447, 420);
            MainLayout.Root = MainLayoutGroup;
            MainLayout.Size = new Size(798, 768);
            MainLayout.TabIndex = 0;
            MainLayout.Text = StringTable.GetString2(635378);
            // 
            // MainLayoutGroup
            // 
            MainLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            MainLayoutGroup.GroupBordersVisible = false;
            MainLayoutGroup.Items.AddRange(new BaseLayoutItem[] { HeaderItem, TabsItem, ButtonsItem });
            MainLayoutGroup.Name = StringTable.GetString2(601589);
            MainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 0, 0);
            MainLayoutGroup.Size = new Size(798, 768);
            MainLayoutGroup.TextVisible = false;
            // 
            // HeaderItem
            // 
            HeaderItem.Control = HeaderPanel;
            HeaderItem.Location = new Point(0, 0);
            HeaderItem.Name = StringTable.GetString2(607351);
            HeaderItem.Size = new Size(778, 76);
            HeaderItem.TextSize = new Size(0, 0);
            HeaderItem.TextVisible = false;
            // 
            // TabsItem
            // 
            TabsItem.Control = MainTabs;
            TabsItem.Location = new Point(0, 76);
            TabsItem.Name = StringTable.GetString2(607274);
            TabsItem.Size = new Size(778, 647);
            TabsItem.TextSize = new Size(0, 0);
            TabsItem.TextVisible = false;
            // 
            // ButtonsItem
            // 
            ButtonsItem.Control = ButtonsPanel;
            ButtonsItem.Location = new Point(0, 723);
            ButtonsItem.MaxSize = new Size(0, 45);
            ButtonsItem.MinSize = new Size(104, 40);
            ButtonsItem.Name = StringTable.GetString2(555983);
            ButtonsItem.Size = new Size(778, 45);
            ButtonsItem.SizeConstraintsType = SizeConstraintsType.Custom;
            ButtonsItem.TextSize = new Size(0, 0);
            ButtonsItem.TextVisible = false;
            // 
            // IssueLicenseFrm
            // 
            AcceptButton = OkButton;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = DismissButton;
            ClientSize = new Size(798, 768);
            Controls.Add(MainLayout);
            Controls.Add(LeftDock);
            Controls.Add(RightDock);
            Controls.Add(BottomDock);
            Controls.Add(TopDock);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.GetString2(555947));
            MinimumSize = new Size(732, 629);
            Name = StringTable.GetString2(555910);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.GetString2(555894);
            FormClosing += new FormClosingEventHandler(SaveCustomerOnClose);
            Load += new EventHandler(PromptForSelections);
            Shown += new EventHandler(LayoutButtons);
            ((ISupportInitialize)HeaderPanel).EndInit();
            HeaderPanel.ResumeLayout(false);
            ((ISupportInitialize)LogoPicture).EndInit();
            ((ISupportInitialize)MainTabs).EndInit();
            MainTabs.ResumeLayout(false);
            KeysTab.ResumeLayout(false);
            ((ISupportInitialize)KeysLayout).EndInit();
            KeysLayout.ResumeLayout(false);
            ((ISupportInitialize)IssueGroup).EndInit();
            IssueGroup.ResumeLayout(false);
            IssueGroup.PerformLayout();
            ((ISupportInitialize)IssueDatePicker.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)IssueDatePicker.Properties).EndInit();
            ((ISupportInitialize)GuidPicture.Properties).EndInit();
            ((ISupportInitialize)KeyPicture1.Properties).EndInit();
            ((ISupportInitialize)GuidTextBox.Properties).EndInit();
            ((ISupportInitialize)MaintenancePlanCheck.Properties).EndInit();
            ((ISupportInitialize)ProductBox.Properties).EndInit();
            ((ISupportInitialize)FeatureSetGroup).EndInit();
            FeatureSetGroup.ResumeLayout(false);
            ((ISupportInitialize)KeyPicture2.Properties).EndInit();
            ((ISupportInitialize)FeatureSetGrid).EndInit();
            ((ISupportInitialize)FeatureSetView).EndInit();
            ((ISupportInitialize)SelectCheckEditor).EndInit();
            ((ISupportInitialize)SummaryGroup).EndInit();
            SummaryGroup.ResumeLayout(false);
            SummaryGroup.PerformLayout();
            ((ISupportInitialize)OrganizationLookup.Properties).EndInit();
            ((ISupportInitialize)OrganizationLookupView).EndInit();
            ((ISupportInitialize)OrganizationPicture.Properties).EndInit();
            ((ISupportInitialize)ProductLookup.Properties).EndInit();
            ((ISupportInitialize)ProductLookupView).EndInit();
            ((ISupportInitialize)SummaryTextPicture.Properties).EndInit();
            ((ISupportInitialize)SummaryTextBox.Properties).EndInit();
            ((ISupportInitialize)KeyPicture3.Properties).EndInit();
            ((ISupportInitialize)KeyPicture4.Properties).EndInit();
            ((ISupportInitialize)SummaryOptionBox.Properties).EndInit();
            ((ISupportInitialize)IncludeExpiredCheck.Properties).EndInit();
            ((ISupportInitialize)KeysGroup).EndInit();
            KeysGroup.ResumeLayout(false);
            KeysGroup.PerformLayout();
            ((ISupportInitialize)KeyTypePicture.Properties).EndInit();
            ((ISupportInitialize)KeyPicture5.Properties).EndInit();
            ((ISupportInitialize)KeyTypeBox.Properties).EndInit();
            ((ISupportInitialize)KeyPicture6.Properties).EndInit();
            ((ISupportInitialize)KeyPicture7.Properties).EndInit();
            ((ISupportInitialize)NumKeysSpin.Properties).EndInit();
            ((ISupportInitialize)ActivationCountSpin.Properties).EndInit();
            ((ISupportInitialize)UserCountSpin.Properties).EndInit();
            ((ISupportInitialize)ExpiryGroup).EndInit();
            ExpiryGroup.ResumeLayout(false);
            ((ISupportInitialize)KeyPicture8.Properties).EndInit();
            ((ISupportInitialize)KeyPicture9.Properties).EndInit();
            ((ISupportInitialize)ExpiryCheck.Properties).EndInit();
            ((ISupportInitialize)DurationCheck.Properties).EndInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties).EndInit();
            ((ISupportInitialize)DurationSpin.Properties).EndInit();
            ((ISupportInitialize)KeysLayoutGroup).EndInit();
            ((ISupportInitialize)KeysItem).EndInit();
            ((ISupportInitialize)SummaryItem).EndInit();
            ((ISupportInitialize)ExpiryItem).EndInit();
            ((ISupportInitialize)IssueItem).EndInit();
            ((ISupportInitialize)FeatureSetItem).EndInit();
            ((ISupportInitialize)ProductItem).EndInit();
            ((ISupportInitialize)LowerSplitter).EndInit();
            ((ISupportInitialize)UpperSplitter).EndInit();
            UserData1Tab.ResumeLayout(false);
            ((ISupportInitialize)NotesPicture.Properties).EndInit();
            ((ISupportInitialize)UserData1Memo.Properties).EndInit();
            UserData2Tab.ResumeLayout(false);
            ((ISupportInitialize)KeyPicture10.Properties).EndInit();
            ((ISupportInitialize)UserData2Memo.Properties).EndInit();
            LicenseTab.ResumeLayout(false);
            ((ISupportInitialize)LicenseGroup).EndInit();
            LicenseGroup.ResumeLayout(false);
            LicenseGroup.PerformLayout();
            ((ISupportInitialize)OrderStatusPicture.Properties).EndInit();
            ((ISupportInitialize)OrderStatusBox.Properties).EndInit();
            ((ISupportInitialize)ModelPicture.Properties).EndInit();
            ((ISupportInitialize)VersionBox.Properties).EndInit();
            ((ISupportInitialize)FeaturePicture.Properties).EndInit();
            ((ISupportInitialize)FeatureCheck.Properties).EndInit();
            FeaturesTab.ResumeLayout(false);
            ((ISupportInitialize)FeaturesLayout).EndInit();
            FeaturesLayout.ResumeLayout(false);
            ((ISupportInitialize)FeatureNotesMemo.Properties).EndInit();
            ((ISupportInitialize)FeaturesGrid).EndInit();
            ((ISupportInitialize)FeaturesGridView).EndInit();
            ((ISupportInitialize)EnabledRepository).EndInit();
            ((ISupportInitialize)ExpiryRepository.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)ExpiryRepository).EndInit();
            ((ISupportInitialize)CheckRepository).EndInit();
            ((ISupportInitialize)SeatsRepository).EndInit();
            ((ISupportInitialize)MaskRepository1).EndInit();
            ((ISupportInitialize)MaskRepository2).EndInit();
            ((ISupportInitialize)MaskRepository3).EndInit();
            ((ISupportInitialize)PasswordRepository).EndInit();
            ((ISupportInitialize)SearchButtonItem).EndInit();
            ((ISupportInitialize)FeaturesLayoutGroup).EndInit();
            ((ISupportInitialize)FeaturesGridItem).EndInit();
            ((ISupportInitialize)FeatureNotesItem).EndInit();
            ((ISupportInitialize)FeaturesSplitter).EndInit();
            ((ISupportInitialize)StatusPicture.Properties).EndInit();
            ((ISupportInitialize)ActionsPopupMenu).EndInit();
            ((ISupportInitialize)ActionsBarManager).EndInit();
            ((ISupportInitialize)ExpiryTypeBox.Properties).EndInit();
            ButtonsPanel.ResumeLayout(false);
            ButtonsPanel.PerformLayout();
            ((ISupportInitialize)MainLayout).EndInit();
            MainLayout.ResumeLayout(false);
            ((ISupportInitialize)MainLayoutGroup).EndInit();
            ((ISupportInitialize)HeaderItem).EndInit();
            ((ISupportInitialize)TabsItem).EndInit();
            ((ISupportInitialize)ButtonsItem).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
