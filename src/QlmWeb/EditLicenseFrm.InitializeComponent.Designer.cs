namespace QlmWeb
{
    public partial class EditLicenseFrm : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLicenseFrm));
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
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            lblEmail = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            lblOrderDate = new System.Windows.Forms.Label();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            searchLookUpOrgs = new DevExpress.XtraEditors.SearchLookUpEdit();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColOrgName = new DevExpress.XtraGrid.Columns.GridColumn();
            pictureEdit3 = new DevExpress.XtraEditors.PictureEdit();
            label21 = new System.Windows.Forms.Label();
            btnRefreshCustomers = new DevExpress.XtraEditors.SimpleButton();
            pictHintLicenseModel = new DevExpress.XtraEditors.PictureEdit();
            pictHintUserGroup = new DevExpress.XtraEditors.PictureEdit();
            searchLookupCustomers = new DevExpress.XtraEditors.SearchLookUpEdit();
            searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColOrganization = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            pictHintCustomerEmail = new DevExpress.XtraEditors.PictureEdit();
            cboAffiliate = new DevExpress.XtraEditors.ComboBoxEdit();
            pictHintActivationKey = new DevExpress.XtraEditors.PictureEdit();
            pictHintRevokeLicense = new DevExpress.XtraEditors.PictureEdit();
            lblOrderStatus = new DevExpress.XtraEditors.LabelControl();
            txtActivationKey = new DevExpress.XtraEditors.TextEdit();
            cboLicenseModel = new DevExpress.XtraEditors.ComboBoxEdit();
            chkDisabledLicense = new DevExpress.XtraEditors.CheckEdit();
            pictureEdit9 = new DevExpress.XtraEditors.PictureEdit();
            cboComputerType = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            pictHintComputerName = new DevExpress.XtraEditors.PictureEdit();
            pictHintComputerID = new DevExpress.XtraEditors.PictureEdit();
            pictHintComputerKey = new DevExpress.XtraEditors.PictureEdit();
            txtComputerName = new DevExpress.XtraEditors.TextEdit();
            txtComputerId = new DevExpress.XtraEditors.TextEdit();
            txtComputerBoundKey = new DevExpress.XtraEditors.TextEdit();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            chkSyncLicenses = new DevExpress.XtraEditors.CheckEdit();
            pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            spinMaxReleasePeriod = new DevExpress.XtraEditors.SpinEdit();
            label20 = new System.Windows.Forms.Label();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            spinMaxReleaseCount = new DevExpress.XtraEditors.SpinEdit();
            label19 = new System.Windows.Forms.Label();
            pictHintActivationCount = new DevExpress.XtraEditors.PictureEdit();
            pictHintFloatingSeats = new DevExpress.XtraEditors.PictureEdit();
            pictHintAvailableLicenses = new DevExpress.XtraEditors.PictureEdit();
            pictHintNumberOfLicenses = new DevExpress.XtraEditors.PictureEdit();
            spinActivationCount = new DevExpress.XtraEditors.SpinEdit();
            label9 = new System.Windows.Forms.Label();
            spinFloatingSeats = new DevExpress.XtraEditors.SpinEdit();
            spinAvailableLicenses = new DevExpress.XtraEditors.SpinEdit();
            spinNumberOfLicenses = new DevExpress.XtraEditors.SpinEdit();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            btnGenerateBundleID = new DevExpress.XtraEditors.SimpleButton();
            pictHintBundleID = new DevExpress.XtraEditors.PictureEdit();
            txtBundleID = new DevExpress.XtraEditors.TextEdit();
            label17 = new System.Windows.Forms.Label();
            pictHintSubscriptionID = new DevExpress.XtraEditors.PictureEdit();
            pictHintOrderID = new DevExpress.XtraEditors.PictureEdit();
            pictHintMaintenancePlan = new DevExpress.XtraEditors.PictureEdit();
            pictHintOrderDate = new DevExpress.XtraEditors.PictureEdit();
            maskReceiptID = new DevExpress.XtraEditors.TextEdit();
            dateOrderDate = new DevExpress.XtraEditors.DateEdit();
            maskOrderID = new DevExpress.XtraEditors.TextEdit();
            chkMaintenancePlan = new DevExpress.XtraEditors.CheckEdit();
            dateMaintenanceRenewal = new DevExpress.XtraEditors.DateEdit();
            grpUserData = new DevExpress.XtraEditors.GroupControl();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemLicenseKeys = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemLicenseType = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemOrderDate = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemAdditionalData = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            groupControlApply = new DevExpress.XtraEditors.GroupControl();
            btnTutorial = new DevExpress.XtraEditors.SimpleButton();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPageMain = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPageFeatures = new DevExpress.XtraTab.XtraTabPage();
            grpFeatures = new DevExpress.XtraEditors.GroupControl();
            gridControlFeatures = new DevExpress.XtraGrid.GridControl();
            gridViewFeatures = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColFeaturesSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridColFeaturesName = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColFeaturesSet = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColFeaturesID = new DevExpress.XtraGrid.Columns.GridColumn();
            xtraTabPageUserData = new DevExpress.XtraTab.XtraTabPage();
            treeListUserData = new DevExpress.XtraTreeList.TreeList();
            colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            radioGroupUserData = new DevExpress.XtraEditors.RadioGroup();
            txtUserData1 = new DevExpress.XtraEditors.MemoEdit();
            xtraTabPageComments = new DevExpress.XtraTab.XtraTabPage();
            lblMaxCharsComments = new DevExpress.XtraEditors.LabelControl();
            txtComment = new DevExpress.XtraEditors.MemoEdit();
            xtraTabPageAdvanced = new DevExpress.XtraTab.XtraTabPage();
            groupControl5 = new DevExpress.XtraEditors.GroupControl();
            pictHintEngineVersion = new DevExpress.XtraEditors.PictureEdit();
            lblEngineVersion = new DevExpress.XtraEditors.LabelControl();
            cboVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            pictureEdit6 = new DevExpress.XtraEditors.PictureEdit();
            pictureEdit5 = new DevExpress.XtraEditors.PictureEdit();
            pictureEdit4 = new DevExpress.XtraEditors.PictureEdit();
            spinSubscriptionDuration = new DevExpress.XtraEditors.SpinEdit();
            label23 = new System.Windows.Forms.Label();
            txtLegacyKey = new DevExpress.XtraEditors.TextEdit();
            label18 = new System.Windows.Forms.Label();
            pictHintGenericLicense = new DevExpress.XtraEditors.PictureEdit();
            pictHintOrderStatus = new DevExpress.XtraEditors.PictureEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            cboOrderStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            label5 = new System.Windows.Forms.Label();
            chkGenericLicense = new DevExpress.XtraEditors.CheckEdit();
            txtFloatingLicenseLocation = new DevExpress.XtraEditors.TextEdit();
            label10 = new System.Windows.Forms.Label();
            xtraTabPageProductProperties = new DevExpress.XtraTab.XtraTabPage();
            layoutControlCustomProperties = new DevExpress.XtraLayout.LayoutControl();
            btnRefreshProductProperties = new DevExpress.XtraEditors.SimpleButton();
            textEditProductPropertiesDescription = new DevExpress.XtraEditors.MemoEdit();
            gridProductProperties = new DevExpress.XtraGrid.GridControl();
            gridViewProductProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumnPropertyCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPropertyName = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPropertyType = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemPropertyDataType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            gridColumnPropertyDefaultValue = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPropertyHelp = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPropertyID = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPropertyValue = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumnPropertyExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            repositoryItemPassword = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemProductPropIPAddress = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemProductPropIPSubnet = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemProductPropCSV = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            xtraTabPageLicenseFile = new DevExpress.XtraTab.XtraTabPage();
            groupControl4 = new DevExpress.XtraEditors.GroupControl();
            pictureEdit7 = new DevExpress.XtraEditors.PictureEdit();
            btnCreateProductPropertiesFile = new DevExpress.XtraEditors.SimpleButton();
            pictureEdit10 = new DevExpress.XtraEditors.PictureEdit();
            btnCreateLicenseFile = new DevExpress.XtraEditors.SimpleButton();
            pictureEdit13 = new DevExpress.XtraEditors.PictureEdit();
            pictureEdit8 = new DevExpress.XtraEditors.PictureEdit();
            label22 = new System.Windows.Forms.Label();
            btnBrowseLicenseFile = new DevExpress.XtraEditors.SimpleButton();
            txtLicenseFile = new DevExpress.XtraEditors.TextEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            xtraTabPageComputerProperties = new DevExpress.XtraTab.XtraTabPage();
            btnDeleteComputer = new DevExpress.XtraEditors.SimpleButton();
            btnClearComputerProperties = new DevExpress.XtraEditors.SimpleButton();
            label16 = new System.Windows.Forms.Label();
            radioGroupComputerProperties = new DevExpress.XtraEditors.RadioGroup();
            gridControlComputerProperties = new DevExpress.XtraGrid.GridControl();
            gridViewComputerProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColComputerID = new DevExpress.XtraGrid.Columns.GridColumn();
            xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            panelFooter = new System.Windows.Forms.Panel();
            layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItemTab = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemFooter = new DevExpress.XtraLayout.LayoutControlItem();
            saveLicenseFileDialog = new System.Windows.Forms.SaveFileDialog();
            imageCollectionGridNavigator = new DevExpress.Utils.ImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(searchLookUpOrgs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintLicenseModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintUserGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(searchLookupCustomers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(searchLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintCustomerEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboAffiliate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintActivationKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintRevokeLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtActivationKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboLicenseModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkDisabledLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboComputerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintComputerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintComputerID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintComputerKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtComputerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtComputerId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtComputerBoundKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkSyncLicenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinMaxReleasePeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinMaxReleaseCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintActivationCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintFloatingSeats.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintAvailableLicenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintNumberOfLicenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinActivationCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinFloatingSeats.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinAvailableLicenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinNumberOfLicenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictHintBundleID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtBundleID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintSubscriptionID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintOrderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintMaintenancePlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintOrderDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(maskReceiptID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateOrderDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateOrderDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(maskOrderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkMaintenancePlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateMaintenanceRenewal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateMaintenanceRenewal.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpUserData)).BeginInit();
            grpUserData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemLicenseKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemLicenseType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemOrderDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemAdditionalData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPageMain.SuspendLayout();
            xtraTabPageFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpFeatures)).BeginInit();
            grpFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            xtraTabPageUserData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(treeListUserData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioGroupUserData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtUserData1.Properties)).BeginInit();
            xtraTabPageComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtComment.Properties)).BeginInit();
            xtraTabPageAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
            groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictHintEngineVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinSubscriptionDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtLegacyKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintGenericLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictHintOrderStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cboOrderStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkGenericLicense.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFloatingLicenseLocation.Properties)).BeginInit();
            xtraTabPageProductProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlCustomProperties)).BeginInit();
            layoutControlCustomProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEditProductPropertiesDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridProductProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewProductProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPropertyDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProductPropIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProductPropIPSubnet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProductPropCSV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            xtraTabPageLicenseFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).BeginInit();
            groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtLicenseFile.Properties)).BeginInit();
            xtraTabPageComputerProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupComputerProperties.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlComputerProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewComputerProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl2)).BeginInit();
            panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl2)).BeginInit();
            layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItemFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollectionGridNavigator)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(16, 33);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(79, 13);
            label1.TabIndex = 0;
            label1.Text = "&Activation key:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 63);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(105, 13);
            label2.TabIndex = 6;
            label2.Text = "&Computer Identifier:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(8, 32);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(112, 13);
            label4.TabIndex = 3;
            label4.Text = "&Computer Bound Key:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(16, 33);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(104, 13);
            label6.TabIndex = 4;
            label6.Text = "&Number of Licenses:";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(16, 94);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(79, 13);
            label14.TabIndex = 10;
            label14.Text = "&Floating Seats:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(16, 183);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(85, 13);
            label3.TabIndex = 0;
            label3.Text = "&Revoke License:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(16, 64);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(97, 13);
            label8.TabIndex = 7;
            label8.Text = "&Available Licenses:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(8, 93);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(88, 13);
            label7.TabIndex = 9;
            label7.Text = "&Computer Name:";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(16, 64);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(88, 13);
            lblEmail.TabIndex = 0;
            lblEmail.Text = "&Customer E-mail:";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(16, 123);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(65, 13);
            label11.TabIndex = 3;
            label11.Text = "&User Group:";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(14, 92);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(53, 13);
            label12.TabIndex = 6;
            label12.Text = "&Order ID:";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(14, 120);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(83, 13);
            label13.TabIndex = 9;
            label13.Text = "&Subscription ID:";
            // 
            // lblOrderDate
            // 
            lblOrderDate.AutoSize = true;
            lblOrderDate.Location = new System.Drawing.Point(14, 30);
            lblOrderDate.Name = "lblOrderDate";
            lblOrderDate.Size = new System.Drawing.Size(65, 13);
            lblOrderDate.TabIndex = 0;
            lblOrderDate.Text = "&Order Date:";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(searchLookUpOrgs);
            groupControl1.Controls.Add(pictureEdit3);
            groupControl1.Controls.Add(label21);
            groupControl1.Controls.Add(btnRefreshCustomers);
            groupControl1.Controls.Add(pictHintLicenseModel);
            groupControl1.Controls.Add(pictHintUserGroup);
            groupControl1.Controls.Add(searchLookupCustomers);
            groupControl1.Controls.Add(pictHintCustomerEmail);
            groupControl1.Controls.Add(cboAffiliate);
            groupControl1.Controls.Add(pictHintActivationKey);
            groupControl1.Controls.Add(lblEmail);
            groupControl1.Controls.Add(pictHintRevokeLicense);
            groupControl1.Controls.Add(label11);
            groupControl1.Controls.Add(lblOrderStatus);
            groupControl1.Controls.Add(txtActivationKey);
            groupControl1.Controls.Add(label1);
            groupControl1.Controls.Add(cboLicenseModel);
            groupControl1.Controls.Add(label3);
            groupControl1.Controls.Add(chkDisabledLicense);
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(440, 266);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "License Keys";
            // 
            // searchLookUpOrgs
            // 
            searchLookUpOrgs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            searchLookUpOrgs.Location = new System.Drawing.Point(110, 90);
            searchLookUpOrgs.Name = "searchLookUpOrgs";
            searchLookUpOrgs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            searchLookUpOrgs.Properties.NullText = "None";
            searchLookUpOrgs.Properties.PopupView = gridView1;
            searchLookUpOrgs.Size = new System.Drawing.Size(269, 20);
            searchLookUpOrgs.TabIndex = 72;
            searchLookUpOrgs.EditValueChanged += new System.EventHandler(this.searchLookUpOrgs_EditValueChanged);
            // 
            // gridView1
            // 
            gridView1.Appearance.FooterPanel.Options.UseTextOptions = true;
            gridView1.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColOrgName });
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColOrgName
            // 
            gridColOrgName.Caption = "Organization Name";
            gridColOrgName.FieldName = "OrganizationName";
            gridColOrgName.Name = "gridColOrgName";
            gridColOrgName.Visible = true;
            gridColOrgName.VisibleIndex = 0;
            // 
            // pictureEdit3
            // 
            pictureEdit3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pictureEdit3.EditValue = QlmWeb.Properties.Resources.ImageResource107;
            pictureEdit3.Location = new System.Drawing.Point(413, 92);
            pictureEdit3.Name = "pictureEdit3";
            pictureEdit3.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureEdit3.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit3.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEdit3.Properties.ShowMenu = false;
            pictureEdit3.Size = new System.Drawing.Size(20, 20);
            // 
            // toolTipTitleItem1
            // 
            toolTipTitleItem1.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem1.Text = "Organization";
            // 
            // toolTipItem1
            // 
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Associate the license to an organization.";
            // 
            // toolTipTitleItem2
            // 
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Applies To: QLM Pro and QLM Enterprise";
            // 
            // superToolTip1
            // 
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            pictureEdit3.SuperTip = superToolTip1;
            pictureEdit3.TabIndex = 71;
            pictureEdit3.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(16, 93);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(72, 13);
            label21.TabIndex = 69;
            label21.Text = "&Organization:";
            // 
            // btnRefreshCustomers
            // 
            btnRefreshCustomers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnRefreshCustomers.AutoSize = true;
            btnRefreshCustomers.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource155;
            btnRefreshCustomers.Location = new System.Drawing.Point(385, 62);
            btnRefreshCustomers.Name = "btnRefreshCustomers";
            btnRefreshCustomers.Size = new System.Drawing.Size(22, 22);
            btnRefreshCustomers.TabIndex = 2;
            btnRefreshCustomers.Click += btnRefreshCustomers_Click;
            // 
            // pictHintLicenseModel
            // 
            pictHintLicenseModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pictHintLicenseModel.EditValue = QlmWeb.Properties.Resources.ImageResource107;
            pictHintLicenseModel.Location = new System.Drawing.Point(413, 152);
            pictHintLicenseModel.Name = "pictHintLicenseModel";
            pictHintLicenseModel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictHintLicenseModel.Properties.Appearance.Options.UseBackColor = true;
            pictHintLicenseModel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictHintLicenseModel.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictHintLicenseModel.Properties.ShowMenu = false;
            pictHintLicenseModel.Size = new System.Drawing.Size(20, 20);
            // 
            // toolTipTitleItem3
            // 
            toolTipTitleItem3.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem3.Text = "License Model";
            // 
            // toolTipItem2
            // 
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
            // 
            // toolTipTitleItem4
            // 
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Applies To: QLM Pro and QLM Enterprise";
            // 
            // superToolTip2
            // 
            superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem2);
            superToolTip2.Items.Add(toolTipTitleItem4);
            pictHintLicenseModel.SuperTip = superToolTip2;
            pictHintLicenseModel.TabIndex = 14;
            pictHintLicenseModel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // pictHintUserGroup
            // 
            pictHintUserGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pictHintUserGroup.EditValue = QlmWeb.Properties.Resources.ImageResource107;
            pictHintUserGroup.Location = new System.Drawing.Point(414, 120);
            pictHintUserGroup.Name = "pictHintUserGroup";
            pictHintUserGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictHintUserGroup.Properties.Appearance.Options.UseBackColor = true;
            pictHintUserGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictHintUserGroup.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictHintUserGroup.Properties.ShowMenu = false;
            pictHintUserGroup.Size = new System.Drawing.Size(20, 20);
            // 
            // toolTipTitleItem5
            // 
            toolTipTitleItem5.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem5.Text = "User Group";
            // 
            // toolTipItem3
            // 
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = resources.GetString("toolTipItem3.Text");
            // 
            // toolTipTitleItem6
            // 
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "Applies To: QLM Pro and QLM Enterprise";
            // 
            // superToolTip3
            // 
            superToolTip3.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem3);
            superToolTip3.Items.Add(toolTipTitleItem6);
            pictHintUserGroup.SuperTip = superToolTip3;
            pictHintUserGroup.TabIndex = 5;
            pictHintUserGroup.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // searchLookupCustomers
            // 
            searchLookupCustomers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            searchLookupCustomers.Location = new System.Drawing.Point(110, 60);
            searchLookupCustomers.Name = "searchLookupCustomers";
            searchLookupCustomers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            searchLookupCustomers.Properties.NullText = "None";
            searchLookupCustomers.Properties.PopupView = searchLookUpEdit1View;
            searchLookupCustomers.Size = new System.Drawing.Size(269, 20);
            searchLookupCustomers.TabIndex = 1;
            searchLookupCustomers.EditValueChanged += new System.EventHandler(searchLookupCustomers_EditValueChanged);
            // 
            // searchLookUpEdit1View
            // 
            searchLookUpEdit1View.Appearance.FooterPanel.Options.UseTextOptions = true;
            searchLookUpEdit1View.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColEmail, gridColFullName, gridColOrganization, gridColCompany });
            searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // gridColEmail
            // 
            gridColEmail.Caption = "Email";
            gridColEmail.FieldName = "Email";
            gridColEmail.Name = "gridColEmail";
            gridColEmail.Visible = true;
            gridColEmail.VisibleIndex = 0;
            // 
            // gridColFullName
            // 
            gridColFullName.Caption = "FullName";
            gridColFullName.FieldName = "FullName";
            gridColFullName.Name = "gridColFullName";
            gridColFullName.Visible = true;
            gridColFullName.VisibleIndex = 1;
            // 
            // gridColOrganization
            // 
            gridColOrganization.Caption = "Organization";
            gridColOrganization.FieldName = "OrganizationName";
            gridColOrganization.Name = "gridColOrganization";
            gridColOrganization.Visible = true;
            gridColOrganization.VisibleIndex = 2;
            // 
            // gridColCompany
            // 
            gridColCompany.Caption = "Company";
            gridColCompany.FieldName = "Company";
            gridColCompany.Name = "gridColCompany";
            gridColCompany.Visible = true;
            gridColCompany.VisibleIndex = 3;
            // 
            // pictHintCustomerEmail
            // 
            pictHintCustomerEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pictHintCustomerEmail.EditValue = QlmWeb.Properties.Resources.ImageResource107;
            pictHintCustomerEmail.Location = new System.Drawing.Point(413, 62);
            pictHintCustomerEmail.Name = "pictHintCustomerEmail";
            pictHintCustomerEmail.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictHintCustomerEmail.Properties.Appearance.Options.UseBackColor = true;
            pictHintCustomerEmail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictHintCustomerEmail.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictHintCustomerEmail.Properties.ShowMenu = false;
            pictHintCustomerEmail.Size = new System.Drawing.Size(20, 20);
            // 
            // toolTipTitleItem7
            // 
            toolTipTitleItem7.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem7.Text = "Customer Email";
            // 
            // toolTipItem4
            // 
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Associate a customer to this license key. \r\n\r\nIf you do not know the customer at this point in  time, you can associate a customer to this license key later on.";
            // 
            // toolTipTitleItem8
            // 
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = "Applies To: QLM Pro and QLM Enterprise";
            // 
            // superToolTip4
            // 
            superToolTip4.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem4);
            superToolTip4.Items.Add(toolTipTitleItem8);
            pictHintCustomerEmail.SuperTip = superToolTip4;
            pictHintCustomerEmail.TabIndex = 68;
            pictHintCustomerEmail.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // cboAffiliate
            // 
            cboAffiliate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboAffiliate.Location = new System.Drawing.Point(111, 120);
            cboAffiliate.Name = "cboAffiliate";
            cboAffiliate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboAffiliate.Properties.Sorted = true;
            cboAffiliate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboAffiliate.Size = new System.Drawing.Size(268, 20);
            cboAffiliate.TabIndex = 4;
            // 
            // pictHintActivationKey
            // 
            pictHintActivationKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pictHintActivationKey.EditValue = QlmWeb.Properties.Resources.ImageResource107;
            pictHintActivationKey.Location = new System.Drawing.Point(414, 29);
            pictHintActivationKey.Name = "pictHintActivationKey";
            pictHintActivationKey.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictHintActivationKey.Properties.Appearance.Options.UseBackColor = true;
            pictHintActivationKey.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictHintActivationKey.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictHintActivationKey.Properties.ShowMenu = false;
            pictHintActivationKey.Size = new System.Drawing.Size(20, 20);
            // 
            // toolTipTitleItem9
            // 
            toolTipTitleItem9.Appearance.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem9.Appearance.Options.UseImage = true;
            toolTipTitleItem9.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem9.Text = "Activation Key";
            // 
            // toolTipItem5
            // 
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "The Activation Key associated to this order.\r\n";
            // 
            // toolTipTitleItem10
            // 
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = "Applies To: QLM Pro and QLM Enterprise";
            // 
            // superToolTip5
            // 
            superToolTip5.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipSeparatorItem5);
            superToolTip5.Items.Add(toolTipTitleItem10);
            pictHintActivationKey.SuperTip = superToolTip5;
            pictHintActivationKey.TabIndex = 2;
            pictHintActivationKey.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // pictHintRevokeLicense
            // 
            pictHintRevokeLicense.EditValue = QlmWeb.Properties.Resources.ImageResource107;
            pictHintRevokeLicense.Location = new System.Drawing.Point(147, 181);
            pictHintRevokeLicense.Name = "pictHintRevokeLicense";
            pictHintRevokeLicense.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictHintRevokeLicense.Properties.Appearance.Options.UseBackColor = true;
            pictHintRevokeLicense.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictHintRevokeLicense.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictHintRevokeLicense.Properties.ShowMenu = false;
            pictHintRevokeLicense.Size = new System.Drawing.Size(20, 20);
            // 
            // toolTipTitleItem11
            // 
            toolTipTitleItem11.ImageOptions.Image = QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem11.Text = "Revoke License";
            // 
            // toolTipItem6
            // 
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = resources.GetString("toolTipItem6.Text");
            // 
            // toolTipTitleItem12
            // 
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = "Applies To: QLM Pro and QLM Enterprise";
            // 
            // superToolTip6
            // 
            superToolTip6.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            superToolTip6.Items.Add(toolTipTitleItem11);
            superToolTip6.Items.Add(toolTipItem6);
            superToolTip6.Items.Add(toolTipSeparatorItem6);
            superToolTip6.Items.Add(toolTipTitleItem12);
            pictHintRevokeLicense.SuperTip = superToolTip6;
            pictHintRevokeLicense.TabIndex = 3;
            pictHintRevokeLicense.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // lblOrderStatus
            // 
            lblOrderStatus.Location = new System.Drawing.Point(16, 153);
            lblOrderStatus.Name = "lblOrderStatus";
            lblOrderStatus.Size = new System.Drawing.Size(70, 13);
            lblOrderStatus.TabIndex = 12;
            lblOrderStatus.Text = "&License Model:";
            // 
            // txtActivationKey
            // 
            txtActivationKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtActivationKey.Location = new System.Drawing.Point(110, 30);
            txtActivationKey.Name = "txtActivationKey";
            txtActivationKey.Size = new System.Drawing.Size(301, 20);
            txtActivationKey.TabIndex = 1;
            // 
            // cboLicenseModel
            // 
            cboLicenseModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboLicenseModel.Location = new System.Drawing.Point(110, 150);
            cboLicenseModel.Name = "cboLicenseModel";
            cboLicenseModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboLicenseModel.Properties.Sorted = true;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
