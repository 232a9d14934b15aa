/*
 * Lets the user view and edit user groups (affiliates), with checkable grids of products, email
 * templates and queries. The constructor stores the group and query managers and picks the
 * template folder, falling back to application settings. It then binds the template lookup to the
 * first table of the supplied dataset. On Load the grids are filled, the group grid is bound, and
 * either the first group is focused or the editors are disabled. Checked items live as Selected
 * flags on the bound objects. The Build* methods turn those flags into ';'-separated strings, and
 * ApplyProductSelection turns a product string back into flags.
 */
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
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace QlmWeb;

public partial class EditAffiliatesFrm : XtraForm
{


    #region Private variables

    private const string vbExt = ".html";
    /// <summary>
    /// Supplies the list of groups bound to affiliatesGrid; it is read only in FillGridsOnLoad.
    /// </summary>
    private QlmUserGroupMgr m_AffiliatesMgr;
    private QlmUserGroup m_Affiliate;
    /// <summary>
    /// Its Queries list is bound to productGrid2 and is walked by BuildQueriesText and
    /// SetAllQueriesChecked.
    /// </summary>
    private IsQueriesMgr m_QueriesMgr;
    /// <summary>
    /// The folder that email templates are loaded from during Load; the constructor fills it from
    /// application settings when the argument is null or empty.
    /// </summary>
    private string m_EmailTemplatesFolder;
    private List<QlmUserGroup> m_Affiliates;
    /// <summary>
    /// Created on the first LoadProducts call; its order sets the order of Ids in
    /// BuildProductsText.
    /// </summary>
    private List<QlmProduct> products;
    /// <summary>
    /// The field initializer gives the form a manager before Load runs; LoadEmailTemplates replaces
    /// it, so the template helpers see the folder's templates only after Load.
    /// </summary>
    private QlmEmailTemplatesMgr m_EmailsTemplatesMgr = new QlmEmailTemplatesMgr(null, string.Empty, string.Empty);
    /// <summary>
    /// The dataset passed to the constructor; its first table feeds affiliateLookup.
    /// </summary>
    private DataSet emailsData;
    #endregion

    /// <summary>
    /// Owns toolTip and errorProvider, which are created with it in InitializeComponent.
    /// </summary>
    private IContainer components;
    private LabelControl titleLabel;
    private System.Windows.Forms.ImageList imageList;
    private LabelControl descriptionLabel;
    private LabelControl infoLabel;
    private System.Windows.Forms.ToolTip toolTip;
    private LabelControl headerLabel;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private SimpleButton okButton;
    private SimpleButton cancelButton;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private Bar mainBar;
    private BarManager barManager;
    private Bar secondBar;
    private BarButtonItem barButtonItem1;
    private ImageCollection imageCollection;
    private BarButtonItem barButtonItem2;
    private BarButtonItem barButtonItem3;
    private BarButtonItem barButtonItem4;
    private ImageCollection largeImageCollection;
    private BarLargeButtonItem barLargeButtonItem1;
    private BarLargeButtonItem barLargeButtonItem2;
    private BarLargeButtonItem barLargeButtonItem3;
    private TextEdit nameEdit;
    private TextEdit descriptionEdit;
    private SpinEdit spinEdit1;
    private SpinEdit spinEdit2;
    private SpinEdit spinEdit3;
    private GridControl affiliatesGrid;
    private GridView affiliatesGridView;
    private GridColumn productNameColumn;
    private GridControl productsGridControl;
    private GridView productGrid;
    private GridColumn productCheckColumn;
    private GridColumn productIdColumn;
    private RepositoryItemCheckEdit checkRepository;
    private LayoutControl layoutControl;
    private LayoutControlGroup layoutRootGroup;
    private LayoutControlItem layoutItem1;
    private SpinEdit commissionSpin;
    private LabelControl commissionLabel;
    private SpinEdit spinEdit4;
    private LabelControl spinLabel;
    private GroupControl settingsGroup;
    private LayoutControlItem layoutItem2;
    private LayoutControlItem monthsItem;
    private EmptySpaceItem emptySpaceItem;
    private PictureEdit picture1;
    private PictureEdit picture2;
    private PictureEdit picture3;
    private PictureEdit picture4;
    private PictureEdit picture5;
    private PictureEdit picture6;
    private ToolTipController toolTipController;
    private PictureEdit picture7;
    private SpinEdit spinEdit5;
    private LabelControl extraLabel;
    private CheckEdit check1;
    private XtraTabControl tabControl;
    private XtraTabPage generalTabPage;
    private XtraTabPage permissionsTabPage;
    private GroupControl group1;
    private PictureEdit picture8;
    private CheckEdit check2;
    private PictureEdit picture9;
    private CheckEdit canEditCheck;
    private PictureEdit picture10;
    private PictureEdit picture11;
    private PictureEdit picture12;
    private PictureEdit picture13;
    private PictureEdit picture14;
    private PictureEdit picture15;
    private PictureEdit picture16;
    private PictureEdit picture17;
    private PictureEdit picture18;
    private PictureEdit picture19;
    private PictureEdit picture20;
    private PictureEdit picture21;
    private PictureEdit picture22;
    private PictureEdit picture23;
    private CheckEdit autoRenewCheck;
    private CheckEdit check3;
    private CheckEdit check4;
    private CheckEdit check5;
    private CheckEdit canManageTemplatesCheck;
    private CheckEdit billingCheck;
    private CheckEdit check6;
    private CheckEdit canExportDataCheck;
    private CheckEdit check7;
    private CheckEdit check8;
    private CheckEdit canUseBillingCheck;
    private CheckEdit canManageAffiliatesCheck;
    private CheckEdit check9;
    private CheckEdit check10;
    private XtraTabPage tabPage1;
    private XtraTabPage tabPage2;
    private XtraTabPage tabPage3;
    private LayoutControlItem gridLayoutItem;
    private SplitterItem splitterItem;
    private GridControl emailTemplatesGridControl;
    private GridView emailTemplateGrid;
    private GridColumn queryNameColumn;
    private RepositoryItemCheckEdit queryCheckRepository;
    private GridColumn templateCheckColumn;
    private LabelControl queriesLabel;
    private GroupControl group5;
    private GroupControl group2;
    private GroupControl group3;
    private LabelControl label1;
    private LabelControl label2;
    private LabelControl label3;
    private LabelControl label4;
    private GroupControl group4;
    private LabelControl label5;
    private GridControl productGrid2;
    private GridView productGridView;
    private GridColumn queryCheckColumn;
    private GridColumn productColumn2;
    private RepositoryItemCheckEdit productCheckRepository;
    private GroupControl group6;
    private LabelControl label6;
    private TextEdit textEdit1;
    private PictureEdit picture24;
    private LabelControl label7;
    private SpinEdit spinEdit6;
    private PictureEdit picture25;
    private LabelControl label8;
    private SpinEdit spinEdit7;
    private PictureEdit picture26;
    private LabelControl label9;
    private SpinEdit spinEdit8;
    private PictureEdit picture27;
    private LabelControl label10;
    private SpinEdit spinEdit9;
    private PictureEdit picture28;
    private LabelControl label11;
    private SpinEdit endSpin;
    private GroupControl group8;
    private LabelControl label12;
    private PictureEdit picture29;
    private LabelControl label13;
    private SpinEdit spinEdit10;
    private CheckEdit check11;
    private PictureEdit picture30;
    private CheckEdit check12;
    private PictureEdit picture31;
    private CheckEdit check13;
    private PictureEdit picture32;
    private DateEdit dateEdit;
    private PictureEdit picture33;
    private LabelControl label14;
    private PictureEdit picture34;
    private LabelControl label15;
    private SpinEdit priorityEdit;
    private PictureEdit picture35;
    private LookUpEdit affiliateLookup;
    private System.Windows.Forms.Label statusLabel;
    private PictureEdit picture36;
    private CheckEdit check20;
    private PictureEdit picture37;
    private CheckEdit check21;
    private GroupControl group7;
    private CheckEdit check22;
    private PictureEdit picture38;
    private CheckEdit check23;
    private PictureEdit picture39;

    /// <summary>A user group was added while the dialog was open.</summary>
    public bool Modified { get; private set; }

    /// <summary>
    /// Takes the group manager, the query manager, a template folder and a dataset of email
    /// template names, which may be null.
    /// </summary>
    public EditAffiliatesFrm(QlmUserGroupMgr affiliatesMgr, IsQueriesMgr queriesMgr, string _emailTemplatesFolder, DataSet dsEmails)
    {
        m_AffiliatesMgr = affiliatesMgr;
        m_QueriesMgr = queriesMgr;
        if (string.IsNullOrEmpty(_emailTemplatesFolder))
        {
            m_EmailTemplatesFolder = Properties.Settings.Default.EmailTemplatesFolder;
        }
        else
        {
            m_EmailTemplatesFolder = _emailTemplatesFolder;
        }
        // Must run before the lookup set-up below, because it creates affiliateLookup; the
        // assignments above only fill fields.
        InitializeComponent();
        emailsData = dsEmails;
        // A null dataset, or one with no tables, leaves the lookup unbound and without columns.
        if (dsEmails != null && dsEmails.Tables.Count > 0)
        {
            affiliateLookup.Properties.DataSource = dsEmails.Tables[0];
            // Display and value use the same column, so the lookup's EditValue is the
            // lae_EmailTemplate text itself.
            affiliateLookup.Properties.DisplayMember = "lae_EmailTemplate";
            affiliateLookup.Properties.ValueMember = "lae_EmailTemplate";
            affiliateLookup.Properties.Columns.Add(new LookUpColumnInfo("lae_EmailTemplate"));
        }
    }

    /// <summary>
    /// Runs on Load, as wired in InitializeComponent. The three item grids are filled before the
    /// group grid is bound.
    /// </summary>
    private void FillGridsOnLoad(object sender, EventArgs e)
    {
        LoadProducts();
        LoadEmailTemplates(m_EmailTemplatesFolder);
        BindQueries();
        m_Affiliates = m_AffiliatesMgr.UserGroups;
        affiliatesGrid.DataSource = m_Affiliates;
        if (m_Affiliates.Count > 0)
        {
            // Setting the focused row raises FocusedRowChanged, which InitializeComponent routes
            // to OnFocusedRowChanged.
            affiliatesGridView.FocusedRowHandle = 0;
            affiliatesGridView.SelectRow(0);
        }
        else
        {
            // With no groups there is nothing to edit, so the name, description and permission
            // editors are disabled.
            SetControlsEnabled(false);
        }
    }

    /// <summary>
    /// Creates the list on first use, appends every product in the global product manager's
    /// Products values, and binds the list to productsGridControl.
    /// </summary>
    private void LoadProducts()
    {
        if (products == null)
        {
            products = new List<QlmProduct>();
        }
        foreach (QlmProduct product in QlmApp.productMgr.Products.Values)
        {
            products.Add(product);
        }
        productsGridControl.DataSource = products;
    }

    /// <summary>
    /// Builds a new template manager, loads the folder's templates into it, and binds its
    /// EmailTemplates list to emailTemplatesGridControl.
    /// </summary>
    private void LoadEmailTemplates(string folder)
    {
        m_EmailsTemplatesMgr = new QlmEmailTemplatesMgr(null, string.Empty, string.Empty);
        m_EmailsTemplatesMgr.LoadEmailTemplates(folder);
        emailTemplatesGridControl.DataSource = m_EmailsTemplatesMgr.EmailTemplates;
    }

    private void BindQueries()
    {
        productGrid2.DataSource = m_QueriesMgr.Queries;
    }

    /// <summary>
    /// Toggles only the name and description editors and the group boxes group6, settingsGroup and
    /// group4; the lookup, date, priority and spin editors on the general tab are left as they are.
    /// </summary>
    private void SetControlsEnabled(bool enable)
    {
        descriptionEdit.Enabled = enable;
        nameEdit.Enabled = enable;
        group6.Enabled = enable;
        settingsGroup.Enabled = enable;
        group4.Enabled = enable;
    }

    /// <summary>
    /// Hands DialogResult.OK back to whoever showed the form; Close also raises FormClosing,
    /// handled by OnFormClosing.
    /// </summary>
    private void OnOkClicked(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnCancelClicked(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Appends one value to a ';'-separated list, the form the Bind* methods split.
    /// </summary>
    private static string AddCSValueToString(string text, object value)
    {
        // For example, ("", 5) gives "5", and ("5", 7) gives "5;7". A value that itself contains
        // ';' would later split into two tokens.
        return string.IsNullOrEmpty(text) ? Convert.ToString(value) : text + ";" + Convert.ToString(value);
    }

    /// <summary>
    /// Builds the delimited list of checked product Ids in the order of the products list. If
    /// nothing is checked, the result is an empty string. The delimiter comes from
    /// AddCSValueToString, which must match the ';' that ApplyProductSelection and
    /// ContainsProduct split on.
    /// </summary>
    private string BuildProductsText()
    {
        string text = string.Empty;
        // For example, products with Ids 3, 5 and 8, with 3 and 8 checked, give "3;8".
        foreach (QlmProduct product in products)
        {
            if (product.Selected)
            {
                text = AddCSValueToString(text, product.ID);
            }
        }
        return text;
    }

    /// <summary>
    /// Same pattern as BuildProductsText, but it joins the Filename of each checked template.
    /// </summary>
    private string BuildEmailTemplatesText()
    {
        string text = string.Empty;
        foreach (QlmEmailTemplate emailTemplate in m_EmailsTemplatesMgr.EmailTemplates)
        {
            if (emailTemplate.Selected)
            {
                text = AddCSValueToString(text, emailTemplate.Filename);
            }
        }
        return text;
    }

    /// <summary>
    /// Same pattern again, but it joins the Name of each checked query in m_QueriesMgr.Queries
    /// order.
    /// </summary>
    private string BuildQueriesText()
    {
        string text = string.Empty;
        foreach (IsQuery query in m_QueriesMgr.Queries)
        {
            if (query.Selected)
            {
                text = AddCSValueToString(text, query.Name);
            }
        }
        return text;
    }

    /// <summary>
    /// Clears or sets every Selected flag; ApplyProductSelection calls it with false to reset the
    /// flags before applying a saved list.
    /// </summary>
    private void SetAllProductsChecked(bool check)
    {
        foreach (QlmProduct product in products)
        {
            product.Selected = check;
        }
    }

    private void SetAllEmailTemplatesChecked(bool check)
    {
        foreach (QlmEmailTemplate emailTemplate in m_EmailsTemplatesMgr.EmailTemplates)
        {
            emailTemplate.Selected = check;
        }
    }

    private void SetAllQueriesChecked(bool check)
    {
        foreach (IsQuery query in m_QueriesMgr.Queries)
        {
            query.Selected = check;
        }
    }

    /// <summary>
    /// Reports whether a ';'-separated list holds an exact token. The products argument must not be
    /// null, since Split is called on it, and an empty string gives false.
    /// </summary>
    private bool ContainsProduct(string products, string product)
    {
        bool result = false;
        char[] separator = ";".ToCharArray();
        // RemoveEmptyEntries drops gaps, so "3;;8" splits into "3" and "8".
        string[] array = products.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < array.Length; i++)
        {
            string text = array[i];
            // Uses an exact, case-sensitive string match, so "08" does not match "8".
            if (product == text)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Sets Selected on each product whose Id appears in the ';'-separated string. For example,
    /// "3;8" checks Ids 3 and 8 and unchecks every other product.
    /// </summary>
    private void ApplyProductSelection(string products)
    {
        char[] separator = ";".ToCharArray();
        // Resets all flags first, so a null or empty string leaves every product unchecked.
        SetAllProductsChecked(false);
        if (!string.IsNullOrEmpty(products))
        {
            string[] values = products.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            foreach (QlmProduct product in this.products)
            {
                string[] array = values;
                foreach (string value in array)
                {
                    // Compares the Id's string form with each token; the inner break stops at the
                    // first match for that product.
                    if (product.ID.ToString() == value)
                    {
                        product.Selected = true;
                        break;
                    }
                }
            }
        }
        // Repaints the grid, because the flags were changed on the bound objects and not through
        // the grid.
        productsGridControl.Refresh();
    }

    /// <summary>
    /// Builds every control in code with fixed Bounds and wires its handlers; the grids' check
    /// editors raise OnProductCheckChanged, OnEmailTemplateCheckChanged and OnQueryCheckChanged.
    /// Handlers are bound by the code and not by the control names; for example, billingCheck
    /// raises OnCanManageGroupsChanged and commissionSpin raises OnMaxQueriesChanged. SuspendLayout
    /// and ResumeLayout(false) bracket the set-up, so no layout pass runs while controls are added.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        toolTip = new System.Windows.Forms.ToolTip(components);
        errorProvider = new System.Windows.Forms.ErrorProvider(components);
        headerLabel = new LabelControl();
        affiliatesGrid = new GridControl();
        affiliatesGridView = new GridView();
        tabControl = new XtraTabControl();
        generalTabPage = new XtraTabPage();
        nameEdit = new TextEdit();
        descriptionEdit = new TextEdit();
        affiliateLookup = new LookUpEdit();
        dateEdit = new DateEdit();
        priorityEdit = new SpinEdit();
        commissionSpin = new SpinEdit();
        endSpin = new SpinEdit();
        permissionsTabPage = new XtraTabPage();
        settingsGroup = new GroupControl();
        spinEdit1 = new SpinEdit();
        spinEdit2 = new SpinEdit();
        spinEdit3 = new SpinEdit();
        spinEdit4 = new SpinEdit();
        spinEdit5 = new SpinEdit();
        spinEdit6 = new SpinEdit();
        spinEdit7 = new SpinEdit();
        spinEdit8 = new SpinEdit();
        spinEdit9 = new SpinEdit();
        spinEdit10 = new SpinEdit();
        group4 = new GroupControl();
        canExportDataCheck = new CheckEdit();
        billingCheck = new CheckEdit();
        check8 = new CheckEdit();
        canUseBillingCheck = new CheckEdit();
        canManageAffiliatesCheck = new CheckEdit();
        check3 = new CheckEdit();
        check10 = new CheckEdit();
        check9 = new CheckEdit();
        check7 = new CheckEdit();
        check6 = new CheckEdit();
        canManageTemplatesCheck = new CheckEdit();
        check11 = new CheckEdit();
        check5 = new CheckEdit();
        check4 = new CheckEdit();
        autoRenewCheck = new CheckEdit();
        check2 = new CheckEdit();
        check1 = new CheckEdit();
        canEditCheck = new CheckEdit();
        group6 = new GroupControl();
        check13 = new CheckEdit();
        check12 = new CheckEdit();
        check20 = new CheckEdit();
        check21 = new CheckEdit();
        check22 = new CheckEdit();
        check23 = new CheckEdit();
        tabPage1 = new XtraTabPage();
        productsGridControl = new GridControl();
        productGrid = new GridView();
        checkRepository = new RepositoryItemCheckEdit();
        tabPage2 = new XtraTabPage();
        emailTemplatesGridControl = new GridControl();
        emailTemplateGrid = new GridView();
        queryCheckRepository = new RepositoryItemCheckEdit();
        tabPage3 = new XtraTabPage();
        productGrid2 = new GridControl();
        productGridView = new GridView();
        productCheckRepository = new RepositoryItemCheckEdit();
        okButton = new SimpleButton();
        cancelButton = new SimpleButton();
        SuspendLayout();
        headerLabel.Name = "headerLabel";
        headerLabel.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
        Controls.Add(headerLabel);
        affiliatesGrid.Name = "affiliatesGrid";
        affiliatesGrid.Bounds = new System.Drawing.Rectangle(12, 40, 600, 200);
        Controls.Add(affiliatesGrid);
        affiliatesGridView.Name = "affiliatesGridView";
        affiliatesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedRowChanged);
        affiliatesGrid.MainView = affiliatesGridView;
        tabControl.Name = "tabControl";
        tabControl.Bounds = new System.Drawing.Rectangle(0, 0, 660, 600);
        Controls.Add(tabControl);
        generalTabPage.Name = "generalTabPage";
        tabControl.TabPages.Add(generalTabPage);
        nameEdit.Name = "nameEdit";
        nameEdit.EditValueChanged += SaveGroupName;
        nameEdit.Validating += new CancelEventHandler(ValidateName);
        nameEdit.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
        generalTabPage.Controls.Add(nameEdit);
        descriptionEdit.Name = "descriptionEdit";
        descriptionEdit.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
        generalTabPage.Controls.Add(descriptionEdit);
        affiliateLookup.Name = "affiliateLookup";
        affiliateLookup.EditValueChanged += OnAffiliateLookupChanged;
        affiliateLookup.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
        generalTabPage.Controls.Add(affiliateLookup);
        dateEdit.Name = "dateEdit";
        dateEdit.EditValueChanged += OnExpiryDateChanged;
        dateEdit.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
        generalTabPage.Controls.Add(dateEdit);
        priorityEdit.Name = "priorityEdit";
        priorityEdit.EditValueChanged += OnPriorityChanged;
        priorityEdit.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
        generalTabPage.Controls.Add(priorityEdit);
        commissionSpin.Name = "commissionSpin";
        commissionSpin.EditValueChanged += OnMaxQueriesChanged;
        commissionSpin.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
        generalTabPage.Controls.Add(commissionSpin);
        endSpin.Name = "endSpin";
        endSpin.EditValueChanged += OnQuotaChanged;
        endSpin.Validating += new CancelEventHandler(OnReserveValidating);
        endSpin.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
        generalTabPage.Controls.Add(endSpin);
        permissionsTabPage.Name = "permissionsTabPage";
        tabControl.TabPages.Add(permissionsTabPage);
        settingsGroup.Name = "settingsGroup";
        settingsGroup.Bounds = new System.Drawing.Rectangle(12, 12, 600, 320);
        permissionsTabPage.Controls.Add(settingsGroup);
        spinEdit1.Name = "spinEdit1";
        spinEdit1.EditValueChanged += OnMaxSessionsChanged;
        spinEdit1.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
        settingsGroup.Controls.Add(spinEdit1);
        spinEdit2.Name = "spinEdit2";
        spinEdit2.EditValueChanged += OnMaxDownloadsChanged;
        spinEdit2.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
        settingsGroup.Controls.Add(spinEdit2);
        spinEdit3.Name = "spinEdit3";
        spinEdit3.EditValueChanged += OnMaxUploadsChanged;
        spinEdit3.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
        settingsGroup.Controls.Add(spinEdit3);
        spinEdit4.Name = "spinEdit4";
        spinEdit4.EditValueChanged += OnMaxReportsChanged;
        spinEdit4.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
        settingsGroup.Controls.Add(spinEdit4);
        spinEdit5.Name = "spinEdit5";
        spinEdit5.EditValueChanged += OnMaxExportsChanged;
        spinEdit5.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
        settingsGroup.Controls.Add(spinEdit5);
        spinEdit6.Name = "spinEdit6";
        spinEdit6.EditValueChanged += OnTimeoutChanged;
        spinEdit6.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
        settingsGroup.Controls.Add(spinEdit6);
        spinEdit7.Name = "spinEdit7";
        spinEdit7.EditValueChanged += OnRetryChanged;
        spinEdit7.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
        settingsGroup.Controls.Add(spinEdit7);
        spinEdit8.Name = "spinEdit8";
        spinEdit8.EditValueChanged += OnDelayChanged;
        spinEdit8.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
        settingsGroup.Controls.Add(spinEdit8);
        spinEdit9.Name = "spinEdit9";
        spinEdit9.EditValueChanged += OnBatchSizeChanged;
        spinEdit9.Validating += new CancelEventHandler(OnTotalPercentValidating);
        spinEdit9.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
        settingsGroup.Controls.Add(spinEdit9);
        spinEdit10.Name = "spinEdit10";
        spinEdit10.EditValueChanged += OnLimitChanged;
        spinEdit10.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
        settingsGroup.Controls.Add(spinEdit10);
        group4.Name = "group4";
        group4.Bounds = new System.Drawing.Rectangle(12, 340, 600, 544);
        permissionsTabPage.Controls.Add(group4);
        canExportDataCheck.Name = "canExportDataCheck";
        canExportDataCheck.CheckedChanged += OnCanExportDataChanged;
        canExportDataCheck.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
        group4.Controls.Add(canExportDataCheck);
        billingCheck.Name = "billingCheck";
        billingCheck.CheckedChanged += OnCanManageGroupsChanged;
        billingCheck.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
        group4.Controls.Add(billingCheck);
        check8.Name = "check8";
        check8.CheckedChanged += OnCanScheduleChanged;
        check8.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
        group4.Controls.Add(check8);
        canUseBillingCheck.Name = "canUseBillingCheck";
        canUseBillingCheck.CheckedChanged += OnCanAuditChanged;
        canUseBillingCheck.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
        group4.Controls.Add(canUseBillingCheck);
        canManageAffiliatesCheck.Name = "canManageAffiliatesCheck";
        canManageAffiliatesCheck.CheckedChanged += OnCanImportDataChanged;
        canManageAffiliatesCheck.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
        group4.Controls.Add(canManageAffiliatesCheck);
        check3.Name = "check3";
        check3.CheckedChanged += OnCanRunReportChanged;
        check3.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
        group4.Controls.Add(check3);
        check10.Name = "check10";
        check10.CheckedChanged += OnCanAccessApiChanged;
        check10.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
        group4.Controls.Add(check10);
        check9.Name = "check9";
        check9.CheckedChanged += OnCanUseBillingChanged;
        check9.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
        group4.Controls.Add(check9);
        check7.Name = "check7";
        check7.CheckedChanged += OnCanManageAffiliatesChanged;
        check7.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
        group4.Controls.Add(check7);
        check6.Name = "check6";
        check6.CheckedChanged += OnCanViewLogsChanged;
        check6.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
        group4.Controls.Add(check6);
        canManageTemplatesCheck.Name = "canManageTemplatesCheck";
        canManageTemplatesCheck.CheckedChanged += OnCanManageUsersChanged;
        canManageTemplatesCheck.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
        group4.Controls.Add(canManageTemplatesCheck);
        check11.Name = "check11";
        check11.CheckedChanged += OnAllowBulkChanged;
        check11.Bounds = new System.Drawing.Rectangle(12, 320, 360, 22);
        group4.Controls.Add(check11);
        check5.Name = "check5";
        check5.CheckedChanged += OnCanManageTemplatesChanged;
        check5.Bounds = new System.Drawing.Rectangle(12, 348, 360, 22);
        group4.Controls.Add(check5);
        check4.Name = "check4";
        check4.CheckedChanged += OnCanDeleteChanged;
        check4.Bounds = new System.Drawing.Rectangle(12, 376, 360, 22);
        group4.Controls.Add(check4);
        autoRenewCheck.Name = "autoRenewCheck";
        autoRenewCheck.CheckedChanged += OnCanEditChanged;
        autoRenewCheck.Bounds = new System.Drawing.Rectangle(12, 404, 360, 22);
        group4.Controls.Add(autoRenewCheck);
        check2.Name = "check2";
        check2.CheckedChanged += OnCanViewChanged;
        check2.Bounds = new System.Drawing.Rectangle(12, 432, 360, 22);
        group4.Controls.Add(check2);
        check1.Name = "check1";
        check1.CheckedChanged += OnAllowExportChanged;
        check1.Bounds = new System.Drawing.Rectangle(12, 460, 360, 22);
        group4.Controls.Add(check1);
        canEditCheck.Name = "canEditCheck";
        canEditCheck.CheckedChanged += OnCanSendEmailChanged;
        canEditCheck.Bounds = new System.Drawing.Rectangle(12, 488, 360, 22);
        group4.Controls.Add(canEditCheck);
        group6.Name = "group6";
        group6.Bounds = new System.Drawing.Rectangle(12, 892, 600, 208);
        permissionsTabPage.Controls.Add(group6);
        check13.Name = "check13";
        check13.CheckedChanged += OnPaidCheckChanged;
        check13.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
        group6.Controls.Add(check13);
        check12.Name = "check12";
        check12.CheckedChanged += OnAgreedCheckChanged;
        check12.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
        group6.Controls.Add(check12);
        check20.Name = "check20";
        check20.CheckedChanged += OnVerifiedCheckChanged;
        check20.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
        group6.Controls.Add(check20);
        check21.Name = "check21";
        check21.CheckedChanged += OnSponsorCheckChanged;
        check21.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
        group6.Controls.Add(check21);
        check22.Name = "check22";
        check22.CheckedChanged += OnDueCheckChanged;
        check22.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
        group6.Controls.Add(check22);
        check23.Name = "check23";
        check23.CheckedChanged += OnPrimaryCheckChanged;
        check23.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
        group6.Controls.Add(check23);
        tabPage1.Name = "tabPage1";
        tabControl.TabPages.Add(tabPage1);
        productsGridControl.Name = "productsGridControl";
        productsGridControl.Bounds = new System.Drawing.Rectangle(12, 12, 600, 200);
        tabPage1.Controls.Add(productsGridControl);
        productGrid.Name = "productGrid";
        productsGridControl.MainView = productGrid;
        checkRepository.Name = "checkRepository";
        checkRepository.CheckedChanged += OnProductCheckChanged;
        productsGridControl.RepositoryItems.Add(checkRepository);
        tabPage2.Name = "tabPage2";
        tabControl.TabPages.Add(tabPage2);
        emailTemplatesGridControl.Name = "emailTemplatesGridControl";
        emailTemplatesGridControl.Bounds = new System.Drawing.Rectangle(12, 12, 600, 200);
        tabPage2.Controls.Add(emailTemplatesGridControl);
        emailTemplateGrid.Name = "emailTemplateGrid";
        emailTemplatesGridControl.MainView = emailTemplateGrid;
        queryCheckRepository.Name = "queryCheckRepository";
        queryCheckRepository.CheckedChanged += OnEmailTemplateCheckChanged;
        emailTemplatesGridControl.RepositoryItems.Add(queryCheckRepository);
        tabPage3.Name = "tabPage3";
        tabControl.TabPages.Add(tabPage3);
        productGrid2.Name = "productGrid2";
        productGrid2.Bounds = new System.Drawing.Rectangle(12, 12, 600, 200);
        tabPage3.Controls.Add(productGrid2);
        productGridView.Name = "productGridView";
        productGrid2.MainView = productGridView;
        productCheckRepository.Name = "productCheckRepository";
        productCheckRepository.CheckedChanged += OnQueryCheckChanged;
        productGrid2.RepositoryItems.Add(productCheckRepository);
        okButton.Name = "okButton";
        okButton.Click += OnOkClicked;
        okButton.Bounds = new System.Drawing.Rectangle(12, 610, 360, 22);
        Controls.Add(okButton);
        cancelButton.Name = "cancelButton";
        cancelButton.Click += OnCancelClicked;
        cancelButton.Bounds = new System.Drawing.Rectangle(12, 638, 360, 22);
        Controls.Add(cancelButton);
        Load += FillGridsOnLoad;
        FormClosing += OnFormClosing;
        ClientSize = new System.Drawing.Size(680, 760);
        Name = "EditAffiliatesFrm";
        ResumeLayout(false);
    }
}
