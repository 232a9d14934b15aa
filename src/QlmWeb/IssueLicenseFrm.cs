/*
 * Collects the settings for issuing license keys in a DevExpress dialog and exposes them as
 * properties that a caller reads. The constructor builds an admin license client from the current
 * web service profile and uses it to fetch the settings templates and a server-stored default
 * expiry length. It then fills the affiliate, license model and order status lists, restores a
 * saved layout for the product lookup, and finally loads form state from settings. Most getters
 * read one control and fall back to a fixed value (1, -1, -2, DateTime.MinValue or an empty
 * string) when nothing is selected or a cast or conversion fails. Every setter except BundleID's
 * has an empty body, so values flow only from the controls outward.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QlmWeb
{
    /// <summary>
    /// This class implements the issue license form
    /// </summary>
    public partial class IssueLicenseFrm : XtraForm
    {
        /// <summary>
        /// Created at declaration, so the null check in BindLicenseModel passes unless this field
        /// is later set to null.
        /// </summary>
        private QlmLicenseModelMgr LicenseModelMgr = new QlmLicenseModelMgr();
        private const string ClassName = "IssueLicenseFrm";
        private QlmProductMgr selectedProductMgr;
        private QlmWebUtils m_WebUtils;
        private QlmDataConnection dataConnection;
        private QlmUserGroupMgr affiliatesMgr;
        private bool IsLoading;
        private bool IsSaving;
        private Type DateColumnType;
        private LicenseInfo defaultLicenseSettings;
        /// <summary>
        /// Filled once in the constructor from the admin client, after LicenseData has been built.
        /// </summary>
        private List<QlmLicenseSettingsTemplate> templates;
        private AdminLicenseClient LicenseData;
        /// <summary>
        /// Fallback number of expiry days, kept at 365 unless the constructor reads a server
        /// property that parses as an integer.
        /// </summary>
        private int DefaultExpiryDays = 365;

        /// <summary>
        /// Starts at -1 here and is set to -1 again in the constructor.
        /// </summary>
        private int SelectedProductIndex = -1;

        private IContainer Components;
        private LabelControl NumKeysLabel;
        private LabelControl SubtitleLabel;
        private LabelControl ActivationCountLabel;
        private LabelControl HintLabel;
        private PanelControl HeaderPanel;
        private System.Windows.Forms.PictureBox LogoPicture;
        private LabelControl VersionLabel;
        private DevExpress.Utils.ToolTipController ToolTips;
        private LabelControl UserCountLabel;
        private XtraTabControl MainTabs;
        private XtraTabPage KeysTab;
        private SimpleButton ResetSettingsButton;
        private CheckEdit IncludeExpiredCheck;
        private CheckEdit MaintenancePlanCheck;
        private ComboBoxEdit SummaryOptionBox;
        private SpinEdit ActivationCountSpin;
        private SpinEdit UserCountSpin;
        private SpinEdit NumKeysSpin;
        private ComboBoxEdit ProductBox;
        private XtraTabPage LicenseTab;
        private GroupControl FeatureSetGroup;
        private SimpleButton DisableAllButton;
        private SimpleButton EnableAllButton;
        private GridControl FeatureSetGrid;
        private GridView FeatureSetView;
        private GridColumn FeatureSelectColumn;
        private RepositoryItemCheckEdit SelectCheckEditor;
        private GridColumn FeatureSetCodeColumn;
        private GridColumn FeatureSetIdColumn;
        private GridColumn FeatureSetValueColumn;
        private GroupControl ExpiryGroup;
        private CheckEdit ExpiryCheck;
        private CheckEdit DurationCheck;
        private DateEdit ExpiryDateEdit;
        private SpinEdit DurationSpin;
        private LabelControl DurationLabel;
        private XtraTabPage UserData2Tab;
        private MemoEdit UserData2Memo;
        private SimpleButton OkButton;
        private SimpleButton DismissButton;
        private SimpleButton HelpLinkButton;
        private LayoutControl KeysLayout;
        private GroupControl IssueGroup;
        private GroupControl SummaryGroup;
        private GroupControl LicenseGroup;
        private LayoutControlGroup KeysLayoutGroup;
        private LayoutControlItem KeysItem;
        private LayoutControlItem SummaryItem;
        private LayoutControlItem ExpiryItem;
        private LayoutControlItem IssueItem;
        private LayoutControlItem FeatureSetItem;
        private LayoutControlItem ProductItem;
        private PictureEdit KeyPicture1;
        private PictureEdit KeyPicture2;
        private PictureEdit KeyPicture3;
        private PictureEdit KeyPicture4;
        private PictureEdit KeyPicture5;
        private PictureEdit KeyPicture6;
        private PictureEdit KeyPicture7;
        private PictureEdit KeyPicture8;
        private PictureEdit KeyPicture9;
        private PictureEdit KeyPicture10;
        private PictureEdit FeaturePicture;
        private LabelControl FeatureLabel;
        private CheckEdit FeatureCheck;
        private GroupControl KeysGroup;
        private PictureEdit KeyTypePicture;
        private LabelControl KeyTypeLabel;
        private ComboBoxEdit KeyTypeBox;
        private PictureEdit ModelPicture;
        private LabelControl ModelLabel;
        private ComboBoxEdit VersionBox;
        private XtraTabPage UserData1Tab;
        private PictureEdit NotesPicture;
        private MemoEdit UserData1Memo;
        private PictureEdit OrderStatusPicture;
        private LabelControl OrderStatusLabel;
        private ComboBoxEdit OrderStatusBox;
        private XtraTabPage FeaturesTab;
        private LayoutControl FeaturesLayout;
        private LayoutControlGroup FeaturesLayoutGroup;
        private GridControl FeaturesGrid;
        private GridView FeaturesGridView;
        private GridColumn FeatureNameColumn;
        private GridColumn FeatureCodeColumn;
        private GridColumn FeatureEnabledColumn;
        private RepositoryItemComboBox FeatureValueCombo;
        private GridColumn FeatureValueColumn;
        private GridColumn FeatureInfoColumn;
        private GridColumn FeatureIdColumn;
        private GridColumn FeatureTypeColumn;
        private RepositoryItemTextEdit PasswordRepository;
        private LayoutControlItem FeaturesGridItem;
        private MemoEdit FeatureNotesMemo;
        private LayoutControlItem FeatureNotesItem;
        private SimpleButton ResetLayoutButton;
        private System.Windows.Forms.Panel ButtonsPanel;
        private LayoutControl MainLayout;
        private LayoutControlGroup MainLayoutGroup;
        private LayoutControlItem HeaderItem;
        private LayoutControlItem TabsItem;
        private LayoutControlItem ButtonsItem;
        private SplitterItem LowerSplitter;
        private SplitterItem UpperSplitter;
        private SimpleButton GenerateGuidButton;
        private PictureEdit GuidPicture;
        private TextEdit GuidTextBox;
        private System.Windows.Forms.Label GuidLabel;
        private PictureEdit SummaryTextPicture;
        private TextEdit SummaryTextBox;
        private System.Windows.Forms.Label SummaryTextLabel;
        private SimpleButton PickAffiliateButton;
        private GridColumn FeatureExpiryColumn;
        private RepositoryItemDateEdit ExpiryRepository;
        private RepositoryItemComboBox EnabledRepository;
        private RepositoryItemCheckEdit CheckRepository;
        private RepositoryItemSpinEdit SeatsRepository;
        private RepositoryItemTextEdit MaskRepository1;
        private RepositoryItemTextEdit MaskRepository2;
        private RepositoryItemTextEdit MaskRepository3;
        private SimpleButton SearchButton;
        private LayoutControlItem SearchButtonItem;
        private SplitterItem FeaturesSplitter;
        private SearchLookUpEdit ProductLookup;
        private GridView ProductLookupView;
        private GridColumn ProductNameColumn;
        private GridColumn ProductVersionColumn;
        private GridColumn ProductOrganizationColumn;
        private GridColumn ProductIdColumn;
        private SimpleButton ProductRefreshButton;
        private SearchLookUpEdit OrganizationLookup;
        private GridView OrganizationLookupView;
        private GridColumn OrganizationNameColumn;
        private PictureEdit OrganizationPicture;
        private System.Windows.Forms.Label OrganizationLabel;
        private DateEdit IssueDatePicker;
        private ComboBoxEdit ExpiryTypeBox;
        private DropDownButton ActionsDropDown;
        private DevExpress.XtraBars.PopupMenu ActionsPopupMenu;
        private DevExpress.XtraBars.BarManager ActionsBarManager;
        private DevExpress.XtraBars.BarDockControl TopDock;
        private DevExpress.XtraBars.BarDockControl BottomDock;
        private DevExpress.XtraBars.BarDockControl LeftDock;
        private DevExpress.XtraBars.BarDockControl RightDock;
        private DevExpress.XtraBars.BarButtonItem NewItem;
        private DevExpress.XtraBars.BarButtonItem EditItem;
        private DevExpress.XtraBars.BarButtonItem DeleteItem;
        private DevExpress.XtraBars.BarCheckItem ActiveItem;
        private SimpleButton RefreshButton;
        private PictureEdit StatusPicture;
        private LabelControl StatusCaptionLabel;

        /// <summary>
        /// This constructor
        /// </summary>
        /// <param name="webUtils">The web utils object</param>
        /// <param name="productMgr">The product manager</param>
        public IssueLicenseFrm(QlmWebUtils webUtils, QlmProductMgr productMgr)
        {
            // Receives the licensing key from the template call below; the constructor does not
            // use it afterwards.
            string licensingKey = string.Empty;
            string mergedSettingsContents = string.Empty;
            int expiryDays = 0;
            // The form keeps a product manager built from the passed one with the extra true
            // argument, not the passed instance itself.
            selectedProductMgr = new QlmProductMgr(productMgr, true);
            dataConnection = webUtils.DataConnection;
            m_WebUtils = webUtils;
            affiliatesMgr = dataConnection.affiliatesMgr;
            DateColumnType = typeof(DateTime);
            SelectedProductIndex = -1;
            // Must come before every line below that touches a control, such as ExpiryRepository,
            // DurationSpin and ProductLookup.
            InitializeComponent();
            // An expiry cell holding DateTime.MinValue is treated as empty and, with the next
            // line, shown as blank text.
            ExpiryRepository.NullDate = DateTime.MinValue;
            ExpiryRepository.NullText = string.Empty;
            // Built before the template call on the next line and the server property read further
            // down, which both go through this client.
            LicenseData = webUtils.BuildLicenseInfo(webUtils.CurrentWebServiceProfile);
            templates = LicenseData.GetLicenseSettingsTemplates(string.Empty, out licensingKey);
            // The three Bind calls fill the combo item lists whose item types the AffiliateID,
            // LicenseModel and OrderStatus getters later cast back.
            BindAffiliates();
            BindLicenseModel();
            BindOrderStatuses();
            PopulateTemplates();
            // Each duration or date editor starts enabled only when its matching check box is
            // checked, which is also the condition under which ExpiryDuration and ExpiryDate
            // return a real value.
            DurationSpin.Enabled = DurationCheck.Checked;
            ExpiryDateEdit.Enabled = ExpiryCheck.Checked;
            string expiryLength = LicenseData.GetServerPropertyEx(string.Empty, StringTable.GetString2(487963), StringTable.GetString2(487950), out mergedSettingsContents);
            // Only an integer string replaces the 365-day fallback: "30" gives 30 and "-5" gives
            // -5, while an empty value or "abc" leaves 365.
            if (!string.IsNullOrEmpty(expiryLength) && int.TryParse(expiryLength, out expiryDays))
            {
                DefaultExpiryDays = expiryDays;
            }

            string layoutFileName = StringTable.GetString2(488350);
            // The user directory and two folder segments are joined with Path.Combine, but the
            // file name is appended with plain concatenation, so no separator is inserted before
            // it.
            string filePath = string.Concat(Path.Combine(Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(560851)), StringTable.GetString2(560834)), layoutFileName);
            if (File.Exists(filePath))
            {
                // A saved layout is applied only if the file exists; otherwise the lookup keeps
                // its designed layout.
                ProductLookup.Properties.View.RestoreLayoutFromXml(filePath);
            }

            // Checked after the layout restore so that a restored layout that already carries a
            // summary on this column does not get a second one; the footer is switched on only
            // when the count summary is added here.
            if ((ProductLookup.Properties.View.Columns[StringTable.GetString2(558788)].Summary).Count == 0)
            {
                (ProductLookup.Properties.View.Columns[StringTable.GetString2(558788)].Summary).Add(SummaryItemType.Count, StringTable.GetString2(558788), StringTable.GetString2(558743));
                ProductLookup.Properties.View.OptionsView.ShowFooter = true;
            }

            // The dataset only decides whether LoadAffiliates runs, which needs a non-null result
            // with at least one table; it is not used otherwise.
            DataSet dataBySql = dataConnection.GetCustomersInfo();
            if (dataBySql != null && dataBySql.Tables.Count > 0)
            {
                LoadAffiliates();
            }
            // Runs last, after every list on the form has been filled.
            LoadFormFromSettings();
        }

        private void BindAffiliates()
        {
            // With no manager the box stays empty, and AffiliateID then returns an empty string.
            if (affiliatesMgr != null)
            {
                // The items are the manager's user group objects, which AffiliateID casts back to
                // QlmUserGroup.
                SummaryOptionBox.Properties.Items.AddRange(affiliatesMgr.EditableUserGroups);
            }
        }

        private void BindLicenseModel()
        {
            if (LicenseModelMgr != null)
            {
                // The engine version from the application settings is the default, and any
                // selected item in VersionBox replaces it.
                string value = Properties.Settings.Default.engineVersion;
                if (VersionBox.SelectedItem != null)
                {
                    value = Convert.ToString(VersionBox.SelectedItem);
                }
                LicenseModelMgr.InitializeStatuses(value);
                // Cleared first so that binding again replaces the model list instead of appending
                // to it.
                KeyTypeBox.Properties.Items.Clear();
                // The items are QlmLicenseModel objects, which the LicenseModel getter casts back
                // to read Id.
                KeyTypeBox.Properties.Items.AddRange(LicenseModelMgr.LicenseModelList);
            }
        }

        private void BindOrderStatuses()
        {
            // Enum.GetValues returns one entry per declared name, so two names sharing a value
            // would appear twice; Distinct keeps each value once.
            List<EOrderStatus> orderStatuses = ((EOrderStatus[])Enum.GetValues(typeof(EOrderStatus))).Distinct().ToList();
            // The items are boxed EOrderStatus values, which the OrderStatus getter unboxes
            // directly.
            OrderStatusBox.Properties.Items.AddRange(orderStatuses);
        }

        /// <summary>
        /// This method gets the email
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Email
        {
            get
            {
                // Returns text only when IncludeExpiredCheck is checked and the product lookup
                // holds a value; otherwise it returns an empty string.
                if (IncludeExpiredCheck.Checked && ProductLookup.EditValue != null)
                {
                    return Convert.ToString(ProductLookup.EditValue);
                }
                return string.Empty;
            }
            set { }
        }
        /// <summary>
        /// This method gets the product id
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ProductID
        {
            get
            {
                try
                {
                    // With nothing selected the cast yields null and reading ID throws; an item of
                    // another type throws on the cast. Both cases land in the catch.
                    return ((QlmProduct)ProductBox.SelectedItem).ID;
                }
                catch
                {
                    // 1 is also the value when no product is selected.
                    return 1;
                }
            }
            set { }
        }
        /// <summary>
        /// This method gets the major version
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MajorVersion
        {
            get
            {
                try
                {
                    // Same fallback as ProductID: no selection or a non-product item gives 1.
                    return ((QlmProduct)ProductBox.SelectedItem).MajorVersion;
                }
                catch
                {
                    return 1;
                }
            }
            set { }
        }
        /// <summary>
        /// This method gets the minor version
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MinorVersion
        {
            get
            {
                try
                {
                    // Same fallback as ProductID: no selection or a non-product item gives 1.
                    return ((QlmProduct)ProductBox.SelectedItem).MinorVersion;
                }
                catch
                {
                    return 1;
                }
            }
            set { }
        }
        /// <summary>
        /// This method returns the number of keys to generate
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumKeysToGenerate
        {
            get
            {
                // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even, so
                // 2.5 gives 2 and 3.5 gives 4, and a value beyond the int range throws.
                return Convert.ToInt32(NumKeysSpin.Value);
            }
            set { }
        }
        /// <summary>
        /// This method gets the number of seats
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumSeats
        {
            get
            {
                // Reads the same spin editor that MultipleActivationsKey compares with one.
                return Convert.ToInt32(UserCountSpin.Value);
            }
            set { }
        }
        /// <summary>
        /// This method gets the floating seats
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FloatingSeats
        {
            get
            {
                // Converts the activation count spin with the same rounding as NumKeysToGenerate.
                return Convert.ToInt32(ActivationCountSpin.Value);
            }
            set { }
        }
        /// <summary>
        /// This method gets the generic flag
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Generic
        {
            get
            {
                // Reports the state of FeatureCheck.
                return FeatureCheck.Checked;
            }
            set { }
        }
        /// <summary>
        /// This method gets the maintanace plan flag
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MaintenancePlan
        {
            get
            {
                // Reports the state of MaintenancePlanCheck.
                return MaintenancePlanCheck.Checked;
            }
            set { }
        }
        /// <summary>
        /// This method gets the maintenance plan expiry date
        /// </summary>
        public DateTime MaintenancePlanExpiryDate
        {
            get
            {
                DateTime result = default(DateTime);
                try
                {
                    // Unchecked gives DateTime.MinValue. Checked takes the year, month and day of
                    // IssueDatePicker and sets the time to 23:59:59, so the whole picked day
                    // counts.
                    if (MaintenancePlanCheck.Checked)
                    {
                        result = IssueDatePicker.DateTime;
                        int year = result.Year;
                        result = IssueDatePicker.DateTime;
                        int month = result.Month;
                        result = IssueDatePicker.DateTime;
                        result = new DateTime(year, month, result.Day, 23, 59, 59);
                        return result;
                    }
                }
                catch
                {
                }
                // Also reached when building the date throws, because the catch above is empty.
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// This method gets the multiple activations key value
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MultipleActivationsKey
        {
            get
            {
                // A seat count of 0 or 1 gives false; 2 or more gives true.
                return UserCountSpin.Value > decimal.One ? true : false;
            }
            set { }
        }
        /// <summary>
        /// This method gets the version
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Version
        {
            get
            {
                // Convert.ToString turns no selection into an empty string rather than null.
                return Convert.ToString(VersionBox.SelectedItem);
            }
            set { }
        }
        /// <summary>
        /// This method gets the affiliate id
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AffiliateID
        {
            get
            {
                // Returns an empty string when nothing is selected; a selected item must be a
                // QlmUserGroup or the cast throws.
                if (SummaryOptionBox.SelectedItem != null)
                {
                    QlmUserGroup qlmUserGroup = (QlmUserGroup)SummaryOptionBox.SelectedItem;
                    if (qlmUserGroup != null)
                    {
                        return qlmUserGroup.AffiliateID;
                    }
                }
                return string.Empty;
            }
            set { }
        }
        /// <summary>
        /// This method gets the license model
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LicenseModel
        {
            get
            {
                // -1 means no license model is selected.
                if (KeyTypeBox.SelectedItem != null)
                {
                    QlmLicenseModel licenseModel = (QlmLicenseModel)KeyTypeBox.SelectedItem;
                    if (licenseModel != null)
                    {
                        return licenseModel.Id;
                    }
                }
                return -1;
            }
            set { }
        }
        /// <summary>
        /// This method gets the order status
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EOrderStatus OrderStatus
        {
            get
            {
                // ENone is returned when no status is selected.
                if (OrderStatusBox.SelectedItem != null)
                {
                    object selectedItem = OrderStatusBox.SelectedItem;
                    if (selectedItem != null)
                    {
                        return (EOrderStatus)selectedItem;
                    }
                }
                return EOrderStatus.ENone;
            }
            set { }
        }
        /// <summary>
        /// This method returns the order id
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string OrderID
        {
            get
            {
                // Reads the text box that the GUID button and picture sit beside; the value is
                // returned exactly as typed.
                return GuidTextBox.Text;
            }
            set { }
        }
        /// <summary>
        /// This method returns the product properties
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProductProperties
        {
            get
            {
                // Empty when GetSelectedProduct returns null or when the serialized properties
                // come back null.
                return GetSelectedProduct()?.ProductProperties.Serialize() ?? string.Empty;
            }
            set { }
        }
        /// <summary>
        /// This method returns the user data 1
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UserData1
        {
            get
            {
                return UserData1Memo.Text;
            }
            set { }

        }
        /// <summary>
        /// This method returns the comment
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Comment
        {
            get
            {
                return UserData2Memo.Text;
            }
            set { }
        }
        /// <summary>
        /// This method returns the selected feature IDs
        /// </summary>
        public int[] SelectedFeatures
        {
            get
            {
                try
                {
                    // The feature string goes to the static QlmProduct.GetSelectedFeatures, which
                    // turns it into an array of IDs.
                    string items = GetFeatures();
                    // The result is discarded; a selected item that is not a QlmProduct throws
                    // here, which makes the getter return null.
                    _ = (QlmProduct)ProductBox.SelectedItem;
                    return QlmProduct.GetSelectedFeatures(items);
                }
                catch
                {
                    // Any failure, in reading the features, in the cast or in parsing, gives null
                    // rather than an empty array.
                    return null;
                }
            }
        }
        /// <summary>
        /// This method returns the expiry date
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                DateTime result = default(DateTime);
                try
                {
                    // Same rule as MaintenancePlanExpiryDate, but it uses ExpiryCheck and
                    // ExpiryDateEdit. The picked day is kept and the time is set to 23:59:59;
                    // unchecked or failing input gives DateTime.MinValue.
                    if (ExpiryCheck.Checked)
                    {
                        result = ExpiryDateEdit.DateTime;
                        int year = result.Year;
                        result = ExpiryDateEdit.DateTime;
                        int month = result.Month;
                        result = ExpiryDateEdit.DateTime;
                        result = new DateTime(year, month, result.Day, 23, 59, 59);
                        return result;
                    }
                }
                catch
                {

                }
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// This method returns the expiry duration
        /// </summary>
        public int ExpiryDuration
        {
            get
            {
                try
                {
                    // The spin value is rounded as in NumKeysToGenerate; an unchecked box or a
                    // failed conversion gives -1.
                    if (DurationCheck.Checked)
                    {
                        return Convert.ToInt32(DurationSpin.Value);
                    }
                }
                catch
                {

                }
                return -1;
            }
        }
        /// <summary>
        /// This method returns the bundle ID
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BundleID
        {
            get
            {
                // The only property here with a working setter, and both directions go through
                // SummaryTextBox.
                return SummaryTextBox.Text;
            }
            set
            {
                SummaryTextBox.Text = value;
            }
        }
        /// <summary>
        /// This method returns the organization id
        /// </summary>
        public int OrganizationID
        {
            get
            {
                // Returns -2 when the lookup has no selected row; a selected row that is not a
                // QlmOrganization makes the cast throw, since nothing catches it here.
                QlmOrganization organization = (QlmOrganization)OrganizationLookup.GetSelectedDataRow();
                if (organization != null)
                {
                    return organization.OrganizationID;
                }
                return -2;
            }
        }

        /// <summary>
        /// The URL of the license server the keys are created on: that of the current profile.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WebServiceUrl
        {
            get
            {
                // Read on each call, so it reflects the profile that is current at that moment,
                // not the one used to build LicenseData.
                return m_WebUtils.CurrentWebServiceProfile.Url;
            }
        }

        /// <summary>
        /// Returns the position of the first combo item whose text equals entry, ignoring case, or
        /// -1 when none does.
        /// </summary>
        private static int GetComboIndex(string entry, ComboBoxEdit combo)
        {
            // Counts positions in step with the loop, so the returned value is the item's index in
            // the list.
            int index = 0;
            foreach (object item in combo.Properties.Items)
            {
                // Compares case-insensitively using the current culture. With items "A" and "b",
                // the entry "B" returns 1; a null item becomes an empty string, and a null entry
                // matches nothing.
                if (string.Compare(Convert.ToString(item), entry, true) == 0)
                    return index;
                index++;
            }
            return -1;
        }
    }
}
