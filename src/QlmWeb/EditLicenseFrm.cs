/*
 * Shows one license record in an editing dialog and hands the edits back when the user confirms.
 * The data-connection constructor fills every editor from the given LicenseInfo. It also fills the
 * lookup lists for affiliates, license models, computer types, order statuses, customers and
 * organizations, then loads the product's features and properties. Each list is filled before its
 * current value is selected. The OK handler validates the input, saves the layout, applies the
 * license and closes with DialogResult.OK. Cancel saves the layout and closes without applying
 * anything.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
using QlmWeb.Properties;
using System;
using System.Data;
using System.Windows.Forms;

namespace QlmWeb
{
    public partial class EditLicenseFrm : XtraForm
    {
        string licenseInfo = String.Empty;
        /// <summary>
        /// Set at the end of the data-connection constructor to the email the license had when
        /// loaded, so the starting customer stays on record after the lookup changes.
        /// </summary>
        string originalEmail = String.Empty;
        /// <summary>
        /// Filled for the engine version passed to the constructor. It supplies the license-model
        /// combo items and resolves the license's current model.
        /// </summary>
        QlmLicenseModelMgr licenseModelMgr = new QlmLicenseModelMgr();
        /// <summary>
        /// Starts true and is cleared only when a non-empty license email, after being set on the
        /// customer lookup, is not what the lookup displays.
        /// </summary>
        bool emailFoundInCache = true;
        /// <summary>
        /// Holds the LicenseInfo object passed to the data-connection constructor; the other
        /// constructor leaves the empty instance created here.
        /// </summary>
        LicenseInfo originalLicenseInfo = new LicenseInfo();
        QlmComputerPropertyMgr computerPropertyMgr = new QlmComputerPropertyMgr(null);
        const string THIS_MODULE = "EditLicenseFrm";
        IsQueriesMgr queriesMgr = null;
        QlmUserGroupMgr affiliatesMgr = null;
        bool orderDateModified = false;
        int originalNumLicenses = -1;
        int originalAvailableLicenses = -1;
        QlmProduct product = null;
        QlmProductProperties productProperties = null;
        Type dateTimeType = null;
        bool organizationWasExplicitlySet = false;
        QlmDataConnection dataConnection = null;
        bool computerPropertiesModified = false;
        bool ignoreValueChangedEvent = false;
        object jsonUserdata = null;

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label11;
        System.Windows.Forms.Label label12;
        System.Windows.Forms.Label label13;
        System.Windows.Forms.Label lblOrderDate;
        System.Windows.Forms.Label lblEmail;
        System.Windows.Forms.Label label14;
        GroupControl groupControl1;
        TextEdit txtComputerName;
        TextEdit txtComputerId;
        TextEdit txtComputerBoundKey;
        TextEdit txtActivationKey;
        GroupControl groupControl2;
        CheckEdit chkDisabledLicense;
        GroupControl groupControl3;
        TextEdit maskReceiptID;
        DateEdit dateOrderDate;
        TextEdit maskOrderID;
        CheckEdit chkMaintenancePlan;
        DateEdit dateMaintenanceRenewal;
        GroupControl grpUserData;
        LayoutControl layoutControl1;
        LayoutControlGroup layoutControlGroup1;
        LayoutControlItem layoutControlItemLicenseKeys;
        LayoutControlItem layoutControlItemLicenseType;
        LayoutControlItem layoutControlItemAdditionalData;
        SimpleButton btnTutorial;
        SimpleButton btnOk;
        SimpleButton btnCancel;
        ComboBoxEdit cboAffiliate;
        GroupControl groupControlApply;
        ErrorProvider errorProvider1;
        XtraTabControl xtraTabControl1;
        XtraTabControl xtraTabControl2;
        XtraTabPage xtraTabPageMain;
        XtraTabPage xtraTabPageAdvanced;
        TextEdit txtFloatingLicenseLocation;
        System.Windows.Forms.Label label10;
        LabelControl lblOrderStatus;
        ComboBoxEdit cboLicenseModel;
        CheckEdit chkGenericLicense;
        System.Windows.Forms.Label label5;
        GroupControl groupControl5;
        XtraTabPage xtraTabPageComments;
        MemoEdit txtComment;
        LayoutControlItem layoutControlItemOrderDate;
        XtraTabPage xtraTabPageUserData;
        MemoEdit txtUserData1;
        SpinEdit spinActivationCount;
        System.Windows.Forms.Label label9;
        SpinEdit spinFloatingSeats;
        SpinEdit spinAvailableLicenses;
        SpinEdit spinNumberOfLicenses;
        XtraTabPage xtraTabPageFeatures;
        GroupControl grpFeatures;
        GridControl gridControlFeatures;
        GridView gridViewFeatures;
        RepositoryItemCheckEdit repositoryItemCheckEdit1;
        XtraTabPage xtraTabPageProductProperties;
        LayoutControl layoutControlCustomProperties;
        LayoutControlGroup layoutControlGroup2;
        GridControl gridProductProperties;
        GridView gridViewProductProperties;
        GridColumn gridColumnPropertyCategory;
        GridColumn gridColumnPropertyName;
        GridColumn gridColumnPropertyType;
        GridColumn gridColumnPropertyDefaultValue;
        GridColumn gridColumnPropertyHelp;
        GridColumn gridColumnPropertyID;
        GridColumn gridColumnPropertyValue;
        GridColumn gridColumnPropertyExpiryDate;
        RepositoryItemComboBox repositoryItemPropertyDataType;
        RepositoryItemCheckEdit repositoryItemCheckEdit3;
        RepositoryItemSpinEdit repositoryItemSpinEdit1;
        RepositoryItemTextEdit repositoryItemPassword;
        RepositoryItemTextEdit repositoryItemProductPropIPAddress;
        RepositoryItemTextEdit repositoryItemProductPropIPSubnet;
        RepositoryItemTextEdit repositoryItemProductPropCSV;
        LayoutControlItem layoutControlItem1;
        MemoEdit textEditProductPropertiesDescription;
        LayoutControlItem layoutControlItemDescription;
        LayoutControl layoutControl2;
        System.Windows.Forms.Panel panelFooter;
        LayoutControlGroup layoutControlGroup3;
        LayoutControlItem layoutControlItemTab;
        LayoutControlItem layoutControlItemFooter;
        PictureEdit pictHintLicenseModel;
        PictureEdit pictHintComputerName;
        PictureEdit pictHintComputerID;
        PictureEdit pictHintComputerKey;
        PictureEdit pictHintActivationKey;
        PictureEdit pictHintActivationCount;
        PictureEdit pictHintFloatingSeats;
        PictureEdit pictHintAvailableLicenses;
        PictureEdit pictHintNumberOfLicenses;
        PictureEdit pictHintRevokeLicense;
        PictureEdit pictHintSubscriptionID;
        PictureEdit pictHintOrderID;
        PictureEdit pictHintMaintenancePlan;
        PictureEdit pictHintOrderDate;
        PictureEdit pictHintUserGroup;
        PictureEdit pictHintCustomerEmail;
        PictureEdit pictHintBundleID;
        TextEdit txtBundleID;
        System.Windows.Forms.Label label17;
        SimpleButton btnGenerateBundleID;
        RepositoryItemDateEdit repositoryItemDateEdit1;
        PictureEdit pictureEdit9;
        ComboBoxEdit cboComputerType;
        LabelControl labelControl10;
        PictureEdit pictHintOrderStatus;
        LabelControl labelControl1;
        ComboBoxEdit cboOrderStatus;
        PictureEdit pictHintGenericLicense;
        TextEdit txtLegacyKey;
        System.Windows.Forms.Label label18;
        SearchLookUpEdit searchLookupCustomers;
        GridView searchLookUpEdit1View;
        SimpleButton btnRefreshCustomers;
        SimpleButton btnRefreshProductProperties;
        LayoutControlItem layoutControlItem2;
        SplitterItem splitterItem1;
        PictureEdit pictureEdit2;
        SpinEdit spinMaxReleasePeriod;
        System.Windows.Forms.Label label20;
        PictureEdit pictureEdit1;
        SpinEdit spinMaxReleaseCount;
        System.Windows.Forms.Label label19;
        PictureEdit pictureEdit3;
        System.Windows.Forms.Label label21;
        SearchLookUpEdit searchLookUpOrgs;
        GridView gridView1;
        LabelControl lblMaxCharsComments;
        XtraTabPage xtraTabPageLicenseFile;
        SimpleButton btnCreateProductPropertiesFile;
        SimpleButton btnCreateLicenseFile;
        System.Windows.Forms.Label label22;
        PictureEdit pictureEdit8;
        SimpleButton btnBrowseLicenseFile;
        TextEdit txtLicenseFile;
        LabelControl labelControl9;
        SaveFileDialog saveLicenseFileDialog;
        PictureEdit pictureEdit6;
        PictureEdit pictureEdit5;
        PictureEdit pictureEdit4;
        SpinEdit spinSubscriptionDuration;
        System.Windows.Forms.Label label23;
        CheckEdit chkSyncLicenses;
        XtraTabPage xtraTabPageComputerProperties;
        GridControl gridControlComputerProperties;
        GridView gridViewComputerProperties;
        System.Windows.Forms.Label label16;
        RadioGroup radioGroupComputerProperties;
        GridColumn gridColComputerID;
        ImageCollection imageCollectionGridNavigator;
        SimpleButton btnClearComputerProperties;
        GridColumn gridColOrgName;
        GridColumn gridColEmail;
        GridColumn gridColFullName;
        GridColumn gridColOrganization;
        GridColumn gridColCompany;
        GridColumn gridColFeaturesSelected;
        GridColumn gridColFeaturesName;
        GridColumn gridColFeaturesSet;
        GridColumn gridColFeaturesID;
        SimpleButton btnDeleteComputer;
        RadioGroup radioGroupUserData;
        TreeList treeListUserData;
        TreeListColumn colName;
        GroupControl groupControl4;
        PictureEdit pictureEdit7;
        PictureEdit pictureEdit10;
        PictureEdit pictureEdit13;
        SplitterItem splitterItem2;
        PictureEdit pictHintEngineVersion;
        LabelControl lblEngineVersion;
        ComboBoxEdit cboVersion;

        /// <summary>
        /// Only stores the queries manager and builds the controls; no editor is filled, and
        /// dataConnection, product and productProperties stay null.
        /// </summary>
        public EditLicenseFrm(IsQueriesMgr queriesMgr)
        {
            this.queriesMgr = queriesMgr;
            InitializeComponent();
        }

        public EditLicenseFrm(QlmDataConnection dataConnection, LicenseInfo licenseInfo, string engineVersion)
        {
            // Must run before anything else here, because every control field is null until
            // InitializeComponent creates it.
            InitializeComponent();

            this.dataConnection = dataConnection;
            this.originalLicenseInfo = licenseInfo;
            dateTimeType = new DateTime().GetType();
            // Makes DateTime.MinValue the grid date editor's null date, and shows empty text for
            // it, so unset dates display blank instead of the minimum date.
            repositoryItemDateEdit1.NullDate = DateTime.MinValue;
            repositoryItemDateEdit1.NullText = String.Empty;

            try
            {
                // Appends product and version to the caption, e.g. ProductName "Editor",
                // MajorVersion 5, MinorVersion 2 gives " - Editor 5.2". If building it throws, the
                // caption keeps its designer text.
                Text += String.Format(" - {0} {1}.{2}", licenseInfo.ProductName, licenseInfo.MajorVersion, licenseInfo.MinorVersion);
            }
            catch { }

            // Dereferences dataConnection with no check, so this constructor needs a non-null
            // connection.
            queriesMgr = dataConnection.queriesMgr;
            affiliatesMgr = dataConnection.affiliatesMgr;
            txtActivationKey.Text = licenseInfo.ActivationKey;
            txtComputerBoundKey.Text = licenseInfo.ComputerKey;
            txtComputerId.Text = licenseInfo.ComputerID;
            txtComputerName.Text = licenseInfo.ComputerName;
            txtFloatingLicenseLocation.Text = licenseInfo.FloatingLicenseLocation;
            txtLegacyKey.Text = licenseInfo.LegacyKey;
            cboVersion.Text = engineVersion;

            chkGenericLicense.Checked = licenseInfo.GenericLicense;

            spinNumberOfLicenses.Value = (decimal)licenseInfo.NumLicenses;
            spinAvailableLicenses.Value = (decimal)licenseInfo.AvailableLicenses;
            spinFloatingSeats.Value = (decimal)licenseInfo.FloatingSeats;
            spinActivationCount.Value = (decimal)licenseInfo.ActivationCount;
            spinMaxReleaseCount.Value = (decimal)licenseInfo.MaxReleaseCount;
            spinMaxReleasePeriod.Value = (decimal)licenseInfo.MaxReleasePeriodInDays;
            spinSubscriptionDuration.Value = (decimal)licenseInfo.Duration;

            chkDisabledLicense.Checked = licenseInfo.RevokedLicense;

            // Turns each "\n" in the stored text into Environment.NewLine so the memo shows line
            // breaks. UserData, like Comment below, must not be null or Replace throws.
            txtUserData1.Text = licenseInfo.UserData.Replace("\n", Environment.NewLine);
            // The integer editor choice kept in application settings drives both the radio group
            // and, cast to EUserDataEditor, which user-data view DisplayUserData shows.
            radioGroupUserData.EditValue = Settings.Default.userDataEditor;
            DisplayUserData((EUserDataEditor)Settings.Default.userDataEditor);

            txtComment.Text = licenseInfo.Comment.Replace("\n", Environment.NewLine);
            maskOrderID.Text = licenseInfo.OrderID;
            maskReceiptID.Text = licenseInfo.SubscriptionID;

            // Only dates after DateTime.MinValue are shown; otherwise the order-date editor keeps
            // its default value.
            if (licenseInfo.OrderDate > DateTime.MinValue)
            {
                dateOrderDate.DateTime = licenseInfo.OrderDate;
            }

            // The combos are filled here, before the affiliate, computer type, order status and
            // license model selections further down, because a selection can only match an item
            // already in its list.
            QlmWebUIUtils.PopulateAffiliates(affiliatesMgr, cboAffiliate);
            // Must come before PopulateLicenseModels and the FindStatus lookup below, so that both
            // use the model list for this engine version.
            licenseModelMgr.InitializeStatuses(engineVersion);
            QlmWebUIUtils.PopulateLicenseModels(licenseModelMgr, cboLicenseModel);
            QlmWebUIUtils.PopulateComputerTypes(cboComputerType);
            QlmWebUIUtils.PopulateOrderStatus(cboOrderStatus);

            // With no affiliates manager, no affiliate is selected and the combo stays as
            // populated.
            if (affiliatesMgr != null)
            {
                QlmUserGroup affiliate = affiliatesMgr.FindAffiliate(licenseInfo.AffiliateID);
                if (affiliate != null)
                {
                    cboAffiliate.SelectedItem = affiliate;
                }
            }
            // Renewal dates at or below MinAspValue count as having no maintenance plan: the
            // checkbox is cleared and the date editor disabled. A later date checks the box and
            // enables the editor.
            if (licenseInfo.MaintenanceRenewalDate > PelreBex.IsDate.MinAspValue)
            {
                dateMaintenanceRenewal.DateTime = licenseInfo.MaintenanceRenewalDate;
                chkMaintenancePlan.Checked = true;
                dateMaintenanceRenewal.Enabled = true;
            }
            else
            {
                chkMaintenancePlan.Checked = false;
                dateMaintenanceRenewal.Enabled = false;
            }

            // A license covering more than one seat cannot be bound to one machine, so the
            // computer fields are locked. For example, NumLicenses 5 disables them, while 1 or 0
            // leaves them editable.
            if (licenseInfo.NumLicenses > 1)
            {
                txtComputerId.Enabled = false;
                txtComputerBoundKey.Enabled = false;
                txtComputerName.Enabled = false;
                cboComputerType.Enabled = false;
            }

            // The customer DataSet is only checked for at least one table; the lookups fill
            // themselves from dataConnection. If it is null or has no tables, the customer,
            // organization and computer-property views stay empty.
            DataSet ds = dataConnection.RetrieveCustomers();
            if (ds != null && ds.Tables.Count > 0)
            {
                QlmWebUIUtils.PopulateCustomers(searchLookupCustomers, dataConnection);
                QlmWebUIUtils.PopulateOrganizations(searchLookUpOrgs, dataConnection);
                PopulateComputerProperties();
            }

            // An empty or null email selects the "None" entry instead of leaving the lookup blank.
            if (String.IsNullOrEmpty(licenseInfo.Email))
            {
                searchLookupCustomers.EditValue = "None";
            }
            else
            {
                searchLookupCustomers.EditValue = licenseInfo.Email;

                // If the lookup cannot show the email as its text, for example when that customer
                // is absent from the list, emailFoundInCache is cleared.
                if (searchLookupCustomers.Text != licenseInfo.Email)
                {
                    emailFoundInCache = false;
                }
            }

            // Looks the organization up by ID; when no match comes back, the organization lookup
            // is left unset.
            QlmOrganization organization = dataConnection.orgMgr.FindOrganization(licenseInfo.OrganizationID);
            if (organization != null)
            {
                searchLookUpOrgs.EditValue = organization.OrganizationName;
            }

            originalEmail = licenseInfo.Email;

            try
            {
                // Finds the product by ID plus major and minor version. If nothing matches, the
                // features grid and property editors stay empty; an exception thrown anywhere in
                // this block has the same effect. The bundle ID, computer type and order status
                // below are filled either way.
                product = QlmApp.productMgr.FindProduct(licenseInfo.ProductID, licenseInfo.MajorVersion, licenseInfo.MinorVersion);
                if (product != null)
                {
                    // Marks which of the product's features this license has before the list is
                    // bound to the grid, so the grid opens with them selected.
                    QlmFeatureInfo.SelectFeatures(product.Features, licenseInfo.Features);
                    gridControlFeatures.DataSource = product.Features;
                    // Uses the property XML stored on the license when there is any. Otherwise it
                    // falls back to the product's default XML, so a license saved without
                    // properties still shows the product's property set.
                    string productPropertiesXml = licenseInfo.ProductProperties;
                    if (String.IsNullOrEmpty(productPropertiesXml))
                    {
                        productPropertiesXml = product.ProductProperties.XmlValue;
                    }
                    productProperties = new QlmProductProperties(productPropertiesXml);
                    LoadProductProperties(productProperties);
                }
            }
            catch (Exception)
            {

            }

            txtBundleID.Text = licenseInfo.BundleID;

            // These EditValue assignments work only because PopulateComputerTypes and
            // PopulateOrderStatus already filled the combos earlier in the constructor.
            cboComputerType.EditValue = licenseInfo.ComputerType;
            cboOrderStatus.EditValue = licenseInfo.OrderStatus;

            // The model is matched by the text of the license's LicenseModel value. When no model
            // matches, the first item is selected so the combo never opens empty.
            QlmLicenseModel foundLicenseModel = licenseModelMgr.FindStatus(licenseInfo.LicenseModel.ToString());
            if (foundLicenseModel != null)
            {
                cboLicenseModel.SelectedItem = foundLicenseModel;
            }
            else
            {
                cboLicenseModel.SelectedIndex = 0;
            }

            // Pre-fills the license-file path with the last file name kept in application
            // settings.
            txtLicenseFile.Text = Settings.Default.lastSavedLicenseFilename;
        }

        void LoadLicense()
        {
        }

        /// <summary>
        /// The steps run in order: validate, save layout, ApplyLicense, then close with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string errorMessage;

            // On failure the error is shown and the method returns with the form still open:
            // nothing is applied and the layout is not saved.
            if (!ValidateData(out errorMessage))
            {
                XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SaveLayout();

            ApplyLicense();

            // Setting DialogResult lets the caller of ShowDialog see the OK outcome and read the
            // applied values once the form closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Saves the layout just as OK does, but skips validation and ApplyLicense, so all edits
        /// made in the form are dropped and the caller sees DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            SaveLayout();
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
