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
            TitleLabel = new LabelControl();
            ToolTips = new ToolTipController(Components);
            SubtitleLabel = new LabelControl();
            DescriptionLabel = new LabelControl();
            HintLabel = new LabelControl();
            InfoLabel = new LabelControl();
            HeaderPanel = new PanelControl();
            LogoPicture = new PictureBox();
            VersionLabel = new LabelControl();
            MainTabs = new XtraTabControl();
            GeneralTab = new XtraTabPage();
            KeysLayout = new LayoutControl();
            OptionsGroup = new GroupControl();
            MaintenanceExpiryDateEdit = new DateEdit();
            OrderButton = new SimpleButton();
            OrderIdPicture = new PictureEdit();
            KeyPicture1 = new PictureEdit();
            OrderIdEdit = new TextEdit();
            OrderIdLabel = new Label();
            MaintenancePlanCheck = new CheckEdit();
            ProductBox = new ComboBoxEdit();
            ProductFeaturesGroup = new GroupControl();
            KeyPicture2 = new PictureEdit();
            ProductFeaturesButton1 = new SimpleButton();
            ProductFeaturesButton2 = new SimpleButton();
            ProductFeaturesGrid = new GridControl();
            ProductFeaturesView = new GridView();
            SelectColumn = new GridColumn();
            SelectCheckEditor = new RepositoryItemCheckEdit();
            ProductFeatureColumn1 = new GridColumn();
            ProductFeatureColumn2 = new GridColumn();
            ProductFeatureColumn3 = new GridColumn();
            SummaryGroup = new GroupControl();
            OrganizationLookup = new SearchLookUpEdit();
            OrganizationLookupView = new GridView();
            OrganizationNameColumn = new GridColumn();
            MaintenancePicture = new PictureEdit();
            MaintenanceLabel = new Label();
            OrganizationButton = new SimpleButton();
            EmailLookup = new SearchLookUpEdit();
            ProductLookupView = new GridView();
            LookupColumn1 = new GridColumn();
            LookupColumn2 = new GridColumn();
            LookupColumn3 = new GridColumn();
            LookupColumn4 = new GridColumn();
            BundlePicture = new PictureEdit();
            BundleIdEdit = new TextEdit();
            BundleIdLabel = new Label();
            KeyPicture3 = new PictureEdit();
            KeyPicture4 = new PictureEdit();
            AffiliateBox = new ComboBoxEdit();
            EmailCheck = new CheckEdit();
            BundleButton = new SimpleButton();
            LicenseModelGroup = new GroupControl();
            GenericPicture = new PictureEdit();
            KeyPicture5 = new PictureEdit();
            LicenseModelLabel = new LabelControl();
            LicenseModelBox = new ComboBoxEdit();
            KeyPicture6 = new PictureEdit();
            KeyPicture7 = new PictureEdit();
            NumKeysSpin = new SpinEdit();
            FloatingSeatsSpin = new SpinEdit();
            SeatsSpin = new SpinEdit();
            ExpiryGroup = new GroupControl();
            KeyPicture8 = new PictureEdit();
            KeyPicture9 = new PictureEdit();
            ExpiryDateCheck = new CheckEdit();
            ExpiryDurationCheck = new CheckEdit();
            ExpiryDateEdit = new DateEdit();
            ExpiryDurationSpin = new SpinEdit();
            DurationLabel = new LabelControl();
            KeysLayoutGroup = new LayoutControlGroup();
            KeysItem = new LayoutControlItem();
            KeysItem2 = new LayoutControlItem();
            KeysItem3 = new LayoutControlItem();
            KeysItem4 = new LayoutControlItem();
            KeysItem5 = new LayoutControlItem();
            KeysItem6 = new LayoutControlItem();
            RootSplitter1 = new SplitterItem();
            RootSplitter2 = new SplitterItem();
            UserDataTab = new XtraTabPage();
            NotesPicture = new PictureEdit();
            UserData1Memo = new MemoEdit();
            CommentTab = new XtraTabPage();
            KeyPicture10 = new PictureEdit();
            CommentMemo = new MemoEdit();
            LicenseTab = new XtraTabPage();
            DetailsGroup = new GroupControl();
            OrderStatusPicture = new PictureEdit();
            OrderStatusLabel = new LabelControl();
            OrderStatusBox = new ComboBoxEdit();
            ModelPicture = new PictureEdit();
            VersionCaptionLabel = new LabelControl();
            VersionBox = new ComboBoxEdit();
            FeatureLabel = new LabelControl();
            KeyPicture11 = new PictureEdit();
            GenericCheck = new CheckEdit();
            FeaturesTab = new XtraTabPage();
            FeaturesLayout = new LayoutControl();
            SearchButton = new SimpleButton();
            FeaturesMemo = new MemoEdit();
            FeaturesGrid = new GridControl();
            FeaturesGridView = new GridView();
            FeatureNameColumn = new GridColumn();
            FeatureCodeColumn = new GridColumn();
            FeatureEnabledColumn = new GridColumn();
            EnabledRepository = new RepositoryItemComboBox();
            FeatureValueColumn = new GridColumn();
            FeatureColumn5 = new GridColumn();
            FeatureColumn6 = new GridColumn();
            FeatureColumn7 = new GridColumn();
            ExpiryColumn = new GridColumn();
            ExpiryDateRepository = new RepositoryItemDateEdit();
            CheckRepository = new RepositoryItemCheckEdit();
            SeatsRepository = new RepositoryItemSpinEdit();
            TextRepository1 = new RepositoryItemTextEdit();
            TextRepository2 = new RepositoryItemTextEdit();
            TextRepository3 = new RepositoryItemTextEdit();
            FeatureTextRepository = new RepositoryItemTextEdit();
            SearchItem = new LayoutControlItem();
            FeaturesLayoutGroup = new LayoutControlGroup();
            FeaturesGridItem = new LayoutControlItem();
            FeaturesMemoItem = new LayoutControlItem();
            SearchSplitter = new SplitterItem();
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
            FooterButton1 = new SimpleButton();
            FooterButton2 = new SimpleButton();
            FooterButton3 = new SimpleButton();
            OptionsButton = new SimpleButton();
            ButtonPanel = new Panel();
            StatusCaptionLabel = new LabelControl();
            FeaturesEditButton = new SimpleButton();
            RootLayout = new LayoutControl();
            RootLayoutGroup = new LayoutControlGroup();
            RootItem1 = new LayoutControlItem();
            RootItem2 = new LayoutControlItem();
            RootItem3 = new LayoutControlItem();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            HeaderPanel.SuspendLayout();
            ((ISupportInitialize)LogoPicture).BeginInit();
            ((ISupportInitialize)MainTabs).BeginInit();
            MainTabs.SuspendLayout();
            GeneralTab.SuspendLayout();
            ((ISupportInitialize)KeysLayout).BeginInit();
            KeysLayout.SuspendLayout();
            ((ISupportInitialize)OptionsGroup).BeginInit();
            OptionsGroup.SuspendLayout();
            ((ISupportInitialize)MaintenanceExpiryDateEdit.Properties).BeginInit();
            ((ISupportInitialize)MaintenanceExpiryDateEdit.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)OrderIdPicture.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture1.Properties).BeginInit();
            ((ISupportInitialize)OrderIdEdit.Properties).BeginInit();
            ((ISupportInitialize)MaintenancePlanCheck.Properties).BeginInit();
            ((ISupportInitialize)ProductBox.Properties).BeginInit();
            ((ISupportInitialize)ProductFeaturesGroup).BeginInit();
            ProductFeaturesGroup.SuspendLayout();
            ((ISupportInitialize)KeyPicture2.Properties).BeginInit();
            ((ISupportInitialize)ProductFeaturesGrid).BeginInit();
            ((ISupportInitialize)ProductFeaturesView).BeginInit();
            ((ISupportInitialize)SelectCheckEditor).BeginInit();
            ((ISupportInitialize)SummaryGroup).BeginInit();
            SummaryGroup.SuspendLayout();
            ((ISupportInitialize)OrganizationLookup.Properties).BeginInit();
            ((ISupportInitialize)OrganizationLookupView).BeginInit();
            ((ISupportInitialize)MaintenancePicture.Properties).BeginInit();
            ((ISupportInitialize)EmailLookup.Properties).BeginInit();
            ((ISupportInitialize)ProductLookupView).BeginInit();
            ((ISupportInitialize)BundlePicture.Properties).BeginInit();
            ((ISupportInitialize)BundleIdEdit.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture3.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture4.Properties).BeginInit();
            ((ISupportInitialize)AffiliateBox.Properties).BeginInit();
            ((ISupportInitialize)EmailCheck.Properties).BeginInit();
            ((ISupportInitialize)LicenseModelGroup).BeginInit();
            LicenseModelGroup.SuspendLayout();
            ((ISupportInitialize)GenericPicture.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture5.Properties).BeginInit();
            ((ISupportInitialize)LicenseModelBox.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture6.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture7.Properties).BeginInit();
            ((ISupportInitialize)NumKeysSpin.Properties).BeginInit();
            ((ISupportInitialize)FloatingSeatsSpin.Properties).BeginInit();
            ((ISupportInitialize)SeatsSpin.Properties).BeginInit();
            ((ISupportInitialize)ExpiryGroup).BeginInit();
            ExpiryGroup.SuspendLayout();
            ((ISupportInitialize)KeyPicture8.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture9.Properties).BeginInit();
            ((ISupportInitialize)ExpiryDateCheck.Properties).BeginInit();
            ((ISupportInitialize)ExpiryDurationCheck.Properties).BeginInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties).BeginInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)ExpiryDurationSpin.Properties).BeginInit();
            ((ISupportInitialize)KeysLayoutGroup).BeginInit();
            ((ISupportInitialize)KeysItem).BeginInit();
            ((ISupportInitialize)KeysItem2).BeginInit();
            ((ISupportInitialize)KeysItem3).BeginInit();
            ((ISupportInitialize)KeysItem4).BeginInit();
            ((ISupportInitialize)KeysItem5).BeginInit();
            ((ISupportInitialize)KeysItem6).BeginInit();
            ((ISupportInitialize)RootSplitter1).BeginInit();
            ((ISupportInitialize)RootSplitter2).BeginInit();
            UserDataTab.SuspendLayout();
            ((ISupportInitialize)NotesPicture.Properties).BeginInit();
            ((ISupportInitialize)UserData1Memo.Properties).BeginInit();
            CommentTab.SuspendLayout();
            ((ISupportInitialize)KeyPicture10.Properties).BeginInit();
            ((ISupportInitialize)CommentMemo.Properties).BeginInit();
            LicenseTab.SuspendLayout();
            ((ISupportInitialize)DetailsGroup).BeginInit();
            DetailsGroup.SuspendLayout();
            ((ISupportInitialize)OrderStatusPicture.Properties).BeginInit();
            ((ISupportInitialize)OrderStatusBox.Properties).BeginInit();
            ((ISupportInitialize)ModelPicture.Properties).BeginInit();
            ((ISupportInitialize)VersionBox.Properties).BeginInit();
            ((ISupportInitialize)KeyPicture11.Properties).BeginInit();
            ((ISupportInitialize)GenericCheck.Properties).BeginInit();
            FeaturesTab.SuspendLayout();
            ((ISupportInitialize)FeaturesLayout).BeginInit();
            FeaturesLayout.SuspendLayout();
            ((ISupportInitialize)FeaturesMemo.Properties).BeginInit();
            ((ISupportInitialize)FeaturesGrid).BeginInit();
            ((ISupportInitialize)FeaturesGridView).BeginInit();
            ((ISupportInitialize)EnabledRepository).BeginInit();
            ((ISupportInitialize)ExpiryDateRepository).BeginInit();
            ((ISupportInitialize)ExpiryDateRepository.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)CheckRepository).BeginInit();
            ((ISupportInitialize)SeatsRepository).BeginInit();
            ((ISupportInitialize)TextRepository1).BeginInit();
            ((ISupportInitialize)TextRepository2).BeginInit();
            ((ISupportInitialize)TextRepository3).BeginInit();
            ((ISupportInitialize)FeatureTextRepository).BeginInit();
            ((ISupportInitialize)SearchItem).BeginInit();
            ((ISupportInitialize)FeaturesLayoutGroup).BeginInit();
            ((ISupportInitialize)FeaturesGridItem).BeginInit();
            ((ISupportInitialize)FeaturesMemoItem).BeginInit();
            ((ISupportInitialize)SearchSplitter).BeginInit();
            ((ISupportInitialize)StatusPicture.Properties).BeginInit();
            ((ISupportInitialize)ActionsPopupMenu).BeginInit();
            ((ISupportInitialize)ActionsBarManager).BeginInit();
            ((ISupportInitialize)ExpiryTypeBox.Properties).BeginInit();
            ButtonPanel.SuspendLayout();
            ((ISupportInitialize)RootLayout).BeginInit();
            RootLayout.SuspendLayout();
            ((ISupportInitialize)RootLayoutGroup).BeginInit();
            ((ISupportInitialize)RootItem1).BeginInit();
            ((ISupportInitialize)RootItem2).BeginInit();
            ((ISupportInitialize)RootItem3).BeginInit();
            SuspendLayout();
            // 
            // NumKeysLabel
            // 
            TitleLabel.Location = new Point(11, 40);
            TitleLabel.Name = StringTable.GetString2(610636);
            TitleLabel.Size = new Size(79, 13);
            TitleLabel.TabIndex = 0;
            TitleLabel.Text = StringTable.GetString2(618080);
            // 
            // ToolTips
            // 
            ToolTips.AllowHtmlText = true;
            ToolTips.Appearance.BackColor = SingletonHolder537.GetColor();
            ToolTips.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            ToolTips.Appearance.Options.UseBackColor = true;
            ToolTips.AppearanceTitle.BackColor = SingletonHolder537.GetColor();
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
            DescriptionLabel.Location = new Point(11, 75);
            DescriptionLabel.Name = StringTable.GetString2(555877);
            DescriptionLabel.Size = new Size(96, 13);
            DescriptionLabel.TabIndex = 3;
            DescriptionLabel.Text = StringTable.GetString2(555855);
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
            InfoLabel.Location = new Point(11, 111);
            InfoLabel.Name = StringTable.GetString2(555168);
            InfoLabel.Size = new Size(71, 13);
            InfoLabel.TabIndex = 6;
            InfoLabel.Text = StringTable.GetString2(555151);
            // 
            // HeaderPanel
            // 
            HeaderPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            HeaderPanel.Appearance.BackColor = SingletonHolder056.GetColor();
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
            LogoPicture.Image = LogoImageHolder.GetImage();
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
            MainTabs.SelectedTabPage = GeneralTab;
            MainTabs.Size = new Size(774, 643);
            MainTabs.TabIndex = 2;
            MainTabs.TabPages.AddRange(new XtraTabPage[] { GeneralTab, UserDataTab, CommentTab, LicenseTab, FeaturesTab });
            // 
            // KeysTab
            // 
            GeneralTab.Controls.Add(KeysLayout);
            GeneralTab.Name = StringTable.GetString2(555306);
            GeneralTab.Size = new Size(772, 618);
            GeneralTab.Text = StringTable.GetString2(555286);
            // 
            // KeysLayout
            // 
            KeysLayout.Controls.Add(OptionsGroup);
            KeysLayout.Controls.Add(ProductBox);
            KeysLayout.Controls.Add(ProductFeaturesGroup);
            KeysLayout.Controls.Add(SummaryGroup);
            KeysLayout.Controls.Add(LicenseModelGroup);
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
            OptionsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OptionsGroup.Controls.Add(MaintenanceExpiryDateEdit);
            OptionsGroup.Controls.Add(OrderButton);
            OptionsGroup.Controls.Add(OrderIdPicture);
            OptionsGroup.Controls.Add(KeyPicture1);
            OptionsGroup.Controls.Add(OrderIdEdit);
            OptionsGroup.Controls.Add(HintLabel);
            OptionsGroup.Controls.Add(OrderIdLabel);
            OptionsGroup.Controls.Add(MaintenancePlanCheck);
            OptionsGroup.Location = new Point(350, 252);
            OptionsGroup.Name = StringTable.GetString2(648507);
            OptionsGroup.Size = new Size(415, 173);
            OptionsGroup.TabIndex = 9;
            OptionsGroup.Text = StringTable.GetString2(648470);
            // 
            // IssueDatePicker
            // 
            MaintenanceExpiryDateEdit.EditValue = null;
            MaintenanceExpiryDateEdit.Location = new Point(146, 35);
            MaintenanceExpiryDateEdit.Name = StringTable.GetString2(647920);
            MaintenanceExpiryDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            MaintenanceExpiryDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            MaintenanceExpiryDateEdit.Size = new Size(208, 20);
            MaintenanceExpiryDateEdit.TabIndex = 2;
            // 
            // GenerateGuidButton
            // 
            OrderButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OrderButton.Location = new Point(366, 70);
            OrderButton.Name = StringTable.GetString2(647848);
            OrderButton.Size = new Size(19, 23);
            OrderButton.TabIndex = 6;
            OrderButton.Text = StringTable.GetString2(647836);
            OrderButton.ToolTip = StringTable.GetString2(647780);
            OrderButton.Click += new EventHandler(GenerateGuid);
            // 
            // GuidPicture
            // 
            OrderIdPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OrderIdPicture.EditValue = StaticSelfHolder133.GetHelpImage();
            OrderIdPicture.Location = new Point(387, 70);
            OrderIdPicture.Name = StringTable.GetString2(647657);
            OrderIdPicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            OrderIdPicture.Properties.Appearance.Options.UseBackColor = true;
            OrderIdPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            OrderIdPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            OrderIdPicture.Properties.ShowMenu = false;
            OrderIdPicture.Size = new Size(20, 20);
            tip1.AllowHtmlText = DefaultBoolean.True;
            tip1Title.Appearance.Image = StaticSelfHolder134.GetInfoImage();
            tip1Title.Appearance.Options.UseImage = true;
            tip1Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
            tip1Title.Text = StringTable.GetString2(654685);
            tip1Item.LeftIndent = 6;
            tip1Item.Text = StringTable.GetString2(654659);
            tip1Footer.LeftIndent = 6;
            tip1Footer.Text = StringTable.GetString2(653186);
            tip1.Items.Add(tip1Title);
            tip1.Items.Add(tip1Item);
            tip1.Items.Add(tip1Separator);
            tip1.Items.Add(tip1Footer);
            OrderIdPicture.SuperTip = tip1;
            OrderIdPicture.TabIndex = 7;
            OrderIdPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture1
            // 
            KeyPicture1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture1.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture1.Location = new Point(387, 35);
            KeyPicture1.Name = StringTable.GetString2(593207);
            KeyPicture1.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture1.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture1.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture1.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture1.Properties.ShowMenu = false;
            KeyPicture1.Size = new Size(20, 20);
            tip2.AllowHtmlText = DefaultBoolean.True;
            tip2Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            OrderIdEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            OrderIdEdit.EditValue = "";
            OrderIdEdit.Location = new Point(124, 70);
            OrderIdEdit.Name = StringTable.GetString2(590969);
            OrderIdEdit.Size = new Size(236, 20);
            OrderIdEdit.TabIndex = 5;
            // 
            // GuidLabel
            // 
            OrderIdLabel.AutoSize = true;
            OrderIdLabel.Location = new Point(5, 70);
            OrderIdLabel.Name = StringTable.GetString2(626174);
            OrderIdLabel.Size = new Size(57, 13);
            OrderIdLabel.TabIndex = 4;
            OrderIdLabel.Text = StringTable.GetString2(626064);
            // 
            // LicenseModelCheck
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
            ProductFeaturesGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ProductFeaturesGroup.Controls.Add(KeyPicture2);
            ProductFeaturesGroup.Controls.Add(ProductFeaturesButton1);
            ProductFeaturesGroup.Controls.Add(ProductFeaturesButton2);
            ProductFeaturesGroup.Controls.Add(ProductFeaturesGrid);
            ProductFeaturesGroup.Location = new Point(7, 439);
            ProductFeaturesGroup.Name = StringTable.GetString2(622886);
            ProductFeaturesGroup.Size = new Size(758, 172);
            ProductFeaturesGroup.TabIndex = 10;
            ProductFeaturesGroup.Text = StringTable.GetString2(630486);
            // 
            // KeyPicture2
            // 
            KeyPicture2.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture2.Location = new Point(74, 3);
            KeyPicture2.Name = StringTable.GetString2(630448);
            KeyPicture2.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture2.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture2.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture2.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture2.Properties.ShowMenu = false;
            KeyPicture2.Size = new Size(20, 20);
            tip3.AllowHtmlText = DefaultBoolean.True;
            tip3Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            ProductFeaturesButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ProductFeaturesButton1.ImageOptions.Image = SingletonHolder1855.GetImage();
            ProductFeaturesButton1.Location = new Point(726, 58);
            ProductFeaturesButton1.Name = StringTable.GetString2(630724);
            ProductFeaturesButton1.Size = new Size(27, 23);
            ProductFeaturesButton1.TabIndex = 3;
            ProductFeaturesButton1.ToolTip = StringTable.GetString2(630674);
            ProductFeaturesButton1.ToolTipController = ToolTips;
            ProductFeaturesButton1.Click += new EventHandler(OnDisableAllFeatures);
            // 
            // EnableAllButton
            // 
            ProductFeaturesButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ProductFeaturesButton2.ImageOptions.Image = SingletonHolder1865.GetImage();
            ProductFeaturesButton2.Location = new Point(726, 27);
            ProductFeaturesButton2.Name = StringTable.GetString2(630644);
            ProductFeaturesButton2.Size = new Size(27, 23);
            ProductFeaturesButton2.TabIndex = 2;
            ProductFeaturesButton2.ToolTip = StringTable.GetString2(630592);
            ProductFeaturesButton2.ToolTipController = ToolTips;
            ProductFeaturesButton2.Click += new EventHandler(OnEnableAllFeatures);
            // 
            // FeatureSetGrid
            // 
            ProductFeaturesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ProductFeaturesGrid.Location = new Point(0, 27);
            ProductFeaturesGrid.MainView = ProductFeaturesView;
            ProductFeaturesGrid.Name = StringTable.GetString2(554690);
            ProductFeaturesGrid.RepositoryItems.AddRange(new RepositoryItem[] { SelectCheckEditor });
            ProductFeaturesGrid.Size = new Size(720, 140);
            ProductFeaturesGrid.TabIndex = 1;
            ProductFeaturesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { ProductFeaturesView });
            // 
            // FeatureSetView
            // 
            ProductFeaturesView.Columns.AddRange(new GridColumn[] { SelectColumn, ProductFeatureColumn1, ProductFeatureColumn2, ProductFeatureColumn3 });
            ProductFeaturesView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            ProductFeaturesView.GridControl = ProductFeaturesGrid;
            ProductFeaturesView.Name = StringTable.GetString2(554666);
            ProductFeaturesView.OptionsView.ShowGroupPanel = false;
            ProductFeaturesView.OptionsView.ShowIndicator = false;
            ProductFeaturesView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(ProductFeatureColumn2, ColumnSortOrder.Ascending), new GridColumnSortInfo(ProductFeatureColumn3, ColumnSortOrder.Ascending) });
            // 
            // FeatureSelectColumn
            // 
            SelectColumn.Caption = StringTable.GetString2(554576);
            SelectColumn.ColumnEdit = SelectCheckEditor;
            SelectColumn.FieldName = StringTable.GetString2(554551);
            SelectColumn.Name = StringTable.GetString2(554999);
            SelectColumn.Visible = true;
            SelectColumn.VisibleIndex = 0;
            SelectColumn.Width = 30;
            // 
            // SelectCheckEditor
            // 
            SelectCheckEditor.AutoHeight = false;
            SelectCheckEditor.Caption = StringTable.GetString2(554935);
            SelectCheckEditor.Name = StringTable.GetString2(554908);
            // 
            // FeatureSetCodeColumn
            // 
            ProductFeatureColumn1.Caption = StringTable.GetString2(554765);
            ProductFeatureColumn1.FieldName = StringTable.GetString2(554765);
            ProductFeatureColumn1.Name = StringTable.GetString2(554206);
            ProductFeatureColumn1.OptionsColumn.AllowEdit = false;
            ProductFeatureColumn1.OptionsColumn.AllowFocus = false;
            ProductFeatureColumn1.Visible = true;
            ProductFeatureColumn1.VisibleIndex = 1;
            ProductFeatureColumn1.Width = 200;
            // 
            // FeatureSetIdColumn
            // 
            ProductFeatureColumn2.AppearanceCell.Options.UseTextOptions = true;
            ProductFeatureColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            ProductFeatureColumn2.Caption = StringTable.GetString2(553822);
            ProductFeatureColumn2.FieldName = StringTable.GetString2(553822);
            ProductFeatureColumn2.Name = StringTable.GetString2(626516);
            ProductFeatureColumn2.OptionsColumn.AllowEdit = false;
            ProductFeatureColumn2.OptionsColumn.AllowFocus = false;
            ProductFeatureColumn2.SortMode = ColumnSortMode.Value;
            ProductFeatureColumn2.Visible = true;
            ProductFeatureColumn2.VisibleIndex = 2;
            ProductFeatureColumn2.Width = 80;
            // 
            // FeatureSetValueColumn
            // 
            ProductFeatureColumn3.AppearanceCell.Options.UseTextOptions = true;
            ProductFeatureColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            ProductFeatureColumn3.Caption = StringTable.GetString2(625877);
            ProductFeatureColumn3.FieldName = StringTable.GetString2(625838);
            ProductFeatureColumn3.Name = StringTable.GetString2(625768);
            ProductFeatureColumn3.OptionsColumn.AllowEdit = false;
            ProductFeatureColumn3.OptionsColumn.AllowFocus = false;
            ProductFeatureColumn3.SortMode = ColumnSortMode.Value;
            ProductFeatureColumn3.Visible = true;
            ProductFeatureColumn3.VisibleIndex = 3;
            ProductFeatureColumn3.Width = 80;
            // 
            // SummaryGroup
            // 
            SummaryGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            SummaryGroup.Controls.Add(OrganizationLookup);
            SummaryGroup.Controls.Add(MaintenancePicture);
            SummaryGroup.Controls.Add(MaintenanceLabel);
            SummaryGroup.Controls.Add(OrganizationButton);
            SummaryGroup.Controls.Add(EmailLookup);
            SummaryGroup.Controls.Add(BundlePicture);
            SummaryGroup.Controls.Add(BundleIdEdit);
            SummaryGroup.Controls.Add(BundleIdLabel);
            SummaryGroup.Controls.Add(KeyPicture3);
            SummaryGroup.Controls.Add(KeyPicture4);
            SummaryGroup.Controls.Add(SubtitleLabel);
            SummaryGroup.Controls.Add(AffiliateBox);
            SummaryGroup.Controls.Add(EmailCheck);
            SummaryGroup.Controls.Add(BundleButton);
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
            MaintenancePicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            MaintenancePicture.EditValue = StaticSelfHolder133.GetHelpImage();
            MaintenancePicture.Location = new Point(390, 70);
            MaintenancePicture.Name = StringTable.GetString2(604000);
            MaintenancePicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            MaintenancePicture.Properties.Appearance.Options.UseBackColor = true;
            MaintenancePicture.Properties.BorderStyle = BorderStyles.NoBorder;
            MaintenancePicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            MaintenancePicture.Properties.ShowMenu = false;
            MaintenancePicture.Size = new Size(20, 20);
            tip4.AllowHtmlText = DefaultBoolean.True;
            tip4Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
            tip4Title.Text = StringTable.GetString2(539015);
            tip4Item.LeftIndent = 6;
            tip4Item.Text = StringTable.GetString2(610011);
            tip4Footer.LeftIndent = 6;
            tip4Footer.Text = StringTable.GetString2(541861);
            tip4.Items.Add(tip4Title);
            tip4.Items.Add(tip4Item);
            tip4.Items.Add(tip4Separator);
            tip4.Items.Add(tip4Footer);
            MaintenancePicture.SuperTip = tip4;
            MaintenancePicture.TabIndex = 6;
            MaintenancePicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // OrganizationLabel
            // 
            MaintenanceLabel.AutoSize = true;
            MaintenanceLabel.Location = new Point(8, 70);
            MaintenanceLabel.Name = StringTable.GetString2(609891);
            MaintenanceLabel.Size = new Size(72, 13);
            MaintenanceLabel.TabIndex = 4;
            MaintenanceLabel.Text = StringTable.GetString2(609866);
            // 
            // ProductRefreshButton
            // 
            OrganizationButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OrganizationButton.AutoSize = true;
            OrganizationButton.ImageOptions.Image = SearchImageHolder.GetImage();
            OrganizationButton.Location = new Point(334, 35);
            OrganizationButton.Name = StringTable.GetString2(609849);
            OrganizationButton.Size = new Size(22, 22);
            OrganizationButton.TabIndex = 2;
            OrganizationButton.Click += new EventHandler(InitializeForm);
            // 
            // ProductLookup
            // 
            EmailLookup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            EmailLookup.Location = new Point(146, 35);
            EmailLookup.Name = StringTable.GetString2(610291);
            EmailLookup.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            EmailLookup.Properties.DisplayMember = StringTable.GetString2(603815);
            EmailLookup.Properties.PopupView = ProductLookupView;
            EmailLookup.Size = new Size(181, 20);
            EmailLookup.TabIndex = 1;
            EmailLookup.EditValueChanged += new EventHandler(AssignOrganization);
            // 
            // ProductLookupView
            // 
            ProductLookupView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            ProductLookupView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            ProductLookupView.FocusedColumn = LookupColumn1;
            ProductLookupView.Columns.AddRange(new GridColumn[] { LookupColumn1, LookupColumn2, LookupColumn3, LookupColumn4 });
            ProductLookupView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            ProductLookupView.GroupSummary.AddRange(new GridSummaryItem[] { new GridGroupSummaryItem(SummaryItemType.Count, StringTable.GetString2(532799), LookupColumn1, "") });
            ProductLookupView.Name = StringTable.GetString2(609421);
            ProductLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
            ProductLookupView.OptionsView.ShowAutoFilterRow = true;
            ProductLookupView.OptionsView.ShowGroupPanel = false;
            // 
            // ProductNameColumn
            // 
            LookupColumn1.Caption = StringTable.GetString2(532799);
            LookupColumn1.FieldName = StringTable.GetString2(532799);
            LookupColumn1.Name = StringTable.GetString2(532754);
            LookupColumn1.Visible = true;
            LookupColumn1.VisibleIndex = 0;
            // 
            // ProductVersionColumn
            // 
            LookupColumn2.Caption = StringTable.GetString2(538713);
            LookupColumn2.FieldName = StringTable.GetString2(538713);
            LookupColumn2.Name = StringTable.GetString2(539084);
            LookupColumn2.Visible = true;
            LookupColumn2.VisibleIndex = 1;
            // 
            // ProductOrganizationColumn
            // 
            LookupColumn3.Caption = StringTable.GetString2(539015);
            LookupColumn3.FieldName = StringTable.GetString2(538440);
            LookupColumn3.Name = StringTable.GetString2(538425);
            LookupColumn3.Visible = true;
            LookupColumn3.VisibleIndex = 3;
            // 
            // ProductIdColumn
            // 
            LookupColumn4.Caption = StringTable.GetString2(537847);
            LookupColumn4.FieldName = StringTable.GetString2(537847);
            LookupColumn4.Name = StringTable.GetString2(537839);
            LookupColumn4.Visible = true;
            LookupColumn4.VisibleIndex = 2;
            // 
            // SummaryTextPicture
            // 
            BundlePicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BundlePicture.EditValue = StaticSelfHolder133.GetHelpImage();
            BundlePicture.Location = new Point(390, 140);
            BundlePicture.Name = StringTable.GetString2(537803);
            BundlePicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            BundlePicture.Properties.Appearance.Options.UseBackColor = true;
            BundlePicture.Properties.BorderStyle = BorderStyles.NoBorder;
            BundlePicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            BundlePicture.Properties.ShowMenu = false;
            BundlePicture.Size = new Size(20, 20);
            tip5.AllowHtmlText = DefaultBoolean.True;
            tip5Title.Appearance.Image = StaticSelfHolder134.GetInfoImage();
            tip5Title.Appearance.Options.UseImage = true;
            tip5Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
            tip5Title.Text = StringTable.GetString2(541895);
            tip5Item.LeftIndent = 6;
            tip5Item.Text = StringTable.GetString2(541872);
            tip5Footer.LeftIndent = 6;
            tip5Footer.Text = StringTable.GetString2(541861);
            tip5.Items.Add(tip5Title);
            tip5.Items.Add(tip5Item);
            tip5.Items.Add(tip5Separator);
            tip5.Items.Add(tip5Footer);
            BundlePicture.SuperTip = tip5;
            BundlePicture.TabIndex = 12;
            BundlePicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // SummaryTextBox
            // 
            BundleIdEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BundleIdEdit.Location = new Point(146, 140);
            BundleIdEdit.Name = StringTable.GetString2(541808);
            BundleIdEdit.Size = new Size(238, 20);
            BundleIdEdit.TabIndex = 11;
            // 
            // SummaryTextLabel
            // 
            BundleIdLabel.AutoSize = true;
            BundleIdLabel.Location = new Point(8, 140);
            BundleIdLabel.Name = StringTable.GetString2(548725);
            BundleIdLabel.Size = new Size(53, 13);
            BundleIdLabel.TabIndex = 10;
            BundleIdLabel.Text = StringTable.GetString2(548688);
            // 
            // KeyPicture3
            // 
            KeyPicture3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture3.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture3.Location = new Point(390, 105);
            KeyPicture3.Name = StringTable.GetString2(548617);
            KeyPicture3.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture3.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture3.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture3.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture3.Properties.ShowMenu = false;
            KeyPicture3.Size = new Size(20, 20);
            tip6.AllowHtmlText = DefaultBoolean.True;
            tip6Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            KeyPicture4.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture4.Location = new Point(390, 35);
            KeyPicture4.Name = StringTable.GetString2(607697);
            KeyPicture4.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture4.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture4.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture4.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture4.Properties.ShowMenu = false;
            KeyPicture4.Size = new Size(20, 20);
            tip7.AllowHtmlText = DefaultBoolean.True;
            tip7Title.Appearance.Image = StaticSelfHolder134.GetInfoImage();
            tip7Title.Appearance.Options.UseImage = true;
            tip7Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            AffiliateBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            AffiliateBox.Location = new Point(146, 105);
            AffiliateBox.Name = StringTable.GetString2(606863);
            AffiliateBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            AffiliateBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            AffiliateBox.Size = new Size(238, 20);
            AffiliateBox.TabIndex = 8;
            // 
            // IncludeExpiredCheck
            // 
            EmailCheck.Location = new Point(5, 35);
            EmailCheck.Name = StringTable.GetString2(606588);
            EmailCheck.Properties.Caption = StringTable.GetString2(606465);
            EmailCheck.Size = new Size(130, 20);
            EmailCheck.TabIndex = 0;
            EmailCheck.CheckedChanged += new EventHandler(OnIncludeExpiredChanged);
            // 
            // PickAffiliateButton
            // 
            BundleButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BundleButton.AutoSize = true;
            BundleButton.ImageOptions.Image = PickImageHolder.GetImage();
            BundleButton.Location = new Point(362, 35);
            BundleButton.Name = StringTable.GetString2(612449);
            BundleButton.Size = new Size(22, 22);
            BundleButton.TabIndex = 66;
            BundleButton.Click += new EventHandler(OnPickAffiliate);
            // 
            // KeysGroup
            // 
            LicenseModelGroup.Controls.Add(GenericPicture);
            LicenseModelGroup.Controls.Add(KeyPicture5);
            LicenseModelGroup.Controls.Add(LicenseModelLabel);
            LicenseModelGroup.Controls.Add(LicenseModelBox);
            LicenseModelGroup.Controls.Add(KeyPicture6);
            LicenseModelGroup.Controls.Add(KeyPicture7);
            LicenseModelGroup.Controls.Add(TitleLabel);
            LicenseModelGroup.Controls.Add(InfoLabel);
            LicenseModelGroup.Controls.Add(DescriptionLabel);
            LicenseModelGroup.Controls.Add(NumKeysSpin);
            LicenseModelGroup.Controls.Add(FloatingSeatsSpin);
            LicenseModelGroup.Controls.Add(SeatsSpin);
            LicenseModelGroup.Location = new Point(7, 37);
            LicenseModelGroup.MinimumSize = new Size(0, 149);
            LicenseModelGroup.Name = StringTable.GetString2(611881);
            LicenseModelGroup.Size = new Size(339, 201);
            LicenseModelGroup.TabIndex = 6;
            LicenseModelGroup.Text = StringTable.GetString2(610726);
            // 
            // KeyTypePicture
            // 
            GenericPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            GenericPicture.EditValue = StaticSelfHolder133.GetHelpImage();
            GenericPicture.Location = new Point(315, 140);
            GenericPicture.Name = StringTable.GetString2(610675);
            GenericPicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            GenericPicture.Properties.Appearance.Options.UseBackColor = true;
            GenericPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            GenericPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            GenericPicture.Properties.ShowMenu = false;
            GenericPicture.Size = new Size(20, 20);
            tip8.AllowHtmlText = DefaultBoolean.True;
            tip8Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
            tip8Title.Text = StringTable.GetString2(545663);
            tip8Item.LeftIndent = 6;
            tip8Item.Text = resources.GetString(StringTable.GetString2(545596));
            tip8Footer.LeftIndent = 6;
            tip8Footer.Text = StringTable.GetString2(545699);
            tip8.Items.Add(tip8Title);
            tip8.Items.Add(tip8Item);
            tip8.Items.Add(tip8Separator);
            tip8.Items.Add(tip8Footer);
            GenericPicture.SuperTip = tip8;
            GenericPicture.TabIndex = 11;
            GenericPicture.ToolTipController = ToolTips;
            GenericPicture.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // KeyPicture5
            // 
            KeyPicture5.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture5.Location = new Point(226, 104);
            KeyPicture5.Name = StringTable.GetString2(544931);
            KeyPicture5.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture5.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture5.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture5.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture5.Properties.ShowMenu = false;
            KeyPicture5.Size = new Size(20, 20);
            tip9.AllowHtmlText = DefaultBoolean.True;
            tip9Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            LicenseModelLabel.Location = new Point(11, 143);
            LicenseModelLabel.Name = StringTable.GetString2(549985);
            LicenseModelLabel.Size = new Size(70, 13);
            LicenseModelLabel.TabIndex = 9;
            LicenseModelLabel.Text = StringTable.GetString2(549968);
            // 
            // KeyTypeBox
            // 
            LicenseModelBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LicenseModelBox.Location = new Point(139, 140);
            LicenseModelBox.Name = StringTable.GetString2(549957);
            LicenseModelBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            LicenseModelBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            LicenseModelBox.Size = new Size(171, 20);
            LicenseModelBox.TabIndex = 10;
            LicenseModelBox.SelectedIndexChanged += new EventHandler(IssueLicenseClick);
            // 
            // KeyPicture6
            // 
            KeyPicture6.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture6.Location = new Point(226, 70);
            KeyPicture6.Name = StringTable.GetString2(555596);
            KeyPicture6.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture6.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture6.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture6.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture6.Properties.ShowMenu = false;
            KeyPicture6.Size = new Size(20, 20);
            tip10.AllowHtmlText = DefaultBoolean.True;
            tip10Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            KeyPicture7.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture7.Location = new Point(226, 35);
            KeyPicture7.Name = StringTable.GetString2(614478);
            KeyPicture7.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture7.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture7.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture7.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture7.Properties.ShowMenu = false;
            KeyPicture7.Size = new Size(20, 20);
            tip11.AllowHtmlText = DefaultBoolean.True;
            tip11Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            FloatingSeatsSpin.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            FloatingSeatsSpin.Location = new Point(139, 70);
            FloatingSeatsSpin.Name = StringTable.GetString2(614653);
            FloatingSeatsSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            FloatingSeatsSpin.Properties.IsFloatValue = false;
            FloatingSeatsSpin.Properties.MaskSettings.Set(StringTable.GetString2(615915), StringTable.GetString2(638940));
            FloatingSeatsSpin.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            FloatingSeatsSpin.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            FloatingSeatsSpin.Size = new Size(80, 20);
            FloatingSeatsSpin.TabIndex = 4;
            // 
            // UserCountSpin
            // 
            SeatsSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            SeatsSpin.Location = new Point(139, 105);
            SeatsSpin.Name = StringTable.GetString2(618249);
            SeatsSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            SeatsSpin.Properties.IsFloatValue = false;
            SeatsSpin.Properties.Mask.EditMask = StringTable.GetString2(638940);
            SeatsSpin.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            SeatsSpin.Size = new Size(80, 20);
            SeatsSpin.TabIndex = 7;
            // 
            // ExpiryGroup
            // 
            ExpiryGroup.Controls.Add(KeyPicture8);
            ExpiryGroup.Controls.Add(KeyPicture9);
            ExpiryGroup.Controls.Add(ExpiryDateCheck);
            ExpiryGroup.Controls.Add(ExpiryDurationCheck);
            ExpiryGroup.Controls.Add(ExpiryDateEdit);
            ExpiryGroup.Controls.Add(ExpiryDurationSpin);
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
            KeyPicture8.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture8.Location = new Point(310, 70);
            KeyPicture8.Name = StringTable.GetString2(615232);
            KeyPicture8.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture8.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture8.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture8.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture8.Properties.ShowMenu = false;
            KeyPicture8.Size = new Size(20, 20);
            tip12.AllowHtmlText = DefaultBoolean.True;
            tip12Title.Appearance.Image = StaticSelfHolder134.GetInfoImage();
            tip12Title.Appearance.Options.UseImage = true;
            tip12Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            KeyPicture9.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture9.Location = new Point(310, 36);
            KeyPicture9.Name = StringTable.GetString2(629009);
            KeyPicture9.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture9.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture9.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture9.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture9.Properties.ShowMenu = false;
            KeyPicture9.Size = new Size(20, 20);
            tip13.AllowHtmlText = DefaultBoolean.True;
            tip13Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            ExpiryDateCheck.Location = new Point(11, 70);
            ExpiryDateCheck.Name = StringTable.GetString2(638600);
            ExpiryDateCheck.Properties.Caption = StringTable.GetString2(638598);
            ExpiryDateCheck.Size = new Size(112, 20);
            ExpiryDateCheck.TabIndex = 4;
            ExpiryDateCheck.CheckedChanged += new EventHandler(OnExpiryCheckChanged);
            // 
            // DurationCheck
            // 
            ExpiryDurationCheck.Location = new Point(11, 35);
            ExpiryDurationCheck.Name = StringTable.GetString2(638564);
            ExpiryDurationCheck.Properties.Caption = StringTable.GetString2(638522);
            ExpiryDurationCheck.Size = new Size(118, 20);
            ExpiryDurationCheck.TabIndex = 0;
            ExpiryDurationCheck.CheckedChanged += new EventHandler(OnQuantityCheckChanged);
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
            ExpiryDurationSpin.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
            ExpiryDurationSpin.Location = new Point(139, 35);
            ExpiryDurationSpin.Name = StringTable.GetString2(638491);
            ExpiryDurationSpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryDurationSpin.Properties.DisplayFormat.FormatString = StringTable.GetString2(638955);
            ExpiryDurationSpin.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            ExpiryDurationSpin.Properties.EditFormat.FormatString = StringTable.GetString2(638955);
            ExpiryDurationSpin.Properties.EditFormat.FormatType = FormatType.Numeric;
            ExpiryDurationSpin.Properties.IsFloatValue = false;
            ExpiryDurationSpin.Properties.Mask.EditMask = StringTable.GetString2(638940);
            ExpiryDurationSpin.Size = new Size(58, 20);
            ExpiryDurationSpin.TabIndex = 1;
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
            KeysLayoutGroup.Items.AddRange(new BaseLayoutItem[] { KeysItem, KeysItem2, KeysItem3, KeysItem4, KeysItem5, KeysItem6, RootSplitter1, RootSplitter2 });
            KeysLayoutGroup.Name = StringTable.GetString2(601589);
            KeysLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            KeysLayoutGroup.Size = new Size(772, 618);
            KeysLayoutGroup.TextVisible = false;
            // 
            // KeysItem
            // 
            KeysItem.Control = LicenseModelGroup;
            KeysItem.CustomizationFormText = StringTable.GetString2(605190);
            KeysItem.Location = new Point(0, 30);
            KeysItem.Name = StringTable.GetString2(605190);
            KeysItem.Size = new Size(343, 205);
            KeysItem.TextSize = new Size(0, 0);
            KeysItem.TextVisible = false;
            // 
            // SummaryItem
            // 
            KeysItem2.Control = SummaryGroup;
            KeysItem2.CustomizationFormText = StringTable.GetString2(605579);
            KeysItem2.Location = new Point(343, 30);
            KeysItem2.Name = StringTable.GetString2(605549);
            KeysItem2.Size = new Size(419, 205);
            KeysItem2.Text = StringTable.GetString2(605579);
            KeysItem2.TextSize = new Size(0, 0);
            KeysItem2.TextVisible = false;
            // 
            // ExpiryItem
            // 
            KeysItem3.Control = ExpiryGroup;
            KeysItem3.CustomizationFormText = StringTable.GetString2(604873);
            KeysItem3.Location = new Point(0, 245);
            KeysItem3.Name = StringTable.GetString2(604873);
            KeysItem3.Size = new Size(343, 177);
            KeysItem3.TextSize = new Size(0, 0);
            KeysItem3.TextVisible = false;
            // 
            // IssueItem
            // 
            KeysItem4.Control = OptionsGroup;
            KeysItem4.CustomizationFormText = StringTable.GetString2(604744);
            KeysItem4.Location = new Point(343, 245);
            KeysItem4.Name = StringTable.GetString2(604744);
            KeysItem4.Size = new Size(419, 177);
            KeysItem4.TextSize = new Size(0, 0);
            KeysItem4.TextVisible = false;
            // 
            // FeatureSetItem
            // 
            KeysItem5.Control = ProductFeaturesGroup;
            KeysItem5.CustomizationFormText = StringTable.GetString2(605148);
            KeysItem5.Location = new Point(0, 432);
            KeysItem5.Name = StringTable.GetString2(605148);
            KeysItem5.Size = new Size(762, 176);
            KeysItem5.TextSize = new Size(0, 0);
            KeysItem5.TextVisible = false;
            // 
            // ProductItem
            // 
            KeysItem6.Control = ProductBox;
            KeysItem6.CustomizationFormText = StringTable.GetString2(604310);
            KeysItem6.Location = new Point(0, 0);
            KeysItem6.Name = StringTable.GetString2(604310);
            KeysItem6.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            KeysItem6.Size = new Size(762, 30);
            KeysItem6.Text = StringTable.GetString2(604632);
            KeysItem6.TextSize = new Size(37, 13);
            // 
            // LowerSplitter
            // 
            RootSplitter1.AllowHotTrack = true;
            RootSplitter1.Location = new Point(0, 422);
            RootSplitter1.Name = StringTable.GetString2(604613);
            RootSplitter1.Size = new Size(762, 10);
            // 
            // UpperSplitter
            // 
            RootSplitter2.AllowHotTrack = true;
            RootSplitter2.Location = new Point(0, 235);
            RootSplitter2.Name = StringTable.GetString2(604543);
            RootSplitter2.Size = new Size(762, 10);
            // 
            // UserData1Tab
            // 
            UserDataTab.Controls.Add(NotesPicture);
            UserDataTab.Controls.Add(UserData1Memo);
            UserDataTab.Name = StringTable.GetString2(604418);
            UserDataTab.Size = new Size(772, 618);
            UserDataTab.Text = StringTable.GetString2(647161);
            // 
            // NotesPicture
            // 
            NotesPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            NotesPicture.EditValue = StaticSelfHolder133.GetHelpImage();
            NotesPicture.Location = new Point(745, 6);
            NotesPicture.Name = StringTable.GetString2(603843);
            NotesPicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            NotesPicture.Properties.Appearance.Options.UseBackColor = true;
            NotesPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            NotesPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            NotesPicture.Properties.ShowMenu = false;
            NotesPicture.Size = new Size(24, 24);
            tip14.AllowHtmlText = DefaultBoolean.True;
            tip14Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            CommentTab.Controls.Add(KeyPicture10);
            CommentTab.Controls.Add(CommentMemo);
            CommentTab.Name = StringTable.GetString2(646933);
            CommentTab.Size = new Size(772, 618);
            CommentTab.Text = StringTable.GetString2(646328);
            // 
            // KeyPicture10
            // 
            KeyPicture10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            KeyPicture10.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture10.Location = new Point(745, 6);
            KeyPicture10.Name = StringTable.GetString2(646298);
            KeyPicture10.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture10.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture10.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture10.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture10.Properties.ShowMenu = false;
            KeyPicture10.Size = new Size(24, 24);
            tip15.AllowHtmlText = DefaultBoolean.True;
            tip15Title.Appearance.Image = StaticSelfHolder134.GetInfoImage();
            tip15Title.Appearance.Options.UseImage = true;
            tip15Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            CommentMemo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CommentMemo.Location = new Point(8, 8);
            CommentMemo.Name = StringTable.GetString2(646583);
            CommentMemo.Properties.MaxLength = 255;
            CommentMemo.Size = new Size(733, 596);
            CommentMemo.TabIndex = 60;
            // 
            // LicenseTab
            // 
            LicenseTab.Controls.Add(DetailsGroup);
            LicenseTab.Name = StringTable.GetString2(646520);
            LicenseTab.Size = new Size(772, 618);
            LicenseTab.Text = StringTable.GetString2(644674);
            // 
            // LicenseGroup
            // 
            DetailsGroup.Controls.Add(OrderStatusPicture);
            DetailsGroup.Controls.Add(OrderStatusLabel);
            DetailsGroup.Controls.Add(OrderStatusBox);
            DetailsGroup.Controls.Add(ModelPicture);
            DetailsGroup.Controls.Add(VersionCaptionLabel);
            DetailsGroup.Controls.Add(VersionBox);
            DetailsGroup.Controls.Add(FeatureLabel);
            DetailsGroup.Controls.Add(KeyPicture11);
            DetailsGroup.Controls.Add(GenericCheck);
            DetailsGroup.Location = new Point(11, 15);
            DetailsGroup.Name = StringTable.GetString2(644667);
            DetailsGroup.Size = new Size(743, 167);
            DetailsGroup.TabIndex = 0;
            DetailsGroup.Text = StringTable.GetString2(644613);
            // 
            // OrderStatusPicture
            // 
            OrderStatusPicture.EditValue = StaticSelfHolder133.GetHelpImage();
            OrderStatusPicture.Location = new Point(344, 105);
            OrderStatusPicture.Name = StringTable.GetString2(637097);
            OrderStatusPicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            OrderStatusPicture.Properties.Appearance.Options.UseBackColor = true;
            OrderStatusPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            OrderStatusPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            OrderStatusPicture.Properties.ShowMenu = false;
            OrderStatusPicture.Size = new Size(20, 20);
            tip16.AllowHtmlText = DefaultBoolean.True;
            tip16Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            ModelPicture.EditValue = StaticSelfHolder133.GetHelpImage();
            ModelPicture.Location = new Point(344, 70);
            ModelPicture.Name = StringTable.GetString2(635457);
            ModelPicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            ModelPicture.Properties.Appearance.Options.UseBackColor = true;
            ModelPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            ModelPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            ModelPicture.Properties.ShowMenu = false;
            ModelPicture.Size = new Size(20, 20);
            tip17.AllowHtmlText = DefaultBoolean.True;
            tip17Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            VersionCaptionLabel.Location = new Point(18, 70);
            VersionCaptionLabel.Name = StringTable.GetString2(635836);
            VersionCaptionLabel.Size = new Size(98, 13);
            VersionCaptionLabel.TabIndex = 3;
            VersionCaptionLabel.Text = StringTable.GetString2(635782);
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
            KeyPicture11.EditValue = StaticSelfHolder133.GetHelpImage();
            KeyPicture11.Location = new Point(344, 35);
            KeyPicture11.Name = StringTable.GetString2(642601);
            KeyPicture11.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            KeyPicture11.Properties.Appearance.Options.UseBackColor = true;
            KeyPicture11.Properties.BorderStyle = BorderStyles.NoBorder;
            KeyPicture11.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            KeyPicture11.Properties.ShowMenu = false;
            KeyPicture11.Size = new Size(20, 20);
            tip18.AllowHtmlText = DefaultBoolean.True;
            tip18Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
            tip18Title.Text = StringTable.GetString2(646718);
            tip18Item.LeftIndent = 6;
            tip18Footer.LeftIndent = 6;
            tip18Footer.Text = StringTable.GetString2(545699);
            tip18.Items.Add(tip18Title);
            tip18.Items.Add(tip18Item);
            tip18.Items.Add(tip18Separator);
            tip18.Items.Add(tip18Footer);
            KeyPicture11.SuperTip = tip18;
            KeyPicture11.TabIndex = 2;
            KeyPicture11.ToolTipController = ToolTips;
            KeyPicture11.ToolTipIconType = ToolTipIconType.Hand;
            // 
            // FeatureCheck
            // 
            GenericCheck.Location = new Point(200, 35);
            GenericCheck.Margin = new Padding(0);
            GenericCheck.Name = StringTable.GetString2(640526);
            GenericCheck.Properties.Caption = "";
            GenericCheck.Size = new Size(20, 20);
            GenericCheck.TabIndex = 1;
            GenericCheck.CheckedChanged += new EventHandler(ShowPreviewTooltip);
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
            FeaturesLayout.Controls.Add(FeaturesMemo);
            FeaturesLayout.Controls.Add(FeaturesGrid);
            FeaturesLayout.Dock = DockStyle.Fill;
            FeaturesLayout.HiddenItems.AddRange(new BaseLayoutItem[] { SearchItem });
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
            SearchButton.ImageOptions.Image = SearchImageHolder.GetImage();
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
            FeaturesMemo.Location = new Point(12, 535);
            FeaturesMemo.Name = StringTable.GetString2(635019);
            FeaturesMemo.Size = new Size(748, 71);
            FeaturesMemo.StyleController = FeaturesLayout;
            FeaturesMemo.TabIndex = 42;
            // 
            // FeaturesGrid
            // 
            FeaturesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FeaturesGrid.Location = new Point(12, 12);
            FeaturesGrid.MainView = FeaturesGridView;
            FeaturesGrid.Name = StringTable.GetString2(634937);
            FeaturesGrid.RepositoryItems.AddRange(new RepositoryItem[] { CheckRepository, SeatsRepository, TextRepository1, TextRepository2, TextRepository3, FeatureTextRepository, EnabledRepository, ExpiryDateRepository });
            FeaturesGrid.Size = new Size(748, 493);
            FeaturesGrid.TabIndex = 40;
            FeaturesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { FeaturesGridView });
            // 
            // FeaturesGridView
            // 
            FeaturesGridView.Columns.AddRange(new GridColumn[] { FeatureNameColumn, FeatureCodeColumn, FeatureEnabledColumn, FeatureValueColumn, FeatureColumn5, FeatureColumn6, FeatureColumn7, ExpiryColumn });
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
            FeatureColumn5.Caption = StringTable.GetString2(649216);
            FeatureColumn5.FieldName = StringTable.GetString2(649216);
            FeatureColumn5.Name = StringTable.GetString2(649637);
            FeatureColumn5.Width = 196;
            // 
            // FeatureIdColumn
            // 
            FeatureColumn6.Caption = StringTable.GetString2(625877);
            FeatureColumn6.FieldName = StringTable.GetString2(625877);
            FeatureColumn6.Name = StringTable.GetString2(649549);
            // 
            // FeatureTypeColumn
            // 
            FeatureColumn7.Caption = StringTable.GetString2(649519);
            FeatureColumn7.FieldName = StringTable.GetString2(649493);
            FeatureColumn7.Name = StringTable.GetString2(648881);
            FeatureColumn7.Visible = true;
            FeatureColumn7.VisibleIndex = 2;
            // 
            // FeatureExpiryColumn
            // 
            ExpiryColumn.Caption = StringTable.GetString2(630591);
            ExpiryColumn.ColumnEdit = ExpiryDateRepository;
            ExpiryColumn.DisplayFormat.FormatString = StringTable.GetString2(648810);
            ExpiryColumn.DisplayFormat.FormatType = FormatType.DateTime;
            ExpiryColumn.FieldName = StringTable.GetString2(648812);
            ExpiryColumn.Name = StringTable.GetString2(648745);
            ExpiryColumn.Visible = true;
            ExpiryColumn.VisibleIndex = 3;
            // 
            // ExpiryRepository
            // 
            ExpiryDateRepository.AutoHeight = false;
            ExpiryDateRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryDateRepository.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ExpiryDateRepository.Name = StringTable.GetString2(649162);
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
            TextRepository1.Mask.EditMask = StringTable.GetString2(648429);
            TextRepository1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            TextRepository1.Name = StringTable.GetString2(648235);
            // 
            // MaskRepository2
            // 
            TextRepository2.Mask.EditMask = StringTable.GetString2(648682);
            TextRepository2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            TextRepository2.Name = StringTable.GetString2(648621);
            // 
            // MaskRepository3
            // 
            TextRepository3.Mask.EditMask = StringTable.GetString2(648528);
            TextRepository3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            TextRepository3.Name = StringTable.GetString2(601761);
            // 
            // PasswordRepository
            // 
            FeatureTextRepository.AutoHeight = false;
            FeatureTextRepository.Name = StringTable.GetString2(601713);
            FeatureTextRepository.PasswordChar = '*';
            // 
            // SearchButtonItem
            // 
            SearchItem.Control = SearchButton;
            SearchItem.CustomizationFormText = StringTable.GetString2(601237);
            SearchItem.Location = new Point(521, 405);
            SearchItem.Name = StringTable.GetString2(601206);
            SearchItem.Size = new Size(163, 42);
            SearchItem.Text = StringTable.GetString2(554576);
            SearchItem.TextLocation = Locations.Top;
            SearchItem.TextSize = new Size(53, 13);
            // 
            // FeaturesLayoutGroup
            // 
            FeaturesLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            FeaturesLayoutGroup.GroupBordersVisible = false;
            FeaturesLayoutGroup.Items.AddRange(new BaseLayoutItem[] { FeaturesGridItem, FeaturesMemoItem, SearchSplitter });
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
            FeaturesMemoItem.Control = FeaturesMemo;
            FeaturesMemoItem.Location = new Point(0, 507);
            FeaturesMemoItem.Name = StringTable.GetString2(599580);
            FeaturesMemoItem.Size = new Size(752, 91);
            FeaturesMemoItem.Text = StringTable.GetString2(599225);
            FeaturesMemoItem.TextLocation = Locations.Top;
            FeaturesMemoItem.TextSize = new Size(53, 13);
            // 
            // FeaturesSplitter
            // 
            SearchSplitter.AllowHotTrack = true;
            SearchSplitter.Location = new Point(0, 497);
            SearchSplitter.Name = StringTable.GetString2(599207);
            SearchSplitter.Size = new Size(752, 10);
            // 
            // StatusPicture
            // 
            StatusPicture.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            StatusPicture.EditValue = StaticSelfHolder133.GetHelpImage();
            StatusPicture.Location = new Point(343, 9);
            StatusPicture.Name = StringTable.GetString2(599189);
            StatusPicture.Properties.Appearance.BackColor = SingletonHolder056.GetColor();
            StatusPicture.Properties.Appearance.Options.UseBackColor = true;
            StatusPicture.Properties.BorderStyle = BorderStyles.NoBorder;
            StatusPicture.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            StatusPicture.Properties.ShowMenu = false;
            StatusPicture.Size = new Size(24, 24);
            tip19.AllowHtmlText = DefaultBoolean.True;
            tip19Title.ImageOptions.Image = StaticSelfHolder134.GetInfoImage();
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
            RefreshButton.ImageOptions.Image = DeleteImageHolder.GetImage();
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
            FooterButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            FooterButton1.Location = new Point(612, 9);
            FooterButton1.Name = StringTable.GetString2(596701);
            FooterButton1.Size = new Size(75, 24);
            FooterButton1.TabIndex = 4;
            FooterButton1.Text = StringTable.GetString2(596644);
            FooterButton1.Click += new EventHandler(OnConfirmClick);
            // 
            // DismissButton
            // 
            FooterButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            FooterButton2.DialogResult = DialogResult.Cancel;
            FooterButton2.Location = new Point(693, 9);
            FooterButton2.Name = StringTable.GetString2(596608);
            FooterButton2.Size = new Size(75, 24);
            FooterButton2.TabIndex = 5;
            FooterButton2.Text = StringTable.GetString2(596545);
            FooterButton2.Click += new EventHandler(OnCancelClick);
            // 
            // HelpLinkButton
            // 
            FooterButton3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            FooterButton3.AutoSize = true;
            FooterButton3.ImageOptions.Image = HelpImageHolder.GetImage();
            FooterButton3.Location = new Point(515, 9);
            FooterButton3.MinimumSize = new Size(75, 24);
            FooterButton3.Name = StringTable.GetString2(609338);
            FooterButton3.Size = new Size(75, 24);
            FooterButton3.TabIndex = 3;
            FooterButton3.Text = StringTable.GetString2(609774);
            FooterButton3.Click += new EventHandler(OpenHelpLink);
            // 
            // ResetSettingsButton
            // 
            OptionsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            OptionsButton.AutoSize = true;
            OptionsButton.ImageOptions.Image = SearchImageHolder.GetImage();
            OptionsButton.Location = new Point(373, 9);
            OptionsButton.MinimumSize = new Size(0, 24);
            OptionsButton.Name = StringTable.GetString2(608538);
            OptionsButton.Size = new Size(22, 24);
            OptionsButton.TabIndex = 1;
            OptionsButton.ToolTip = StringTable.GetString2(607819);
            OptionsButton.Visible = false;
            OptionsButton.Click += new EventHandler(ResetSettings);
            // 
            // ButtonsPanel
            // 
            ButtonPanel.Controls.Add(StatusCaptionLabel);
            ButtonPanel.Controls.Add(FeaturesEditButton);
            ButtonPanel.Controls.Add(FooterButton2);
            ButtonPanel.Controls.Add(OptionsButton);
            ButtonPanel.Controls.Add(FooterButton1);
            ButtonPanel.Controls.Add(StatusPicture);
            ButtonPanel.Controls.Add(RefreshButton);
            ButtonPanel.Controls.Add(FooterButton3);
            ButtonPanel.Controls.Add(ActionsDropDown);
            ButtonPanel.Controls.Add(ExpiryTypeBox);
            ButtonPanel.Location = new Point(12, 725);
            ButtonPanel.Name = StringTable.GetString2(608236);
            ButtonPanel.Size = new Size(774, 41);
            ButtonPanel.TabIndex = 1;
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
            FeaturesEditButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            FeaturesEditButton.AutoSize = true;
            FeaturesEditButton.Location = new Point(416, 9);
            FeaturesEditButton.MinimumSize = new Size(75, 24);
            FeaturesEditButton.Name = StringTable.GetString2(608039);
            FeaturesEditButton.Size = new Size(75, 24);
            FeaturesEditButton.TabIndex = 2;
            FeaturesEditButton.Text = StringTable.GetString2(607477);
            FeaturesEditButton.Click += new EventHandler(ResetLayouts);
            // 
            // MainLayout
            // 
            RootLayout.Controls.Add(ButtonPanel);
            RootLayout.Controls.Add(HeaderPanel);
            RootLayout.Controls.Add(MainTabs);
            RootLayout.Dock = DockStyle.Fill;
            RootLayout.Location = new Point(0, 0);
            RootLayout.Name = StringTable.GetString2(635378);
            RootLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(934, 80, 447, 420);
            RootLayout.Root = RootLayoutGroup;
            RootLayout.Size = new Size(798, 768);
            RootLayout.TabIndex = 0;
            RootLayout.Text = StringTable.GetString2(635378);
            // 
            // MainLayoutGroup
            // 
            RootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            RootLayoutGroup.GroupBordersVisible = false;
            RootLayoutGroup.Items.AddRange(new BaseLayoutItem[] { RootItem1, RootItem2, RootItem3 });
            RootLayoutGroup.Name = StringTable.GetString2(601589);
            RootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 0, 0);
            RootLayoutGroup.Size = new Size(798, 768);
            RootLayoutGroup.TextVisible = false;
            // 
            // HeaderItem
            // 
            RootItem1.Control = HeaderPanel;
            RootItem1.Location = new Point(0, 0);
            RootItem1.Name = StringTable.GetString2(607351);
            RootItem1.Size = new Size(778, 76);
            RootItem1.TextSize = new Size(0, 0);
            RootItem1.TextVisible = false;
            // 
            // TabsItem
            // 
            RootItem2.Control = MainTabs;
            RootItem2.Location = new Point(0, 76);
            RootItem2.Name = StringTable.GetString2(607274);
            RootItem2.Size = new Size(778, 647);
            RootItem2.TextSize = new Size(0, 0);
            RootItem2.TextVisible = false;
            // 
            // ButtonsItem
            // 
            RootItem3.Control = ButtonPanel;
            RootItem3.Location = new Point(0, 723);
            RootItem3.MaxSize = new Size(0, 45);
            RootItem3.MinSize = new Size(104, 40);
            RootItem3.Name = StringTable.GetString2(555983);
            RootItem3.Size = new Size(778, 45);
            RootItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            RootItem3.TextSize = new Size(0, 0);
            RootItem3.TextVisible = false;
            // 
            // IssueLicenseFrm
            // 
            AcceptButton = FooterButton1;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CancelButton = FooterButton2;
            ClientSize = new Size(798, 768);
            Controls.Add(RootLayout);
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
            GeneralTab.ResumeLayout(false);
            ((ISupportInitialize)KeysLayout).EndInit();
            KeysLayout.ResumeLayout(false);
            ((ISupportInitialize)OptionsGroup).EndInit();
            OptionsGroup.ResumeLayout(false);
            OptionsGroup.PerformLayout();
            ((ISupportInitialize)MaintenanceExpiryDateEdit.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)MaintenanceExpiryDateEdit.Properties).EndInit();
            ((ISupportInitialize)OrderIdPicture.Properties).EndInit();
            ((ISupportInitialize)KeyPicture1.Properties).EndInit();
            ((ISupportInitialize)OrderIdEdit.Properties).EndInit();
            ((ISupportInitialize)MaintenancePlanCheck.Properties).EndInit();
            ((ISupportInitialize)ProductBox.Properties).EndInit();
            ((ISupportInitialize)ProductFeaturesGroup).EndInit();
            ProductFeaturesGroup.ResumeLayout(false);
            ((ISupportInitialize)KeyPicture2.Properties).EndInit();
            ((ISupportInitialize)ProductFeaturesGrid).EndInit();
            ((ISupportInitialize)ProductFeaturesView).EndInit();
            ((ISupportInitialize)SelectCheckEditor).EndInit();
            ((ISupportInitialize)SummaryGroup).EndInit();
            SummaryGroup.ResumeLayout(false);
            SummaryGroup.PerformLayout();
            ((ISupportInitialize)OrganizationLookup.Properties).EndInit();
            ((ISupportInitialize)OrganizationLookupView).EndInit();
            ((ISupportInitialize)MaintenancePicture.Properties).EndInit();
            ((ISupportInitialize)EmailLookup.Properties).EndInit();
            ((ISupportInitialize)ProductLookupView).EndInit();
            ((ISupportInitialize)BundlePicture.Properties).EndInit();
            ((ISupportInitialize)BundleIdEdit.Properties).EndInit();
            ((ISupportInitialize)KeyPicture3.Properties).EndInit();
            ((ISupportInitialize)KeyPicture4.Properties).EndInit();
            ((ISupportInitialize)AffiliateBox.Properties).EndInit();
            ((ISupportInitialize)EmailCheck.Properties).EndInit();
            ((ISupportInitialize)LicenseModelGroup).EndInit();
            LicenseModelGroup.ResumeLayout(false);
            LicenseModelGroup.PerformLayout();
            ((ISupportInitialize)GenericPicture.Properties).EndInit();
            ((ISupportInitialize)KeyPicture5.Properties).EndInit();
            ((ISupportInitialize)LicenseModelBox.Properties).EndInit();
            ((ISupportInitialize)KeyPicture6.Properties).EndInit();
            ((ISupportInitialize)KeyPicture7.Properties).EndInit();
            ((ISupportInitialize)NumKeysSpin.Properties).EndInit();
            ((ISupportInitialize)FloatingSeatsSpin.Properties).EndInit();
            ((ISupportInitialize)SeatsSpin.Properties).EndInit();
            ((ISupportInitialize)ExpiryGroup).EndInit();
            ExpiryGroup.ResumeLayout(false);
            ((ISupportInitialize)KeyPicture8.Properties).EndInit();
            ((ISupportInitialize)KeyPicture9.Properties).EndInit();
            ((ISupportInitialize)ExpiryDateCheck.Properties).EndInit();
            ((ISupportInitialize)ExpiryDurationCheck.Properties).EndInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)ExpiryDateEdit.Properties).EndInit();
            ((ISupportInitialize)ExpiryDurationSpin.Properties).EndInit();
            ((ISupportInitialize)KeysLayoutGroup).EndInit();
            ((ISupportInitialize)KeysItem).EndInit();
            ((ISupportInitialize)KeysItem2).EndInit();
            ((ISupportInitialize)KeysItem3).EndInit();
            ((ISupportInitialize)KeysItem4).EndInit();
            ((ISupportInitialize)KeysItem5).EndInit();
            ((ISupportInitialize)KeysItem6).EndInit();
            ((ISupportInitialize)RootSplitter1).EndInit();
            ((ISupportInitialize)RootSplitter2).EndInit();
            UserDataTab.ResumeLayout(false);
            ((ISupportInitialize)NotesPicture.Properties).EndInit();
            ((ISupportInitialize)UserData1Memo.Properties).EndInit();
            CommentTab.ResumeLayout(false);
            ((ISupportInitialize)KeyPicture10.Properties).EndInit();
            ((ISupportInitialize)CommentMemo.Properties).EndInit();
            LicenseTab.ResumeLayout(false);
            ((ISupportInitialize)DetailsGroup).EndInit();
            DetailsGroup.ResumeLayout(false);
            DetailsGroup.PerformLayout();
            ((ISupportInitialize)OrderStatusPicture.Properties).EndInit();
            ((ISupportInitialize)OrderStatusBox.Properties).EndInit();
            ((ISupportInitialize)ModelPicture.Properties).EndInit();
            ((ISupportInitialize)VersionBox.Properties).EndInit();
            ((ISupportInitialize)KeyPicture11.Properties).EndInit();
            ((ISupportInitialize)GenericCheck.Properties).EndInit();
            FeaturesTab.ResumeLayout(false);
            ((ISupportInitialize)FeaturesLayout).EndInit();
            FeaturesLayout.ResumeLayout(false);
            ((ISupportInitialize)FeaturesMemo.Properties).EndInit();
            ((ISupportInitialize)FeaturesGrid).EndInit();
            ((ISupportInitialize)FeaturesGridView).EndInit();
            ((ISupportInitialize)EnabledRepository).EndInit();
            ((ISupportInitialize)ExpiryDateRepository.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)ExpiryDateRepository).EndInit();
            ((ISupportInitialize)CheckRepository).EndInit();
            ((ISupportInitialize)SeatsRepository).EndInit();
            ((ISupportInitialize)TextRepository1).EndInit();
            ((ISupportInitialize)TextRepository2).EndInit();
            ((ISupportInitialize)TextRepository3).EndInit();
            ((ISupportInitialize)FeatureTextRepository).EndInit();
            ((ISupportInitialize)SearchItem).EndInit();
            ((ISupportInitialize)FeaturesLayoutGroup).EndInit();
            ((ISupportInitialize)FeaturesGridItem).EndInit();
            ((ISupportInitialize)FeaturesMemoItem).EndInit();
            ((ISupportInitialize)SearchSplitter).EndInit();
            ((ISupportInitialize)StatusPicture.Properties).EndInit();
            ((ISupportInitialize)ActionsPopupMenu).EndInit();
            ((ISupportInitialize)ActionsBarManager).EndInit();
            ((ISupportInitialize)ExpiryTypeBox.Properties).EndInit();
            ButtonPanel.ResumeLayout(false);
            ButtonPanel.PerformLayout();
            ((ISupportInitialize)RootLayout).EndInit();
            RootLayout.ResumeLayout(false);
            ((ISupportInitialize)RootLayoutGroup).EndInit();
            ((ISupportInitialize)RootItem1).EndInit();
            ((ISupportInitialize)RootItem2).EndInit();
            ((ISupportInitialize)RootItem3).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
