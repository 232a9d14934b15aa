/*
 * Collects a bulk edit of license fields and turns it into one XML fragment that lists only the
 * fields to change. Each field has a checkbox and an editor, and ticking the checkbox enables that
 * editor through its CheckedChanged handler. The constructor fills the lookup editors from the
 * data connection and starts with the editors disabled. ApplyLicense compares the ticked fields
 * against a given license and stores an attribute only for values that differ. LicenseInfo then
 * returns that fragment, or an empty string when nothing differs. LicenseInfo stays empty until
 * ApplyLicense has run at least once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.Export;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using QlmUIUtils;
using QlmServerUtils;
using QlmLicenseLib;
using QlmControls;
using PelreBex;
using System.Diagnostics;
using System.Windows.Forms;

namespace QlmWeb
{
  /// <summary>
  /// Bulk update form
  /// </summary>
  public class BulkUpdateFrm : XtraForm
  {
    #region Constants
    /// <summary>
    /// Bulk update page index
    /// </summary>
    const int cBulkUpdatePageIdx = 0;
    /// <summary>
    /// Email page index
    /// </summary>
    const int cEmailPageIdx = 1;
    #endregion

    #region Attributes
    /// <summary>
    /// The dataConnection object
    /// </summary>
    QlmDataConnection dataConnection = null;
    /// <summary>
    /// License model manager
    /// </summary>
    QlmLicenseModelMgr licenseModelMgr_ = new QlmLicenseModelMgr();
    /// <summary>
    /// IS database queries manager
    /// </summary>
    private IsQueriesMgr queriesMgr_ = null;
    /// <summary>
    /// The original email
    /// </summary>
    string originalEmail_ = string.Empty;
    /// <summary>
    /// The license info string
    /// </summary>
    string licenseInfo_ = string.Empty;
    #endregion

    #region Constructors/Destructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dataConnection">The DataConnection</param>
    public BulkUpdateFrm(QlmDataConnection dataConnection)
    {
      // The designer call must come first, because it creates the editors that the populate calls
      // below fill.
      InitializeComponent();
      this.dataConnection = dataConnection;

      // The organization, affiliate and customer lists all read from dataConnection, so a null
      // connection throws here, at the affiliatesMgr access at the latest.
      QlmWebUIUtils.PopulateLicenseModels(licenseModelMgr_, licenseModelSEdit);
      QlmWebUIUtils.PopulateOrganizations(organizationSEdit, dataConnection);
      QlmWebUIUtils.PopulateOrderStatus(orderStatusSEdit);
      QlmWebUIUtils.PopulateAffiliates(dataConnection.affiliatesMgr, affiliateSEdit);
      QlmWebUIUtils.PopulateCustomers(emailSEdit, dataConnection);

      // Starts with the lookup and text editors disabled, so a value is editable only after its
      // checkbox is ticked.
      ActivateControlsInGroup(false);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
      // components holds the tooltip controller, which is created with it as its container, so
      // disposing it releases that controller.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Save the current layout to the user options
    /// </summary>
    public void SaveLayout()
    {
      // Save the form placement
      Properties.Settings.Default.bulkUpdateFrmGeometry = IsUIUtils.IsForm.GeometryToString(this);
      // Persisting the settings lets OnFormLoad restore the same placement the next time the form
      // opens.
      Properties.Settings.Default.Save();
    }

    /// <summary>
    /// The form load event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnFormLoad(object sender, EventArgs e)
    {
      // Restore the form placement
      IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.bulkUpdateFrmGeometry, this, true);
    }

    /// <summary>
    /// The Cancel button click event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnCancelClick(object sender, EventArgs e)
    {
      // The layout is saved before Close so the geometry is read while the form is still on
      // screen; the DialogResult set next is what ShowDialog returns.
      SaveLayout();
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// The Ok button click event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnOkClick(object sender, EventArgs e)
    {
      // Same order as Cancel, but the caller gets DialogResult.OK, the result that goes with the
      // edits being kept.
      SaveLayout();
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// The help button event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnHelp(object sender, EventArgs e)
    {
      // Opens the help page in the default browser; the address comes from the string table.
      IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(627268), "", false, ProcessWindowStyle.Normal, true);
    }

    /// <summary>
    /// Apply license info
    /// </summary>
    /// <param name="originalLicenseInfo">The original license info</param>
    public void ApplyLicense(ILicenseInfo originalLicenseInfo)
    {
      // Every changed field becomes one attribute of a single licenseArguments element, and each
      // value goes through FormatSqlValue with a type name first.
      PelreBex.IsXmlArgument licArgs = new PelreBex.IsXmlArgument();

      licArgs.AddFullElement("licenseArguments");

      // Organization ID
      if (organizationSLE.Checked)
      {
        // An empty organization selection counts as ID -1. For example, with an original
        // OrganizationID of 5 and nothing selected, OrganizationID is written as -1; with an
        // original of -1, nothing is written.
        QlmOrganization organization = (QlmOrganization)organizationSEdit.GetSelectedDataRow();
        if (organization == null)
        {
          if (originalLicenseInfo.OrganizationID != -1)
            licArgs.AddAttribute("OrganizationID", dataConnection.queriesMgr.FormatSqlValue("System.Int32", "-1"));
        }
        else
        {
          if (originalLicenseInfo.OrganizationID != organization.OrganizationID)
            licArgs.AddAttribute("OrganizationID", dataConnection.queriesMgr.FormatSqlValue("System.Int32", organization.OrganizationID.ToString()));
        }
      }

      // Maintenance expiration date
      if (metCheckEdit.Checked && (originalLicenseInfo.MaintenanceRenewalDate != metDateEdit.DateTime))
      {
        // When noExpirationChkEdt is unticked, the value written is IsDate.MinSqlValue. When it is
        // ticked, the picked date is written with its time part dropped. The change test uses the
        // editor's full DateTime, time included.
        DateTime maintExpDate = IsDate.MinSqlValue;
        if (noExpirationChkEdt.Checked)
          maintExpDate = metDateEdit.DateTime.Date;
        string formattedDate = dataConnection.queriesMgr.GetFormattedDate(maintExpDate);
        licArgs.AddAttribute("MaintenanceRenewalDate", dataConnection.queriesMgr.FormatSqlValue("System.DateTime", formattedDate));
      }

      // Revoked
      if ((revokedSLE.Checked) && (originalLicenseInfo.RevokedLicense != revokedSChkEdt.Checked))
      {
        // The revoked state is stored under the attribute name Disabled, as the boolean's text,
        // True or False.
        licArgs.AddAttribute("Disabled", dataConnection.queriesMgr.FormatSqlValue("System.Boolean", revokedSChkEdt.Checked.ToString()));
      }

      // Affiliate
      if (affiliateSLE.Checked)
      {
        // With no affiliate selected, the literal None is compared and written. The comparison
        // ignores case, so an original of none with no selection writes nothing.
        string affiliateID = "None";
        if (affiliateSEdit.SelectedItem != null)
        {
          QlmUserGroup affiliate = (QlmUserGroup)affiliateSEdit.SelectedItem;
          if (affiliate != null)
            affiliateID = affiliate.AffiliateID;
        }
        if (string.Compare(originalLicenseInfo.AffiliateID, affiliateID, true) != 0)
          licArgs.AddAttribute("AffiliateID", dataConnection.queriesMgr.FormatSqlValue("System.string", affiliateID));
      }

      // Orders
      if (orderIdSLE.Checked && (string.Compare(originalLicenseInfo.OrderID, orderIdSEdt.Text, false) != 0))
      {
        // Comparison is case-sensitive, so changing only letter case still writes the OrderID; an
        // empty text box also counts as a value and is written.
        licArgs.AddAttribute("OrderID", dataConnection.queriesMgr.FormatSqlValue("System.string", orderIdSEdt.Text));
      }
      // Receipt ID
      if (receiptIdSLE.Checked && (string.Compare(originalLicenseInfo.SubscriptionID, receiptIDSEdt.Text, false) != 0))
      {
        // The receipt ID is compared against the original SubscriptionID, but it is written under
        // the attribute name ReceiptID.
        licArgs.AddAttribute("ReceiptID", dataConnection.queriesMgr.FormatSqlValue("System.string", receiptIDSEdt.Text));
      }
      // Email address
      if (emailSLE.Checked && (string.Compare(emailSEdit.Text, originalLicenseInfo.Email, true) != 0) && !string.IsNullOrEmpty(emailSEdit.Text))
      {
        // The email is compared ignoring case, and an empty editor never produces an attribute, so
        // this path cannot clear the email.
        licArgs.AddAttribute("Email", dataConnection.queriesMgr.FormatSqlValue("System.string", emailSEdit.Text));
      }
      // License model
      if (licModelSLE.Checked && (licenseModelSEdit.SelectedItem != null))
      {
        // A model Id of -1 is never written; the original LicenseModel enum is cast to int before
        // comparing.
        QlmLicenseModel model = (QlmLicenseModel)licenseModelSEdit.SelectedItem;
        if (model != null && model.Id != -1 && (int)originalLicenseInfo.LicenseModel != model.Id)
          licArgs.AddAttribute("LicenseModel", dataConnection.queriesMgr.FormatSqlValue("System.Int32", model.Id.ToString()));
      }
      // Order status
      if (orderStatusSLE.Checked)
      {
        try
        {
          // Enum.Parse throws on empty or unknown text; the empty catch swallows that, so an
          // unparsable status simply adds no attribute.
          int orderStatus = (int)Enum.Parse(typeof(EOrderStatus), orderStatusSEdit.Text);
          if (orderStatus != (int)originalLicenseInfo.OrderStatus)
            licArgs.AddAttribute("OrderStatus", dataConnection.queriesMgr.FormatSqlValue("System.Int32", orderStatus.ToString()));
        }
        catch { }
      }
      // Max release count
      if (maxReleaseCSLE.Checked)
      {
        // The spin editors hold decimals, and the cast to int drops any fraction; the editors are
        // set to integer values.
        int maxReleaseCount = (int)maxReleaseCSEdt.Value;
        if (maxReleaseCount != originalLicenseInfo.MaxReleaseCount)
          licArgs.AddAttribute("MaxReleaseCount", dataConnection.queriesMgr.FormatSqlValue("System.Int32", maxReleaseCount.ToString()));
      }
      // Max release period
      if (maxReleasePSLE.Checked)
      {
        int maxReleasePeriodInDays = (int)maxReleasePSEdt.Value;
        if (maxReleasePeriodInDays != originalLicenseInfo.MaxReleasePeriodInDays)
          licArgs.AddAttribute("MaxReleasePeriodInDays", dataConnection.queriesMgr.FormatSqlValue("System.Int32", maxReleasePeriodInDays.ToString()));
      }
      // Activation count
      if (actCSLE.Checked)
      {
        int activationCount = (int)actCSEdt.Value;
        if (activationCount != originalLicenseInfo.ActivationCount)
          licArgs.AddAttribute("ActivationCount", dataConnection.queriesMgr.FormatSqlValue("System.Int32", activationCount.ToString()));
      }
      // User data
      if (!string.IsNullOrEmpty(udtMemoEdit.Text))
      {
        // User data is not gated by a checkbox: any non-empty text counts. The test compares the
        // typed text, not the combined result. In append mode, an original of A and a typed B give
        // A, a newline, then B. Any other radio index replaces, including -1 when no option is
        // chosen.
        string udt = udtMemoEdit.Text;
        if (string.Compare(originalLicenseInfo.UserData, udt, false) != 0)
        {
          if (udtCmbBox.SelectedIndex == 0) // append
            udt = originalLicenseInfo.UserData + Environment.NewLine + udt;
          licArgs.AddAttribute("UserData1", dataConnection.queriesMgr.FormatSqlValue("System.String", udt));
        }
      }
      // Comment
      if (!string.IsNullOrEmpty(commentMemoEdit.Text))
      {
        // Works like user data: non-empty text, a comparison against the typed text only, and
        // index 0 appends after a newline while anything else replaces.
        string comment = commentMemoEdit.Text;
        if (string.Compare(originalLicenseInfo.Comment, comment, false) != 0)
        {
          if (commentCmbBox.SelectedIndex == 0) // append
            comment = originalLicenseInfo.Comment + Environment.NewLine + comment;
          licArgs.AddAttribute("Comment", dataConnection.queriesMgr.FormatSqlValue("System.String", comment));
        }
      }

      licArgs.EndFullElement();

      // With no changed fields the result is an empty string instead of an empty element, so
      // callers can test emptiness to skip a license.
      if (licArgs.NumAttributes > 0)
        licenseInfo_ = licArgs.GetStringFragment();
      else
        licenseInfo_ = string.Empty;
    }

    /// <summary>
    /// The license info string
    /// </summary>
    public string LicenseInfo
    {
      // Holds the fragment from the most recent ApplyLicense call; each call overwrites it.
      get { return licenseInfo_; }
    }

    /// <summary>
    /// The original license email address
    /// </summary>
    public string OriginalEmail
    {
      get { return originalEmail_; }
    }

    /// <summary>
    /// The new email address
    /// </summary>
    public string NewEmail
    {
      // Reads the editor text directly, whether or not the email checkbox is ticked.
      get { return emailSEdit.Text; }
    }

    /// <summary>
    /// Maintenance expiration changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnNoExpiration(object sender, EventArgs e)
    {
      // The maintenance checkbox controls two editors: the date and the no-expiration checkbox
      // next to it.
      metDateEdit.Enabled = metCheckEdit.Checked;
      noExpirationChkEdt.Enabled = metCheckEdit.Checked;
    }

    /// <summary>
    /// Email changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnEmail(object sender, EventArgs e)
    {
      // Each handler of this kind mirrors its checkbox into its editor's Enabled state, so an
      // editor is usable exactly while its field is selected for update.
      emailSEdit.Enabled = emailSLE.Checked;
    }

    /// <summary>
    /// Organization changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnOrganization(object sender, EventArgs e)
    {
      organizationSEdit.Enabled = organizationSLE.Checked;
    }

    /// <summary>
    /// Affiliate changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnAffiliate(object sender, EventArgs e)
    {
      affiliateSEdit.Enabled = affiliateSLE.Checked;
    }

    /// <summary>
    /// License model changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnLicModel(object sender, EventArgs e)
    {
      licenseModelSEdit.Enabled = licModelSLE.Checked;
    }

    /// <summary>
    /// OrderStatus changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnOrderStatus(object sender, EventArgs e)
    {
      orderStatusSEdit.Enabled = orderStatusSLE.Checked;
    }

    /// <summary>
    /// Order ID changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnOrderID(object sender, EventArgs e)
    {
      orderIdSEdt.Enabled = orderIdSLE.Checked;
    }

    /// <summary>
    /// Receipt ID changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnReceiptID(object sender, EventArgs e)
    {
      receiptIDSEdt.Enabled = receiptIdSLE.Checked;
    }

    /// <summary>
    /// Revoked changed event handler
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">The event arguments</param>
    private void OnRevoked(object sender, EventArgs e)
    {
      revokedSChkEdt.Enabled = revokedSLE.Checked;
    }

    /// <summary>
    /// Activate/Deactivate controls in group
    /// </summary>
    /// <param name="enable">Enable/Disable</param>
    private void ActivateControlsInGroup(bool enable)
    {
      // Only these nine editors are switched. The no-expiration checkbox, the three spin editors
      // and the memo editors keep their designer state.
      metDateEdit.Enabled = enable;
      organizationSEdit.Enabled = enable;
      revokedSChkEdt.Enabled = enable;
      receiptIDSEdt.Enabled = enable;
      orderIdSEdt.Enabled = enable;
      emailSEdit.Enabled = enable;
      affiliateSEdit.Enabled = enable;
      orderStatusSEdit.Enabled = enable;
      licenseModelSEdit.Enabled = enable;
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkUpdateFrm));
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
      this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.actCSLE = new DevExpress.XtraEditors.CheckEdit();
      this.actCSEdt = new DevExpress.XtraEditors.SpinEdit();
      this.maxReleasePSLE = new DevExpress.XtraEditors.CheckEdit();
      this.maxReleasePSEdt = new DevExpress.XtraEditors.SpinEdit();
      this.maxReleaseCSLE = new DevExpress.XtraEditors.CheckEdit();
      this.maxReleaseCSEdt = new DevExpress.XtraEditors.SpinEdit();
      this.noExpirationChkEdt = new DevExpress.XtraEditors.CheckEdit();
      this.organizationSEdit = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.organizationGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.organizationGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.emailSEdit = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.emailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.emailGridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.emailGridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.emailGridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.emailGridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.metDateEdit = new DevExpress.XtraEditors.DateEdit();
      this.revokedSChkEdt = new DevExpress.XtraEditors.CheckEdit();
      this.receiptIDSEdt = new DevExpress.XtraEditors.TextEdit();
      this.orderIdSEdt = new DevExpress.XtraEditors.TextEdit();
      this.orderStatusSEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.licenseModelSEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.affiliateSEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.revokedSLE = new DevExpress.XtraEditors.CheckEdit();
      this.receiptIdSLE = new DevExpress.XtraEditors.CheckEdit();
      this.orderIdSLE = new DevExpress.XtraEditors.CheckEdit();
      this.orderStatusSLE = new DevExpress.XtraEditors.CheckEdit();
      this.licModelSLE = new DevExpress.XtraEditors.CheckEdit();
      this.affiliateSLE = new DevExpress.XtraEditors.CheckEdit();
      this.organizationSLE = new DevExpress.XtraEditors.CheckEdit();
      this.emailSLE = new DevExpress.XtraEditors.CheckEdit();
      this.metCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.metLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.emailLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.organizationLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.affiliateLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.licModelLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.orderStatusLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.orderIdLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.receiptIdLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.revokedLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.affiliateEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.licModelEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.orderStatusEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.orderIdEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.receiptIdEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.revokedEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.metDateLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.emailEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.organizationEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.simpleSeparator = new DevExpress.XtraLayout.SimpleSeparator();
      this.noExpirationLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.maxReleaseCEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.maxReleaseCLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.maxReleasePEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.maxReleasePLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.actCEditLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.actCLCI = new DevExpress.XtraLayout.LayoutControlItem();
      this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
      this.okBtn = new DevExpress.XtraEditors.SimpleButton();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.tabControl = new DevExpress.XtraTab.XtraTabControl();
      this.bulkUpdatePage = new DevExpress.XtraTab.XtraTabPage();
      this.userDataPage = new DevExpress.XtraTab.XtraTabPage();
      this.udtCmbBox = new DevExpress.XtraEditors.RadioGroup();
      this.udtMemoEdit = new DevExpress.XtraEditors.MemoEdit();
      this.commentPage = new DevExpress.XtraTab.XtraTabPage();
      this.commentCmbBox = new DevExpress.XtraEditors.RadioGroup();
      this.commentMemoEdit = new DevExpress.XtraEditors.MemoEdit();
      this.headerPanel = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
      this.layoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.actCSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.actCSEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePSEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCSEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.noExpirationChkEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationSEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailSEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.metDateEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.metDateEdit.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedSChkEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIDSEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdSEdt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusSEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.licenseModelSEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateSEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIdSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.licModelSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailSLE.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.metCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.metLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.licModelLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIdLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.licModelEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIdEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.metDateLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.noExpirationLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.actCEditLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.actCLCI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.bulkUpdatePage.SuspendLayout();
      this.userDataPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udtCmbBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udtMemoEdit.Properties)).BeginInit();
      this.commentPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.commentCmbBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.commentMemoEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
      this.headerPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox
      // 
      this.pictureBox.ErrorImage = null;
      this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(654294))));
      this.pictureBox.Location = new System.Drawing.Point(5, 5);
      this.pictureBox.Name = StringTable.GetString2(654254);
      this.pictureBox.Size = new System.Drawing.Size(32, 32);
      this.pictureBox.TabIndex = 7;
      this.pictureBox.TabStop = false;
      // 
      // descriptionLabel
      // 
      this.descriptionLabel.AllowHtmlString = true;
      this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.descriptionLabel.Appearance.Options.UseTextOptions = true;
      this.descriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.descriptionLabel.Location = new System.Drawing.Point(52, 5);
      this.descriptionLabel.Name = StringTable.GetString2(653807);
      this.descriptionLabel.Size = new System.Drawing.Size(535, 26);
      this.descriptionLabel.TabIndex = 0;
      this.descriptionLabel.Text = StringTable.GetString2(653760);
      // 
      // layoutControl
      // 
      this.layoutControl.Controls.Add(this.actCSLE);
      this.layoutControl.Controls.Add(this.actCSEdt);
      this.layoutControl.Controls.Add(this.maxReleasePSLE);
      this.layoutControl.Controls.Add(this.maxReleasePSEdt);
      this.layoutControl.Controls.Add(this.maxReleaseCSLE);
      this.layoutControl.Controls.Add(this.maxReleaseCSEdt);
      this.layoutControl.Controls.Add(this.noExpirationChkEdt);
      this.layoutControl.Controls.Add(this.organizationSEdit);
      this.layoutControl.Controls.Add(this.emailSEdit);
      this.layoutControl.Controls.Add(this.metDateEdit);
      this.layoutControl.Controls.Add(this.revokedSChkEdt);
      this.layoutControl.Controls.Add(this.receiptIDSEdt);
      this.layoutControl.Controls.Add(this.orderIdSEdt);
      this.layoutControl.Controls.Add(this.orderStatusSEdit);
      this.layoutControl.Controls.Add(this.licenseModelSEdit);
      this.layoutControl.Controls.Add(this.affiliateSEdit);
      this.layoutControl.Controls.Add(this.revokedSLE);
      this.layoutControl.Controls.Add(this.receiptIdSLE);
      this.layoutControl.Controls.Add(this.orderIdSLE);
      this.layoutControl.Controls.Add(this.orderStatusSLE);
      this.layoutControl.Controls.Add(this.licModelSLE);
      this.layoutControl.Controls.Add(this.affiliateSLE);
      this.layoutControl.Controls.Add(this.organizationSLE);
      this.layoutControl.Controls.Add(this.emailSLE);
      this.layoutControl.Controls.Add(this.metCheckEdit);
      this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl.Location = new System.Drawing.Point(0, 0);
      this.layoutControl.Name = StringTable.GetString2(639062);
      this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1583, 692, 756, 400);
      this.layoutControl.OptionsView.UseParentAutoScaleFactor = true;
      this.layoutControl.OptionsView.AlwaysScrollActiveControlIntoView = false;
      this.layoutControl.Root = this.layoutControlGroup;
      this.layoutControl.Size = new System.Drawing.Size(598, 398);
      this.layoutControl.TabIndex = 69;
      this.layoutControl.Text = StringTable.GetString2(639062);
      // 
      // actCSLE
      // 
      this.actCSLE.Location = new System.Drawing.Point(12, 294);
      this.actCSLE.Name = StringTable.GetString2(639030);
      this.actCSLE.Properties.Caption = StringTable.GetString2(639001);
      this.actCSLE.Size = new System.Drawing.Size(191, 20);
      this.actCSLE.StyleController = this.layoutControl;
      this.actCSLE.TabIndex = 97;
      // 
      // actCSEdt
      // 
      this.actCSEdt.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.actCSEdt.Location = new System.Drawing.Point(207, 294);
      this.actCSEdt.Name = StringTable.GetString2(639376);
      this.actCSEdt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.actCSEdt.Properties.IsFloatValue = false;
      this.actCSEdt.Properties.MaskSettings.Set(StringTable.GetString2(632891), StringTable.GetString2(632873));
      this.actCSEdt.Size = new System.Drawing.Size(379, 20);
      this.actCSEdt.StyleController = this.layoutControl;
      this.actCSEdt.TabIndex = 96;
      // 
      // maxReleasePSLE
      // 
      this.maxReleasePSLE.Location = new System.Drawing.Point(12, 265);
      this.maxReleasePSLE.Name = StringTable.GetString2(633055);
      this.maxReleasePSLE.Properties.Caption = StringTable.GetString2(632947);
      this.maxReleasePSLE.Size = new System.Drawing.Size(191, 20);
      this.maxReleasePSLE.StyleController = this.layoutControl;
      this.maxReleasePSLE.TabIndex = 95;
      // 
      // maxReleasePSEdt
      // 
      this.maxReleasePSEdt.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.maxReleasePSEdt.Location = new System.Drawing.Point(207, 265);
      this.maxReleasePSEdt.Name = StringTable.GetString2(632918);
      this.maxReleasePSEdt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.maxReleasePSEdt.Properties.IsFloatValue = false;
      this.maxReleasePSEdt.Properties.MaskSettings.Set(StringTable.GetString2(632891), StringTable.GetString2(632873));
      this.maxReleasePSEdt.Size = new System.Drawing.Size(379, 20);
      this.maxReleasePSEdt.StyleController = this.layoutControl;
      this.maxReleasePSEdt.TabIndex = 94;
      // 
      // maxReleaseCSLE
      // 
      this.maxReleaseCSLE.Location = new System.Drawing.Point(12, 241);
      this.maxReleaseCSLE.Name = StringTable.GetString2(632877);
      this.maxReleaseCSLE.Properties.Caption = StringTable.GetString2(632848);
      this.maxReleaseCSLE.Size = new System.Drawing.Size(191, 20);
      this.maxReleaseCSLE.StyleController = this.layoutControl;
      this.maxReleaseCSLE.TabIndex = 93;
      // 
      // maxReleaseCSEdt
      // 
      this.maxReleaseCSEdt.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.maxReleaseCSEdt.Location = new System.Drawing.Point(207, 241);
      this.maxReleaseCSEdt.Name = StringTable.GetString2(632834);
      this.maxReleaseCSEdt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.maxReleaseCSEdt.Properties.IsFloatValue = false;
      this.maxReleaseCSEdt.Properties.MaskSettings.Set(StringTable.GetString2(632891), StringTable.GetString2(632873));
      this.maxReleaseCSEdt.Size = new System.Drawing.Size(379, 20);
      this.maxReleaseCSEdt.StyleController = this.layoutControl;
      this.maxReleaseCSEdt.TabIndex = 92;
      // 
      // noExpirationChkEdt
      // 
      this.noExpirationChkEdt.Location = new System.Drawing.Point(207, 25);
      this.noExpirationChkEdt.Name = StringTable.GetString2(639873);
      this.noExpirationChkEdt.Properties.Caption = "";
      this.noExpirationChkEdt.Size = new System.Drawing.Size(22, 20);
      this.noExpirationChkEdt.StyleController = this.layoutControl;
      this.noExpirationChkEdt.TabIndex = 91;
      // 
      // organizationSEdit
      // 
      this.organizationSEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.organizationSEdit.Location = new System.Drawing.Point(207, 73);
      this.organizationSEdit.Name = StringTable.GetString2(639814);
      this.organizationSEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.organizationSEdit.Properties.NullText = StringTable.GetString2(639799);
      this.organizationSEdit.Properties.PopupView = this.organizationGridView;
      this.organizationSEdit.Size = new System.Drawing.Size(379, 20);
      this.organizationSEdit.StyleController = this.layoutControl;
      this.organizationSEdit.TabIndex = 73;
      // 
      // organizationGridView
      // 
      this.organizationGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.organizationGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.organizationGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.organizationGridColumn});
      this.organizationGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.organizationGridView.Name = StringTable.GetString2(639778);
      this.organizationGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.organizationGridView.OptionsView.ShowGroupPanel = false;
      // 
      // organizationGridColumn
      // 
      this.organizationGridColumn.Caption = StringTable.GetString2(639754);
      this.organizationGridColumn.FieldName = StringTable.GetString2(639228);
      this.organizationGridColumn.Name = StringTable.GetString2(639168);
      this.organizationGridColumn.Visible = true;
      this.organizationGridColumn.VisibleIndex = 0;
      // 
      // emailSEdit
      // 
      this.emailSEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.emailSEdit.Location = new System.Drawing.Point(207, 49);
      this.emailSEdit.Name = StringTable.GetString2(639100);
      this.emailSEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.emailSEdit.Properties.NullText = StringTable.GetString2(639799);
      this.emailSEdit.Properties.PopupView = this.emailGridView;
      this.emailSEdit.Size = new System.Drawing.Size(379, 20);
      this.emailSEdit.StyleController = this.layoutControl;
      this.emailSEdit.TabIndex = 70;
      // 
      // emailGridView
      // 
      this.emailGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.emailGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.emailGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.emailGridColumn1,
            this.emailGridColumn2,
            this.emailGridColumn3,
            this.emailGridColumn4});
      this.emailGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.emailGridView.Name = StringTable.GetString2(653652);
      this.emailGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.emailGridView.OptionsView.ShowGroupPanel = false;
      // 
      // emailGridColumn1
      // 
      this.emailGridColumn1.Caption = StringTable.GetString2(653629);
      this.emailGridColumn1.FieldName = StringTable.GetString2(653629);
      this.emailGridColumn1.Name = StringTable.GetString2(653585);
      this.emailGridColumn1.Visible = true;
      this.emailGridColumn1.VisibleIndex = 0;
      // 
      // emailGridColumn2
      // 
      this.emailGridColumn2.Caption = StringTable.GetString2(653017);
      this.emailGridColumn2.FieldName = StringTable.GetString2(653017);
      this.emailGridColumn2.Name = StringTable.GetString2(653014);
      this.emailGridColumn2.Visible = true;
      this.emailGridColumn2.VisibleIndex = 1;
      // 
      // emailGridColumn3
      // 
      this.emailGridColumn3.Caption = StringTable.GetString2(639892);
      this.emailGridColumn3.FieldName = StringTable.GetString2(639228);
      this.emailGridColumn3.Name = StringTable.GetString2(652876);
      this.emailGridColumn3.Visible = true;
      this.emailGridColumn3.VisibleIndex = 2;
      // 
      // emailGridColumn4
      // 
      this.emailGridColumn4.Caption = StringTable.GetString2(653101);
      this.emailGridColumn4.FieldName = StringTable.GetString2(653101);
      this.emailGridColumn4.Name = StringTable.GetString2(653075);
      this.emailGridColumn4.Visible = true;
      this.emailGridColumn4.VisibleIndex = 3;
      // 
      // metDateEdit
      // 
      this.metDateEdit.EditValue = null;
      this.metDateEdit.Location = new System.Drawing.Point(233, 25);
      this.metDateEdit.Name = StringTable.GetString2(653058);
      this.metDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.metDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.metDateEdit.Size = new System.Drawing.Size(353, 20);
      this.metDateEdit.StyleController = this.layoutControl;
      this.metDateEdit.TabIndex = 90;
      // 
      // revokedSChkEdt
      // 
      this.revokedSChkEdt.Location = new System.Drawing.Point(207, 217);
      this.revokedSChkEdt.Name = StringTable.GetString2(652521);
      this.revokedSChkEdt.Properties.Caption = "";
      this.revokedSChkEdt.Size = new System.Drawing.Size(379, 20);
      this.revokedSChkEdt.StyleController = this.layoutControl;
      this.revokedSChkEdt.TabIndex = 88;
      // 
      // receiptIDSEdt
      // 
      this.receiptIDSEdt.Location = new System.Drawing.Point(207, 193);
      this.receiptIDSEdt.Name = StringTable.GetString2(652482);
      this.receiptIDSEdt.Size = new System.Drawing.Size(379, 20);
      this.receiptIDSEdt.StyleController = this.layoutControl;
      this.receiptIDSEdt.TabIndex = 86;
      // 
      // orderIdSEdt
      // 
      this.orderIdSEdt.Location = new System.Drawing.Point(207, 169);
      this.orderIdSEdt.Name = StringTable.GetString2(652468);
      this.orderIdSEdt.Size = new System.Drawing.Size(379, 20);
      this.orderIdSEdt.StyleController = this.layoutControl;
      this.orderIdSEdt.TabIndex = 85;
      // 
      // orderStatusSEdit
      // 
      this.orderStatusSEdit.Location = new System.Drawing.Point(207, 145);
      this.orderStatusSEdit.Name = StringTable.GetString2(652429);
      this.orderStatusSEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.orderStatusSEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.orderStatusSEdit.Size = new System.Drawing.Size(379, 20);
      this.orderStatusSEdit.StyleController = this.layoutControl;
      this.orderStatusSEdit.TabIndex = 84;
      // 
      // licenseModelSEdit
      // 
      this.licenseModelSEdit.Location = new System.Drawing.Point(207, 121);
      this.licenseModelSEdit.Name = StringTable.GetString2(652101);
      this.licenseModelSEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.licenseModelSEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.licenseModelSEdit.Size = new System.Drawing.Size(379, 20);
      this.licenseModelSEdit.StyleController = this.layoutControl;
      this.licenseModelSEdit.TabIndex = 83;
      // 
      // affiliateSEdit
      // 
      this.affiliateSEdit.Location = new System.Drawing.Point(207, 97);
      this.affiliateSEdit.Name = StringTable.GetString2(652050);
      this.affiliateSEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.affiliateSEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.affiliateSEdit.Size = new System.Drawing.Size(379, 20);
      this.affiliateSEdit.StyleController = this.layoutControl;
      this.affiliateSEdit.TabIndex = 82;
      // 
      // revokedSLE
      // 
      this.revokedSLE.Location = new System.Drawing.Point(12, 217);
      this.revokedSLE.Name = StringTable.GetString2(651498);
      this.revokedSLE.Properties.Caption = StringTable.GetString2(651495);
      this.revokedSLE.Size = new System.Drawing.Size(191, 20);
      this.revokedSLE.StyleController = this.layoutControl;
      this.revokedSLE.TabIndex = 81;
      this.revokedSLE.CheckedChanged += new System.EventHandler(this.OnRevoked);
      // 
      // receiptIdSLE
      // 
      this.receiptIdSLE.Location = new System.Drawing.Point(12, 193);
      this.receiptIdSLE.Name = StringTable.GetString2(651464);
      this.receiptIdSLE.Properties.Caption = StringTable.GetString2(651392);
      this.receiptIdSLE.Size = new System.Drawing.Size(191, 20);
      this.receiptIdSLE.StyleController = this.layoutControl;
      this.receiptIdSLE.TabIndex = 80;
      this.receiptIdSLE.CheckedChanged += new System.EventHandler(this.OnReceiptID);
      // 
      // orderIdSLE
      // 
      this.orderIdSLE.Location = new System.Drawing.Point(12, 169);
      this.orderIdSLE.Name = StringTable.GetString2(651361);
      this.orderIdSLE.Properties.Caption = StringTable.GetString2(637384);
      this.orderIdSLE.Size = new System.Drawing.Size(191, 20);
      this.orderIdSLE.StyleController = this.layoutControl;
      this.orderIdSLE.TabIndex = 79;
      this.orderIdSLE.CheckedChanged += new System.EventHandler(this.OnOrderID);
      // 
      // orderStatusSLE
      // 
      this.orderStatusSLE.Location = new System.Drawing.Point(12, 145);
      this.orderStatusSLE.Name = StringTable.GetString2(637382);
      this.orderStatusSLE.Properties.Caption = StringTable.GetString2(635857);
      this.orderStatusSLE.Size = new System.Drawing.Size(191, 20);
      this.orderStatusSLE.StyleController = this.layoutControl;
      this.orderStatusSLE.TabIndex = 78;
      this.orderStatusSLE.CheckedChanged += new System.EventHandler(this.OnOrderStatus);
      // 
      // licModelSLE
      // 
      this.licModelSLE.Location = new System.Drawing.Point(12, 121);
      this.licModelSLE.Name = StringTable.GetString2(635821);
      this.licModelSLE.Properties.Caption = StringTable.GetString2(635361);
      this.licModelSLE.Size = new System.Drawing.Size(191, 20);
      this.licModelSLE.StyleController = this.layoutControl;
      this.licModelSLE.TabIndex = 77;
      this.licModelSLE.CheckedChanged += new System.EventHandler(this.OnLicModel);
      // 
      // affiliateSLE
      // 
      this.affiliateSLE.Location = new System.Drawing.Point(12, 97);
      this.affiliateSLE.Name = StringTable.GetString2(639513);
      this.affiliateSLE.Properties.Caption = StringTable.GetString2(639957);
      this.affiliateSLE.Size = new System.Drawing.Size(191, 20);
      this.affiliateSLE.StyleController = this.layoutControl;
      this.affiliateSLE.TabIndex = 76;
      this.affiliateSLE.CheckedChanged += new System.EventHandler(this.OnAffiliate);
      // 
      // organizationSLE
      // 
      this.organizationSLE.Location = new System.Drawing.Point(12, 73);
      this.organizationSLE.Name = StringTable.GetString2(639936);
      this.organizationSLE.Properties.Caption = StringTable.GetString2(639892);
      this.organizationSLE.Size = new System.Drawing.Size(191, 20);
      this.organizationSLE.StyleController = this.layoutControl;
      this.organizationSLE.TabIndex = 71;
      this.organizationSLE.CheckedChanged += new System.EventHandler(this.OnOrganization);
      // 
      // emailSLE
      // 
      this.emailSLE.Location = new System.Drawing.Point(12, 49);
      this.emailSLE.Name = StringTable.GetString2(652266);
      this.emailSLE.Properties.Caption = StringTable.GetString2(652254);
      this.emailSLE.Size = new System.Drawing.Size(191, 20);
      this.emailSLE.StyleController = this.layoutControl;
      this.emailSLE.TabIndex = 70;
      this.emailSLE.CheckedChanged += new System.EventHandler(this.OnEmail);
      // 
      // metCheckEdit
      // 
      this.metCheckEdit.Location = new System.Drawing.Point(12, 25);
      this.metCheckEdit.Name = StringTable.GetString2(652149);
      this.metCheckEdit.Properties.Caption = StringTable.GetString2(652213);
      this.metCheckEdit.Size = new System.Drawing.Size(191, 20);
      this.metCheckEdit.StyleController = this.layoutControl;
      this.metCheckEdit.TabIndex = 69;
      this.metCheckEdit.CheckedChanged += new System.EventHandler(this.OnNoExpiration);
      // 
      // layoutControlGroup
      // 
      this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup.GroupBordersVisible = false;
      this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.metLCI,
            this.emailLCI,
            this.organizationLCI,
            this.affiliateLCI,
            this.licModelLCI,
            this.orderStatusLCI,
            this.orderIdLCI,
            this.receiptIdLCI,
            this.revokedLCI,
            this.affiliateEditLCI,
            this.licModelEditLCI,
            this.orderStatusEditLCI,
            this.orderIdEditLCI,
            this.receiptIdEditLCI,
            this.revokedEditLCI,
            this.metDateLCI,
            this.emailEditLCI,
            this.organizationEditLCI,
            this.emptySpaceItem3,
            this.simpleSeparator,
            this.noExpirationLCI,
            this.maxReleaseCEditLCI,
            this.maxReleaseCLCI,
            this.maxReleasePEditLCI,
            this.maxReleasePLCI,
            this.actCEditLCI,
            this.actCLCI});
      this.layoutControlGroup.Name = StringTable.GetString2(652144);
      this.layoutControlGroup.Size = new System.Drawing.Size(598, 398);
      this.layoutControlGroup.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 306);
      this.emptySpaceItem1.Name = StringTable.GetString2(652198);
      this.emptySpaceItem1.Size = new System.Drawing.Size(578, 72);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      this.emptySpaceItem2.Location = new System.Drawing.Point(195, 277);
      this.emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 15);
      this.emptySpaceItem2.MinSize = new System.Drawing.Size(104, 5);
      this.emptySpaceItem2.Name = StringTable.GetString2(652389);
      this.emptySpaceItem2.Size = new System.Drawing.Size(383, 5);
      this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // metLCI
      // 
      this.metLCI.Control = this.metCheckEdit;
      this.metLCI.Location = new System.Drawing.Point(0, 13);
      this.metLCI.Name = StringTable.GetString2(651931);
      this.metLCI.Size = new System.Drawing.Size(195, 24);
      this.metLCI.TextSize = new System.Drawing.Size(0, 0);
      this.metLCI.TextVisible = false;
      // 
      // emailLCI
      // 
      this.emailLCI.Control = this.emailSLE;
      this.emailLCI.Location = new System.Drawing.Point(0, 37);
      this.emailLCI.Name = StringTable.GetString2(651918);
      this.emailLCI.Size = new System.Drawing.Size(195, 24);
      this.emailLCI.TextSize = new System.Drawing.Size(0, 0);
      this.emailLCI.TextVisible = false;
      // 
      // organizationLCI
      // 
      this.organizationLCI.Control = this.organizationSLE;
      this.organizationLCI.Location = new System.Drawing.Point(0, 61);
      this.organizationLCI.Name = StringTable.GetString2(651890);
      this.organizationLCI.Size = new System.Drawing.Size(195, 24);
      this.organizationLCI.TextSize = new System.Drawing.Size(0, 0);
      this.organizationLCI.TextVisible = false;
      // 
      // affiliateLCI
      // 
      this.affiliateLCI.Control = this.affiliateSLE;
      this.affiliateLCI.Location = new System.Drawing.Point(0, 85);
      this.affiliateLCI.Name = StringTable.GetString2(651878);
      this.affiliateLCI.Size = new System.Drawing.Size(195, 24);
      this.affiliateLCI.TextSize = new System.Drawing.Size(0, 0);
      this.affiliateLCI.TextVisible = false;
      // 
      // licModelLCI
      // 
      this.licModelLCI.Control = this.licModelSLE;
      this.licModelLCI.Location = new System.Drawing.Point(0, 109);
      this.licModelLCI.Name = StringTable.GetString2(651823);
      this.licModelLCI.Size = new System.Drawing.Size(195, 24);
      this.licModelLCI.TextSize = new System.Drawing.Size(0, 0);
      this.licModelLCI.TextVisible = false;
      // 
      // orderStatusLCI
      // 
      this.orderStatusLCI.Control = this.orderStatusSLE;
      this.orderStatusLCI.Location = new System.Drawing.Point(0, 133);
      this.orderStatusLCI.Name = StringTable.GetString2(644402);
      this.orderStatusLCI.Size = new System.Drawing.Size(195, 24);
      this.orderStatusLCI.TextSize = new System.Drawing.Size(0, 0);
      this.orderStatusLCI.TextVisible = false;
      // 
      // orderIdLCI
      // 
      this.orderIdLCI.Control = this.orderIdSLE;
      this.orderIdLCI.Location = new System.Drawing.Point(0, 157);
      this.orderIdLCI.Name = StringTable.GetString2(644366);
      this.orderIdLCI.Size = new System.Drawing.Size(195, 24);
      this.orderIdLCI.TextSize = new System.Drawing.Size(0, 0);
      this.orderIdLCI.TextVisible = false;
      // 
      // receiptIdLCI
      // 
      this.receiptIdLCI.Control = this.receiptIdSLE;
      this.receiptIdLCI.Location = new System.Drawing.Point(0, 181);
      this.receiptIdLCI.Name = StringTable.GetString2(650162);
      this.receiptIdLCI.Size = new System.Drawing.Size(195, 24);
      this.receiptIdLCI.TextSize = new System.Drawing.Size(0, 0);
      this.receiptIdLCI.TextVisible = false;
      // 
      // revokedLCI
      // 
      this.revokedLCI.Control = this.revokedSLE;
      this.revokedLCI.Location = new System.Drawing.Point(0, 205);
      this.revokedLCI.Name = StringTable.GetString2(650117);
      this.revokedLCI.Size = new System.Drawing.Size(195, 24);
      this.revokedLCI.TextSize = new System.Drawing.Size(0, 0);
      this.revokedLCI.TextVisible = false;
      // 
      // affiliateEditLCI
      // 
      this.affiliateEditLCI.Control = this.affiliateSEdit;
      this.affiliateEditLCI.Location = new System.Drawing.Point(195, 85);
      this.affiliateEditLCI.Name = StringTable.GetString2(649312);
      this.affiliateEditLCI.Size = new System.Drawing.Size(383, 24);
      this.affiliateEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.affiliateEditLCI.TextVisible = false;
      // 
      // licModelEditLCI
      // 
      this.licModelEditLCI.Control = this.licenseModelSEdit;
      this.licModelEditLCI.Location = new System.Drawing.Point(195, 109);
      this.licModelEditLCI.Name = StringTable.GetString2(627505);
      this.licModelEditLCI.Size = new System.Drawing.Size(383, 24);
      this.licModelEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.licModelEditLCI.TextVisible = false;
      // 
      // orderStatusEditLCI
      // 
      this.orderStatusEditLCI.Control = this.orderStatusSEdit;
      this.orderStatusEditLCI.Location = new System.Drawing.Point(195, 133);
      this.orderStatusEditLCI.Name = StringTable.GetString2(627474);
      this.orderStatusEditLCI.Size = new System.Drawing.Size(383, 24);
      this.orderStatusEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.orderStatusEditLCI.TextVisible = false;
      // 
      // orderIdEditLCI
      // 
      this.orderIdEditLCI.Control = this.orderIdSEdt;
      this.orderIdEditLCI.Location = new System.Drawing.Point(195, 157);
      this.orderIdEditLCI.Name = StringTable.GetString2(627109);
      this.orderIdEditLCI.Size = new System.Drawing.Size(383, 24);
      this.orderIdEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.orderIdEditLCI.TextVisible = false;
      // 
      // receiptIdEditLCI
      // 
      this.receiptIdEditLCI.Control = this.receiptIDSEdt;
      this.receiptIdEditLCI.Location = new System.Drawing.Point(195, 181);
      this.receiptIdEditLCI.Name = StringTable.GetString2(634619);
      this.receiptIdEditLCI.Size = new System.Drawing.Size(383, 24);
      this.receiptIdEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.receiptIdEditLCI.TextVisible = false;
      // 
      // revokedEditLCI
      // 
      this.revokedEditLCI.Control = this.revokedSChkEdt;
      this.revokedEditLCI.Location = new System.Drawing.Point(195, 205);
      this.revokedEditLCI.Name = StringTable.GetString2(634548);
      this.revokedEditLCI.Size = new System.Drawing.Size(383, 24);
      this.revokedEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.revokedEditLCI.TextVisible = false;
      // 
      // metDateLCI
      // 
      this.metDateLCI.Control = this.metDateEdit;
      this.metDateLCI.Location = new System.Drawing.Point(221, 13);
      this.metDateLCI.Name = StringTable.GetString2(645818);
      this.metDateLCI.Size = new System.Drawing.Size(357, 24);
      this.metDateLCI.TextSize = new System.Drawing.Size(0, 0);
      this.metDateLCI.TextVisible = false;
      // 
      // emailEditLCI
      // 
      this.emailEditLCI.Control = this.emailSEdit;
      this.emailEditLCI.Location = new System.Drawing.Point(195, 37);
      this.emailEditLCI.Name = StringTable.GetString2(645765);
      this.emailEditLCI.Size = new System.Drawing.Size(383, 24);
      this.emailEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.emailEditLCI.TextVisible = false;
      // 
      // organizationEditLCI
      // 
      this.organizationEditLCI.Control = this.organizationSEdit;
      this.organizationEditLCI.Location = new System.Drawing.Point(195, 61);
      this.organizationEditLCI.Name = StringTable.GetString2(646127);
      this.organizationEditLCI.Size = new System.Drawing.Size(383, 24);
      this.organizationEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.organizationEditLCI.TextVisible = false;
      // 
      // emptySpaceItem3
      // 
      this.emptySpaceItem3.AllowHotTrack = false;
      this.emptySpaceItem3.Location = new System.Drawing.Point(0, 1);
      this.emptySpaceItem3.Name = StringTable.GetString2(646107);
      this.emptySpaceItem3.Size = new System.Drawing.Size(578, 12);
      this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
      // 
      // simpleSeparator
      // 
      this.simpleSeparator.AllowHotTrack = false;
      this.simpleSeparator.Location = new System.Drawing.Point(0, 0);
      this.simpleSeparator.Name = StringTable.GetString2(646091);
      this.simpleSeparator.Size = new System.Drawing.Size(578, 1);
      // 
      // noExpirationLCI
      // 
      this.noExpirationLCI.Control = this.noExpirationChkEdt;
      this.noExpirationLCI.Location = new System.Drawing.Point(195, 13);
      this.noExpirationLCI.Name = StringTable.GetString2(644264);
      this.noExpirationLCI.Size = new System.Drawing.Size(26, 24);
      this.noExpirationLCI.TextSize = new System.Drawing.Size(0, 0);
      this.noExpirationLCI.TextVisible = false;
      // 
      // maxReleaseCEditLCI
      // 
      this.maxReleaseCEditLCI.Control = this.maxReleaseCSEdt;
      this.maxReleaseCEditLCI.Location = new System.Drawing.Point(195, 229);
      this.maxReleaseCEditLCI.Name = StringTable.GetString2(654202);
      this.maxReleaseCEditLCI.Size = new System.Drawing.Size(383, 24);
      this.maxReleaseCEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.maxReleaseCEditLCI.TextVisible = false;
      // 
      // maxReleaseCLCI
      // 
      this.maxReleaseCLCI.Control = this.maxReleaseCSLE;
      this.maxReleaseCLCI.Location = new System.Drawing.Point(0, 229);
      this.maxReleaseCLCI.Name = StringTable.GetString2(653526);
      this.maxReleaseCLCI.Size = new System.Drawing.Size(195, 24);
      this.maxReleaseCLCI.TextSize = new System.Drawing.Size(0, 0);
      this.maxReleaseCLCI.TextVisible = false;
      // 
      // maxReleasePEditLCI
      // 
      this.maxReleasePEditLCI.Control = this.maxReleasePSEdt;
      this.maxReleasePEditLCI.Location = new System.Drawing.Point(195, 253);
      this.maxReleasePEditLCI.Name = StringTable.GetString2(653422);
      this.maxReleasePEditLCI.Size = new System.Drawing.Size(383, 24);
      this.maxReleasePEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.maxReleasePEditLCI.TextVisible = false;
      // 
      // maxReleasePLCI
      // 
      this.maxReleasePLCI.Control = this.maxReleasePSLE;
      this.maxReleasePLCI.Location = new System.Drawing.Point(0, 253);
      this.maxReleasePLCI.Name = StringTable.GetString2(653379);
      this.maxReleasePLCI.Size = new System.Drawing.Size(195, 29);
      this.maxReleasePLCI.TextSize = new System.Drawing.Size(0, 0);
      this.maxReleasePLCI.TextVisible = false;
      // 
      // actCEditLCI
      // 
      this.actCEditLCI.Control = this.actCSEdt;
      this.actCEditLCI.Location = new System.Drawing.Point(195, 282);
      this.actCEditLCI.Name = StringTable.GetString2(653329);
      this.actCEditLCI.Size = new System.Drawing.Size(383, 24);
      this.actCEditLCI.TextSize = new System.Drawing.Size(0, 0);
      this.actCEditLCI.TextVisible = false;
      // 
      // actCLCI
      // 
      this.actCLCI.Control = this.actCSLE;
      this.actCLCI.Location = new System.Drawing.Point(0, 282);
      this.actCLCI.Name = StringTable.GetString2(593781);
      this.actCLCI.Size = new System.Drawing.Size(195, 24);
      this.actCLCI.TextSize = new System.Drawing.Size(0, 0);
      this.actCLCI.TextVisible = false;
      // 
      // cancelBtn
      // 
      this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelBtn.Location = new System.Drawing.Point(515, 488);
      this.cancelBtn.Name = StringTable.GetString2(593684);
      this.cancelBtn.Size = new System.Drawing.Size(84, 22);
      this.cancelBtn.TabIndex = 66;
      this.cancelBtn.Text = StringTable.GetString2(593678);
      this.cancelBtn.Click += new System.EventHandler(this.OnCancelClick);
      // 
      // okBtn
      // 
      this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okBtn.Location = new System.Drawing.Point(432, 489);
      this.okBtn.Name = StringTable.GetString2(593091);
      this.okBtn.Size = new System.Drawing.Size(77, 22);
      this.okBtn.TabIndex = 65;
      this.okBtn.Text = StringTable.GetString2(593055);
      this.okBtn.Click += new System.EventHandler(this.OnOkClick);
      // 
      // toolTipController
      // 
      this.toolTipController.AllowHtmlText = true;
      this.toolTipController.Appearance.BackColor = System.Drawing.Color.White;
      this.toolTipController.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.toolTipController.Appearance.Options.UseForeColor = true;
      this.toolTipController.AppearanceTitle.BackColor = System.Drawing.Color.White;
      this.toolTipController.AppearanceTitle.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
      this.toolTipController.AppearanceTitle.Options.UseForeColor = true;
      this.toolTipController.AutoPopDelay = 30000;
      this.toolTipController.KeepWhileHovered = true;
      this.toolTipController.Rounded = true;
      this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // tabControl
      // 
      this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl.Location = new System.Drawing.Point(0, 53);
      this.tabControl.Name = StringTable.GetString2(638371);
      this.tabControl.SelectedTabPage = this.bulkUpdatePage;
      this.tabControl.Size = new System.Drawing.Size(600, 423);
      this.tabControl.TabIndex = 70;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.bulkUpdatePage,
            this.userDataPage,
            this.commentPage});
      // 
      // bulkUpdatePage
      // 
      this.bulkUpdatePage.Controls.Add(this.layoutControl);
      this.bulkUpdatePage.Name = StringTable.GetString2(637689);
      this.bulkUpdatePage.Size = new System.Drawing.Size(598, 398);
      this.bulkUpdatePage.Text = StringTable.GetString2(633095);
      // 
      // userDataPage
      // 
      this.userDataPage.Controls.Add(this.udtCmbBox);
      this.userDataPage.Controls.Add(this.udtMemoEdit);
      this.userDataPage.Name = StringTable.GetString2(638308);
      this.userDataPage.Size = new System.Drawing.Size(598, 398);
      this.userDataPage.Text = StringTable.GetString2(632563);
      // 
      // udtCmbBox
      // 
      this.udtCmbBox.Location = new System.Drawing.Point(3, 3);
      this.udtCmbBox.Name = StringTable.GetString2(633203);
      this.udtCmbBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(638429)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(638379))});
      this.udtCmbBox.Size = new System.Drawing.Size(592, 36);
      this.udtCmbBox.TabIndex = 2;
      // 
      // udtMemoEdit
      // 
      this.udtMemoEdit.Location = new System.Drawing.Point(3, 50);
      this.udtMemoEdit.Name = StringTable.GetString2(633099);
      this.udtMemoEdit.Properties.AcceptsTab = true;
      this.udtMemoEdit.Properties.MaxLength = 4000;
      this.udtMemoEdit.Size = new System.Drawing.Size(592, 280);
      this.udtMemoEdit.TabIndex = 1;
      // 
      // commentPage
      // 
      this.commentPage.Controls.Add(this.commentCmbBox);
      this.commentPage.Controls.Add(this.commentMemoEdit);
      this.commentPage.Name = StringTable.GetString2(637665);
      this.commentPage.Size = new System.Drawing.Size(598, 398);
      this.commentPage.Text = StringTable.GetString2(637625);
      // 
      // commentCmbBox
      // 
      this.commentCmbBox.Location = new System.Drawing.Point(3, 3);
      this.commentCmbBox.Name = StringTable.GetString2(637864);
      this.commentCmbBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(638429)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(638379))});
      this.commentCmbBox.Size = new System.Drawing.Size(592, 36);
      this.commentCmbBox.TabIndex = 3;
      // 
      // commentMemoEdit
      // 
      this.commentMemoEdit.Location = new System.Drawing.Point(3, 50);
      this.commentMemoEdit.Name = StringTable.GetString2(636971);
      this.commentMemoEdit.Properties.AcceptsTab = true;
      this.commentMemoEdit.Properties.MaxLength = 4000;
      this.commentMemoEdit.Size = new System.Drawing.Size(592, 280);
      this.commentMemoEdit.TabIndex = 1;
      // 
      // headerPanel
      // 
      this.headerPanel.Controls.Add(this.pictureBox);
      this.headerPanel.Controls.Add(this.descriptionLabel);
      this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.headerPanel.Location = new System.Drawing.Point(0, 0);
      this.headerPanel.Name = StringTable.GetString2(637426);
      this.headerPanel.Size = new System.Drawing.Size(608, 47);
      this.headerPanel.TabIndex = 71;
      // 
      // BulkUpdateFrm
      // 
      this.AcceptButton = this.okBtn;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.cancelBtn;
      this.ClientSize = new System.Drawing.Size(608, 518);
      this.Controls.Add(this.headerPanel);
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.okBtn);
      this.Controls.Add(this.cancelBtn);
      this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString2(644251))));
      this.Name = StringTable.GetString2(644139);
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = StringTable.GetString2(644461);
      this.Load += new System.EventHandler(this.OnFormLoad);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.actCSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.actCSEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePSEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCSEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.noExpirationChkEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationSEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailSEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.metDateEdit.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.metDateEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedSChkEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIDSEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdSEdt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusSEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.licenseModelSEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateSEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIdSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.licModelSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailSLE.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.metCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.metLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.licModelLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIdLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.affiliateEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.licModelEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderStatusEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.orderIdEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.receiptIdEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.revokedEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.metDateLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emailEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.organizationEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.noExpirationLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleaseCLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxReleasePLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.actCEditLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.actCLCI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.bulkUpdatePage.ResumeLayout(false);
      this.userDataPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.udtCmbBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udtMemoEdit.Properties)).EndInit();
      this.commentPage.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.commentCmbBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.commentMemoEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
      this.headerPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox pictureBox;
    private DevExpress.XtraEditors.LabelControl descriptionLabel;
    private DevExpress.Utils.ToolTipController toolTipController;
    private DevExpress.XtraEditors.SimpleButton okBtn;
    private DevExpress.XtraEditors.SimpleButton cancelBtn;
    private DevExpress.XtraLayout.LayoutControl layoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    /// <summary>
    /// The checkboxes ending in SLE gate the matching blocks in ApplyLicense; an unticked field is
    /// never written, whatever its editor holds.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit revokedSLE;
    private DevExpress.XtraEditors.CheckEdit receiptIdSLE;
    private DevExpress.XtraEditors.CheckEdit orderIdSLE;
    private DevExpress.XtraEditors.CheckEdit orderStatusSLE;
    private DevExpress.XtraEditors.CheckEdit licModelSLE;
    private DevExpress.XtraEditors.CheckEdit affiliateSLE;
    private DevExpress.XtraEditors.CheckEdit organizationSLE;
    private DevExpress.XtraEditors.CheckEdit emailSLE;
    /// <summary>
    /// Gates the maintenance date block and, through OnNoExpiration, enables the date editor and
    /// the no-expiration checkbox.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit metCheckEdit;
    private DevExpress.XtraLayout.LayoutControlItem metLCI;
    private DevExpress.XtraLayout.LayoutControlItem emailLCI;
    private DevExpress.XtraLayout.LayoutControlItem organizationLCI;
    private DevExpress.XtraLayout.LayoutControlItem affiliateLCI;
    private DevExpress.XtraLayout.LayoutControlItem licModelLCI;
    private DevExpress.XtraLayout.LayoutControlItem orderStatusLCI;
    private DevExpress.XtraLayout.LayoutControlItem orderIdLCI;
    private DevExpress.XtraLayout.LayoutControlItem receiptIdLCI;
    private DevExpress.XtraLayout.LayoutControlItem revokedLCI;
    /// <summary>
    /// Its checked state is the new revoked value written as Disabled, used only when revokedSLE is
    /// ticked.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit revokedSChkEdt;
    private DevExpress.XtraEditors.TextEdit receiptIDSEdt;
    private DevExpress.XtraEditors.TextEdit orderIdSEdt;
    private DevExpress.XtraEditors.ComboBoxEdit orderStatusSEdit;
    private DevExpress.XtraEditors.ComboBoxEdit licenseModelSEdit;
    private DevExpress.XtraEditors.ComboBoxEdit affiliateSEdit;
    private DevExpress.XtraLayout.LayoutControlItem affiliateEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem licModelEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem orderStatusEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem orderIdEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem receiptIdEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem revokedEditLCI;
    private DevExpress.XtraEditors.DateEdit metDateEdit;
    private DevExpress.XtraLayout.LayoutControlItem metDateLCI;
    private DevExpress.XtraEditors.SearchLookUpEdit emailSEdit;
    private DevExpress.XtraGrid.Views.Grid.GridView emailGridView;
    private DevExpress.XtraGrid.Columns.GridColumn emailGridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn emailGridColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn emailGridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn emailGridColumn4;
    private DevExpress.XtraLayout.LayoutControlItem emailEditLCI;
    private DevExpress.XtraEditors.SearchLookUpEdit organizationSEdit;
    private DevExpress.XtraGrid.Views.Grid.GridView organizationGridView;
    private DevExpress.XtraGrid.Columns.GridColumn organizationGridColumn;
    private DevExpress.XtraLayout.LayoutControlItem organizationEditLCI;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    private DevExpress.XtraLayout.SimpleSeparator simpleSeparator;
    /// <summary>
    /// Chooses between writing the picked date and writing IsDate.MinSqlValue in ApplyLicense.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit noExpirationChkEdt;
    private DevExpress.XtraLayout.LayoutControlItem noExpirationLCI;
    private DevExpress.XtraEditors.CheckEdit maxReleasePSLE;
    private DevExpress.XtraEditors.SpinEdit maxReleasePSEdt;
    /// <summary>
    /// The release-count, release-period and activation checkboxes have no CheckedChanged handler,
    /// so their spin editors are never disabled by them.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit maxReleaseCSLE;
    private DevExpress.XtraEditors.SpinEdit maxReleaseCSEdt;
    private DevExpress.XtraLayout.LayoutControlItem maxReleaseCEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem maxReleaseCLCI;
    private DevExpress.XtraLayout.LayoutControlItem maxReleasePEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem maxReleasePLCI;
    private DevExpress.XtraEditors.CheckEdit actCSLE;
    private DevExpress.XtraEditors.SpinEdit actCSEdt;
    private DevExpress.XtraLayout.LayoutControlItem actCEditLCI;
    private DevExpress.XtraLayout.LayoutControlItem actCLCI;
    private DevExpress.XtraTab.XtraTabControl tabControl;
    private DevExpress.XtraTab.XtraTabPage bulkUpdatePage;
    private DevExpress.XtraTab.XtraTabPage userDataPage;
    private DevExpress.XtraEditors.PanelControl headerPanel;
    private DevExpress.XtraTab.XtraTabPage commentPage;
    /// <summary>
    /// Limited to 4000 characters each; any non-empty text triggers an update without a checkbox.
    /// </summary>
    private DevExpress.XtraEditors.MemoEdit udtMemoEdit;
    private DevExpress.XtraEditors.MemoEdit commentMemoEdit;
    /// <summary>
    /// Two options each; index 0 makes ApplyLicense append to the existing text, and any other
    /// index replaces it.
    /// </summary>
    private DevExpress.XtraEditors.RadioGroup udtCmbBox;
    private DevExpress.XtraEditors.RadioGroup commentCmbBox;
  }
}
