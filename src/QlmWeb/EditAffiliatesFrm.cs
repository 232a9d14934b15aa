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
    private QlmUserGroupMgr m_AffiliatesMgr;
    private QlmUserGroup m_Affiliate;
    private IsQueriesMgr m_QueriesMgr;
    private string m_EmailTemplatesFolder;
    private List<QlmUserGroup> m_Affiliates;
    private List<QlmProduct> products;
    private QlmEmailTemplatesMgr m_EmailsTemplatesMgr = new QlmEmailTemplatesMgr(null, string.Empty, string.Empty);
    private DataSet emailsData;
    #endregion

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

    public EditAffiliatesFrm(QlmUserGroupMgr affiliatesMgr, IsQueriesMgr queriesMgr, string _emailTemplatesFolder, DataSet dsEmails)
    {
        m_AffiliatesMgr = affiliatesMgr;
        m_QueriesMgr = queriesMgr;
        // Falls back to the templates home path only when the argument is null or empty. Any other
        // string is used exactly as passed.
        if (string.IsNullOrEmpty(_emailTemplatesFolder))
        {
            m_EmailTemplatesFolder = QlmFiles.GetTemplatesPath(QlmDirectories.TemplatesHomePath);
        }
        else
        {
            m_EmailTemplatesFolder = _emailTemplatesFolder;
        }
        // Must run before the lookup is configured below, because affiliateLookup only exists once
        // InitializeComponent has created it.
        InitializeComponent();
        emailsData = dsEmails;
        // Only the first table is used. The lookup shows and returns the same lae_EmailTemplate
        // column, so the chosen value is the template name itself. With no data set or no tables,
        // the lookup stays unbound.
        if (dsEmails != null && dsEmails.Tables.Count > 0)
        {
            affiliateLookup.Properties.DataSource = dsEmails.Tables[0];
            affiliateLookup.Properties.DisplayMember = "lae_EmailTemplate";
            affiliateLookup.Properties.ValueMember = "lae_EmailTemplate";
            affiliateLookup.Properties.Columns.Add(new LookUpColumnInfo("lae_EmailTemplate"));
        }
    }

    /// <summary>
    /// Fills the three selection grids before binding the affiliates list, so they already have
    /// rows when the first affiliate gets focus. With no affiliates there is nothing to edit, so
    /// the editing controls are disabled instead.
    /// </summary>
    private void HandleToolbarAction(object sender, EventArgs e)
    {
        LoadProducts();
        LoadEmailTemplates(m_EmailTemplatesFolder);
        BindQueries();
        m_Affiliates = m_AffiliatesMgr.UserGroups;
        affiliatesGrid.DataSource = m_Affiliates;
        if (m_Affiliates.Count > 0)
        {
            // Focusing and selecting row 0 puts the first affiliate in focus as soon as the list
            // is shown.
            affiliatesGridView.FocusedRowHandle = 0;
            affiliatesGridView.SelectRow(0);
        }
        else
        {
            SetControlsEnabled(false);
        }
    }

    /// <summary>
    /// Appends every product the app's product manager holds to the grid source. The list is never
    /// cleared, so if this runs a second time on the same form, each product shows up twice in the
    /// grid and twice in BuildProductsText.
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

    private void LoadEmailTemplates(string folder)
    {
        // A fresh manager is created on every load, so templates from an earlier folder never
        // remain. The grid and BuildEmailTemplatesText both read this same emailTemplates
        // collection.
        m_EmailsTemplatesMgr = new QlmEmailTemplatesMgr(null, string.Empty, string.Empty);
        m_EmailsTemplatesMgr.LoadTemplates(folder);
        emailTemplatesGridControl.DataSource = m_EmailsTemplatesMgr.emailTemplates;
    }

    private void BindQueries()
    {
        // The grid is bound straight to the queries manager's list, so ticking a row sets Check on
        // those IsQuery objects. BuildQueriesText and SetAllQueriesChecked read and write the same
        // objects.
        productGrid2.DataSource = m_QueriesMgr.Queries;
    }

    /// <summary>
    /// Disables only the affiliate's detail editors. The selection grids outside these groups are
    /// left as they are.
    /// </summary>
    private void SetControlsEnabled(bool enable)
    {
        descriptionEdit.Enabled = enable;
        nameEdit.Enabled = enable;
        group6.Enabled = enable;
        settingsGroup.Enabled = enable;
        group4.Enabled = enable;
    }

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
    /// Builds the delimited list of checked product Ids in the order of the products list. If
    /// nothing is checked, the result is an empty string. The delimiter comes from
    /// CrcChecker.AddCSValueToString, which must match the ';' that ApplyProductSelection and
    /// ContainsProduct split on.
    /// </summary>
    private string BuildProductsText()
    {
        string text = string.Empty;
        foreach (QlmProduct product in products)
        {
            if (product.Check)
            {
                text = CrcChecker.AddCSValueToString(text, product.Id);
            }
        }
        return text;
    }

    /// <summary>
    /// Stores template file names, not display names. Saved values therefore only match again if
    /// the file names in the folder stay the same.
    /// </summary>
    private string BuildEmailTemplatesText()
    {
        string text = string.Empty;
        foreach (QlmEmailTemplate emailTemplate in m_EmailsTemplatesMgr.emailTemplates)
        {
            if (emailTemplate.Check)
            {
                text = CrcChecker.AddCSValueToString(text, emailTemplate.FileName);
            }
        }
        return text;
    }

    /// <summary>
    /// Same pattern as products, keyed by query Id.
    /// </summary>
    private string BuildQueriesText()
    {
        string text = string.Empty;
        foreach (IsQuery query in m_QueriesMgr.Queries)
        {
            if (query.Check)
            {
                text = CrcChecker.AddCSValueToString(text, query.Id);
            }
        }
        return text;
    }

    private void SetAllProductsChecked(bool check)
    {
        foreach (QlmProduct product in products)
        {
            product.Check = check;
        }
    }

    private void SetAllEmailTemplatesChecked(bool check)
    {
        foreach (QlmEmailTemplate emailTemplate in m_EmailsTemplatesMgr.emailTemplates)
        {
            emailTemplate.Check = check;
        }
    }

    private void SetAllQueriesChecked(bool check)
    {
        foreach (IsQuery query in m_QueriesMgr.Queries)
        {
            query.Check = check;
        }
    }

    /// <summary>
    /// Does an exact, case-sensitive match against ';'-separated entries, and empty entries are
    /// dropped. For example, "A;;B" with "B" returns true, but with "b" or "A;B" it returns false.
    /// A null list throws on Split.
    /// </summary>
    private bool ContainsProduct(string products, string product)
    {
        bool result = false;
        char[] separator = ";".ToCharArray();
        string[] array = products.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < array.Length; i++)
        {
            string text = array[i];
            if (product == text)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Clears every check first, so products missing from the saved string end up unchecked. A null
    /// or empty string therefore leaves nothing checked. Ids in the string that match no product
    /// are ignored, and duplicate Ids are harmless.
    /// </summary>
    private void ApplyProductSelection(string products)
    {
        char[] separator = ";".ToCharArray();
        SetAllProductsChecked(false);
        if (!string.IsNullOrEmpty(products))
        {
            string[] values = products.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            foreach (QlmProduct product in this.products)
            {
                string[] array = values;
                foreach (string value in array)
                {
                    if (product.Id == value)
                    {
                        product.Check = true;
                        break;
                    }
                }
            }
        }
        // The grid is refreshed so it shows the Check values that were changed directly on the
        // bound objects.
        productsGridControl.Refresh();
    }
}
