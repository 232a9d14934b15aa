/*
 * Shows a modal dialog for entering or reviewing a manual license activation and exposes what the
 * user chose through read-only properties. The constructor stores the license info, product,
 * affiliate and data-connection objects and restores the customer lookup's saved grid layout. The
 * Load handler fills the customer, affiliate, computer-type, product and version lists, then
 * copies the license info into the edit boxes. Callers read properties such as ProductID,
 * ComputerID, AffiliateID and the output-type flags after the dialog closes with OK.
 * ActivateLicense validates a license against the selected product's public key and reports
 * failures to the event log and a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;

namespace QlmWeb
{

   public class ActivationFrm : XtraForm
   {
      // FIELDS
      //
      private string m_companyID = String.Empty;
      /// <summary>
      /// Supplies the initial values shown on Load; the ActivationKey, ComputerID and ComputerName
      /// setters write to this object rather than to the edit boxes.
      /// </summary>
      private ILicenseInfo licenseInfo = null;
      private QlmDataConnection dataConnection;   
      private QlmProductMgr productMgr;   
      /// <summary>
      /// May be null; LoadAffiliates and the Load handler then skip affiliates, and AffiliateID
      /// returns an empty string.
      /// </summary>
      private QlmUserGroupMgr affiliatesMgr;
      /// <summary>
      /// Owns the tooltip components created in InitializeComponent and is disposed in Dispose.
      /// </summary>
      private IContainer components;   
      private ToolTip m_toolTip;
      private PictureBox m_pictureBox;   
      private PanelControl m_panelTop;   
      private Label m_labelTop;   
      private ToolTipController m_toolTipController;
      private PanelControl m_panelRegInstructions;   
      private Label m_labelRegInstructions;   
      private SaveFileDialog m_saveFileDialog;   
      private XtraTabControl m_tabControl;   
      private XtraTabPage m_activationPage;   
      private LabelControl m_computerIdLabel;   
      private LabelControl m_emailLabel;   
      private LabelControl m_activationKeyLabel;   
      private XtraTabPage m_savePage;   
      private SimpleButton m_refreshCustomersButton;   
      private TextEdit m_computerNameEdit;   
      private TextEdit m_computerIdEdit;   
      private TextEdit m_activationKeyEdit;   
      private LabelControl m_userData1Label;   
      private LabelControl m_versionLabel;
      private LabelControl m_productLabel;   
      private LabelControl m_computerNameLabel;   
      private ComboBoxEdit m_affiliatesCombo;   
      private LabelControl m_affiliateLabel;   
      private ComboBoxEdit m_versionCombo;   
      private MemoEdit m_userData1Edit;   
      private ComboBoxEdit m_productsCombo;   
      private SimpleButton m_browseButton;   
      private TextEdit m_licenseFileNameEdit;   
      private LabelControl m_saveAsLabel;   
      private SimpleButton m_helpButton;   
      private SimpleButton m_okButton;   
      private SimpleButton m_cancelButton;   
      private PictureEdit m_userData1Info;   
      private PictureEdit m_versionInfo;   
      private PictureEdit m_affiliateInfo;   
      private PictureEdit m_productInfo;   
      private PictureEdit m_computerNameInfo;   
      private PictureEdit m_computerIdInfo;   
      private PictureEdit m_emailInfo;   
      private PictureEdit m_activationKeyInfo;   
      private PictureEdit m_saveAsInfo;   
      private PictureEdit m_computerTypeInfo;   
      private ComboBoxEdit m_computerTypeCombo;   
      private LabelControl m_computerTypeLabel;   
      /// <summary>
      /// Its item values are replaced with OutputType members in the constructor, and the Generate*
      /// properties read its EditValue.
      /// </summary>
      private RadioGroup m_outputTypeGroup;   
      private SearchLookUpEdit m_emailLookup;   
      private GridView m_emailLookupView;   
      private GridColumn gridColumn1;   
      private GridColumn gridColumn2;   
      private GridColumn gridColumn3;
      private GridColumn gridColumn4;

      // METHODS
      //
      public ActivationFrm(ILicenseInfo licenseInfo, QlmDataConnection dataConnection, 
                            QlmProductMgr productMgr, QlmUserGroupMgr affiliatesMgr)
      {
        this.licenseInfo = licenseInfo;
         this.productMgr = productMgr;
         this.m_companyID = String.Empty;
         this.affiliatesMgr = affiliatesMgr;
         this.dataConnection = dataConnection;
         this.InitializeComponent();
         // Runs after InitializeComponent because the two radio items only exist once it has built
         // them; the Generate* properties cast EditValue to OutputType and depend on these values.
         this.m_outputTypeGroup.Properties.Items[0].Value = ActivationFrm.OutputType.LicenseFile;
         this.m_outputTypeGroup.Properties.Items[1].Value = ActivationFrm.OutputType.ProductPropertiesFile;
         string text1 = ".xml";
         // Builds UserDir\Views\searchLookupCustomersLayout.xml; if no file exists, the lookup
         // keeps its designer layout.
         string text2 = Path.Combine(Path.Combine(PelreBex.TelroNex.UserDir, "Views"), "searchLookupCustomersLayout") + text1;
         if (File.Exists(text2))
         {
            this.m_emailLookup.Properties.View.RestoreLayoutFromXml(text2);
         }
      }
      
      private void LoadCustomers()
      {
         // Binding happens only when retrieval returned a data set with at least one table;
         // otherwise the lookup keeps its previous data source.
         DataSet set1 = this.dataConnection.RetrieveCustomers();
         if (set1 != null && set1.Tables.Count > 0)
         {
            this.m_emailLookup.Properties.DataSource = this.dataConnection.DsCustomers.Tables[0];
            // Display, value and key members name the same column, so the selected value is the
            // same text the user sees.
            this.m_emailLookup.Properties.DisplayMember = StringTable.GetString2(412602);
            this.m_emailLookup.Properties.ValueMember = StringTable.GetString2(412602);
            this.m_emailLookup.Properties.KeyMember = StringTable.GetString2(412602);
         }
      }
      
      private void LoadAffiliates()
      {
         if (this.affiliatesMgr != null)
         {
            // Adds without clearing, so the list grows if this runs more than once; the Load
            // handler calls it once.
            this.m_affiliatesCombo.Properties.Items.AddRange(this.affiliatesMgr.EditableUserGroups);
         }
      }
      
      private void LoadComputerTypes()
      {
         // The combo is Sorted, so the three entries appear in the order of their text, not the
         // order they are added.
         this.m_computerTypeCombo.Properties.Items.Add(QlmLicenseLib.EComputerType.None);
         this.m_computerTypeCombo.Properties.Items.Add(QlmLicenseLib.EComputerType.PC);
         this.m_computerTypeCombo.Properties.Items.Add(QlmLicenseLib.EComputerType.VM);
      }
      
      /// <summary>
      /// False when nothing is selected, so neither output type is reported until the user picks
      /// one.
      /// </summary>
      public bool GenerateProductPropertiesFile => this.m_outputTypeGroup.EditValue != null && (ActivationFrm.OutputType)this.m_outputTypeGroup.EditValue == ActivationFrm.OutputType.ProductPropertiesFile;

      public bool GenerateLicenseFile => this.m_outputTypeGroup.EditValue != null && (ActivationFrm.OutputType)this.m_outputTypeGroup.EditValue == ActivationFrm.OutputType.LicenseFile;

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string LicenseFile
      {
         get
         {
            return this.m_licenseFileNameEdit.Text;
         }
         set
         {
            this.m_licenseFileNameEdit.Text = value;
         }
      }
      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string ActivationKey
      {
         get
         {
            return this.m_activationKeyEdit.Text;
         }
         set
         {
            this.licenseInfo.ActivationKey = value;
         }
      }
      
      public string Email => this.m_emailLookup.Text;
      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string ComputerID
      {
         get
         {
            return this.m_computerIdEdit.Text;
         }
         set
         {
            this.licenseInfo.ComputerID = value;
         }
      }
      
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string ComputerName
      {
         get
         {
            return this.m_computerNameEdit.Text;
         }
         set
         {
            this.licenseInfo.ComputerName = value;
         }
      }
      
      /// <summary>
      /// Requires a product to be selected; with a null EditValue the cast gives null and reading
      /// ID throws. The next three properties follow the same rule.
      /// </summary>
      public int ProductID => ((QlmProduct)this.m_productsCombo.EditValue).ID;
      
      public int MajorVersion => ((QlmProduct)this.m_productsCombo.EditValue).MajorVersion;
      
      public int MinorVersion => ((QlmProduct)this.m_productsCombo.EditValue).MinorVersion;
      
      public string EncryptionKey => ((QlmProduct)this.m_productsCombo.EditValue).EncryptionKey;
      
      /// <summary>
      /// Throws when no version is selected, because ToString is called on a null EditValue.
      /// </summary>
      public string Version => this.m_versionCombo.EditValue.ToString();
      
      public string UserData1 => this.m_userData1Edit.Text;
      
      /// <summary>
      /// Returns an empty string when no affiliate is selected.
      /// </summary>
      public string AffiliateID
      {
         get
         {
            string text1 = string.Empty;
            if (this.m_affiliatesCombo.EditValue != null)
            {
               QlmUserGroup group1 = (QlmUserGroup) this.m_affiliatesCombo.EditValue;
               if (group1 != null)
               {
                  text1 = group1.AffiliateID;
               }
            }
            return text1;
         }
      }
      
      /// <summary>
      /// Falls back to PC when no computer type is selected, for example when the Load handler's
      /// assignment failed.
      /// </summary>
      public EComputerType ComputerType
      {
         get
         {
            QlmLicenseLib.EComputerType type1 = QlmLicenseLib.EComputerType.PC;
            if (this.m_computerTypeCombo.EditValue != null)
            {
               type1 = (QlmLicenseLib.EComputerType) this.m_computerTypeCombo.EditValue;
            }
            return type1;
         }
      }
      
      private void OkButton_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.OK;
         Close();
      }
      
      private void CancelButton_Click(object sender, EventArgs e)
      {
         this.DialogResult = DialogResult.Cancel;
         Close();
      }
      
      /// <summary>
      /// The order matters: each list is filled before its selection is set, because a selection
      /// can only match items already in the list.
      /// </summary>
      private void ActivationFrm_Load(object sender, EventArgs e)
      {
         QlmProduct product1 = null;
         int num1 = 0;
         this.LoadCustomers();
         // An empty email is replaced with a string-table placeholder so the lookup does not show
         // a blank.
         if (string.IsNullOrEmpty(this.licenseInfo.Email))
         {
            this.m_emailLookup.EditValue = StringTable.GetString2(416894);
         }
         else
         {
            this.m_emailLookup.EditValue = this.licenseInfo.Email;
         }
         this.LoadAffiliates();
         if (this.affiliatesMgr != null)
         {
            QlmUserGroup group1 = this.affiliatesMgr.FindAffiliate(this.licenseInfo.AffiliateID);
            if (group1 != null)
            {
               this.m_affiliatesCombo.SelectedItem = group1;
            }
         }
         this.LoadComputerTypes();
         // Any exception thrown while assigning the stored computer type is swallowed, leaving the
         // combo empty and ComputerType at its PC default.
         try
         {
            this.m_computerTypeCombo.EditValue = this.licenseInfo.ComputerType;
         }
         catch
         {
         }
         // Appends a separator and the current Windows user and time to the stored user data.
         this.m_userData1Edit.Text = this.licenseInfo.UserData + StringTable.GetString2(416850) + BuildInfoUserData1();
         this.m_activationKeyEdit.Text = this.licenseInfo.ActivationKey;
         this.m_computerIdEdit.Text = this.licenseInfo.ComputerID;
         this.m_computerNameEdit.Text = this.licenseInfo.ComputerName;
         IEnumerator<QlmProduct> enumerator1 = this.productMgr.Products.Values.GetEnumerator();
         try
         {
            while (enumerator1.MoveNext())
            {
               QlmProduct product2 = enumerator1.Current;
               this.m_productsCombo.Properties.Items.Add(product2);
            }
         }
         finally
         {
            if (enumerator1 != null)
            {
               enumerator1.Dispose();
            }
         }
         // Picks the product matching the key's product name. The index is 0 when no product
         // matches by name, and -1 when one matches but its text is not in the list.
         if (this.m_productsCombo.Properties.Items.Count > 0)
         {
            QlmLicenseLib.QlmLicense license2 = new QlmLicenseLib.QlmLicense(false, string.Empty, String.Empty, string.Empty, false);
            product1 = GetLatestVersion(license2, this.licenseInfo.ActivationKey, string.Empty);
            num1 = 0;
            if (product1 != null)
            {
               num1 = this.FindEntry(product1.ToString(), this.m_productsCombo);
            }
            this.m_productsCombo.SelectedIndex = num1;
         }
         // When the activation key parses as an email address, or the license has no computer key,
         // a fixed string-table version is chosen. Otherwise the web service profile's version is
         // chosen, falling back to the first entry when it is absent.
         if (IsValidEmail(this.licenseInfo.ActivationKey) || string.IsNullOrEmpty(this.licenseInfo.ComputerKey))
         {
            num1 = this.FindEntry(StringTable.GetString2(416852), this.m_versionCombo);
         }
         else
         {
            num1 = this.FindEntry(this.dataConnection.CurrentWebServiceProfile.QlmVersion, this.m_versionCombo);
            if (num1 == -1)
            {
               num1 = 0;
            }
         }
         this.m_versionCombo.SelectedIndex = num1;
      }
      
      private void RefreshCustomersButton_Click(object sender, EventArgs e)
      {
         this.LoadCustomers();
      }
      
      private void HelpButton_Click(object sender, EventArgs e)
      {
         // Opens a string-table help address in the default browser.
         IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(417179), "", false, ProcessWindowStyle.Normal, true);
      }
      
      private void BrowseButton_Click(object sender, EventArgs e)
      {
         // With no output type chosen, GenerateLicenseFile is false, so the product properties
         // filter is used.
         if (this.GenerateLicenseFile)
         {
            this.m_saveFileDialog.Filter = StringResources.LicenseFileFilter;
         }
         else
         {
            this.m_saveFileDialog.Filter = StringResources.ProductPropertiesFileFilter;
         }
         if (this.m_saveFileDialog.ShowDialog() == DialogResult.OK)
         {
            this.m_licenseFileNameEdit.Text = this.m_saveFileDialog.FileName;
         }
      }
      
      /// <summary>
      /// Returns the index of the first item whose text equals entry, compared case-sensitively; -1
      /// when none does. For example, with items "A" and "B", entry "B" gives 1 and "b" gives -1.
      /// </summary>
      private int FindEntry(string entry, ComboBoxEdit comboBox)
      {
         int num1 = 0;
         IEnumerator enumerator1 = comboBox.Properties.Items.GetEnumerator();
         try
         {
            while (enumerator1.MoveNext())
            {
               if (string.Compare(enumerator1.Current.ToString(), entry, false) == 0)
               {
                  return num1;
               }
               num1++;
            }
         }
         finally
         {
            IDisposable disposable1 = enumerator1 as IDisposable;
            if (disposable1 != null)
            {
               disposable1.Dispose();
            }
         }
         return -1;
      }
      
      /// <summary>
      /// Does nothing when no product is selected. The product's public key is set on the license
      /// before validation so that the key can be checked against it. A failure is logged as an
      /// error and the validation message is shown to the user.
      /// </summary>
      internal void ActivateLicense(QlmLicenseLib.QlmLicense license)
      {
         string text1 = null;
         QlmProduct product1 = (QlmProduct) this.m_productsCombo.EditValue;
         if (product1 != null)
         {
            license.PublicKey = product1.PublicKey;
            PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(417049), product1.Name, license.ComputerID), 5, StringTable.GetString2(416477));
            if (!SetLicenseProperties(license, this.licenseInfo.ActivationKey, this.ComputerID, ref text1))
            {
               PelreBex.TelroNex.m_evtLog.WriteError(string.Format(StringTable.GetString2(416459), product1.Name, license.ComputerID, text1), 10, StringTable.GetString2(416477));
               XtraMessageBox.Show(this, text1, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
      }
      
      /// <summary>The manual activation's note in the user data: who activated it here and when.</summary>
      private static string BuildInfoUserData1()
      {
         // Gives the Windows user name, a space, and the local time in the invariant "u" pattern
         // (yyyy-MM-dd HH:mm:ssZ).
         return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:u}", Environment.UserName, DateTime.Now);
      }

      private static bool IsValidEmail(string text)
      {
         try
         {
            return !string.IsNullOrEmpty(text) && new System.Net.Mail.MailAddress(text).Address == text;
         }
         catch (FormatException)
         {
            return false;
         }
      }

      /// <summary>
      /// The latest version of the key's product (by the product name the server gave) that its
      /// maintenance plan covers; null when the console does not define that product.
      /// </summary>
      private QlmProduct GetLatestVersion(QlmLicenseLib.QlmLicense license, string activationKey, string computerID)
      {
         // A renewal date left at MinValue is passed as MaxValue, so an unset date is not used as
         // the cutoff.
         DateTime renewal = this.licenseInfo.MaintenanceRenewalDate == DateTime.MinValue ? DateTime.MaxValue : this.licenseInfo.MaintenanceRenewalDate;
         // The first product whose name matches the key's product name, ignoring case, decides the
         // result; the license and key arguments are not read.
         foreach (QlmProduct product in this.productMgr.Products.Values)
         {
            if (string.Equals(product.Name, this.licenseInfo.ProductName, StringComparison.OrdinalIgnoreCase))
            {
               return this.productMgr.FindLatestProductVersion(product.ID, renewal);
            }
         }
         return null;
      }

      /// <summary>Sets the key on the licence and validates it for the computer: a valid (permanent or trial) key only.</summary>
      private static bool SetLicenseProperties(QlmLicenseLib.QlmLicense license, string activationKey, string computerID, ref string message)
      {
         // The returned message is what ActivateLicense logs and shows when validation fails.
         message = license.ValidateLicenseEx(activationKey, computerID);
         int status = (int)license.GetStatus();
         int invalid = (int)(ELicenseStatus.EKeyInvalid | ELicenseStatus.EKeyProductInvalid | ELicenseStatus.EKeyVersionInvalid
            | ELicenseStatus.EKeyTampered | ELicenseStatus.EKeyMachineInvalid | ELicenseStatus.EKeyRevoked);
         // The key must carry the permanent or demo flag and none of the six invalid flags. For
         // example, EKeyPermanent alone passes, but EKeyPermanent | EKeyMachineInvalid fails.
         return (status & (int)(ELicenseStatus.EKeyPermanent | ELicenseStatus.EKeyDemo)) != 0 && (status & invalid) == 0;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (this.components != null)
            {
               this.components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      
      /// <summary>
      /// Builds the two tab pages (activation fields and output options) and ten info icons. Each
      /// info icon gets a super tooltip with a title, a body, a separator and a footer. BeginInit
      /// and SuspendLayout calls are paired with EndInit and ResumeLayout at the end so the
      /// controls apply their settings once.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         ComponentResourceManager manager1 = new ComponentResourceManager(typeof(ActivationFrm));
         SuperToolTip tip1 = new SuperToolTip();
         ToolTipTitleItem item1 = new ToolTipTitleItem();
         ToolTipItem item2 = new ToolTipItem();
         ToolTipSeparatorItem item3 = new ToolTipSeparatorItem();
         ToolTipTitleItem item4 = new ToolTipTitleItem();
         SuperToolTip tip2 = new SuperToolTip();
         ToolTipTitleItem item5 = new ToolTipTitleItem();
         ToolTipItem item6 = new ToolTipItem();
         ToolTipSeparatorItem item7 = new ToolTipSeparatorItem();
         ToolTipTitleItem item8 = new ToolTipTitleItem();
         SuperToolTip tip3 = new SuperToolTip();
         ToolTipTitleItem item9 = new ToolTipTitleItem();
         ToolTipItem item10 = new ToolTipItem();
         ToolTipSeparatorItem item11 = new ToolTipSeparatorItem();
         ToolTipTitleItem item12 = new ToolTipTitleItem();
         SuperToolTip tip4 = new SuperToolTip();
         ToolTipTitleItem item13 = new ToolTipTitleItem();
         ToolTipItem item14 = new ToolTipItem();
         ToolTipSeparatorItem item15 = new ToolTipSeparatorItem();
         ToolTipTitleItem item16 = new ToolTipTitleItem();
         SuperToolTip tip5 = new SuperToolTip();
         ToolTipTitleItem item17 = new ToolTipTitleItem();
         ToolTipItem item18 = new ToolTipItem();
         ToolTipSeparatorItem item19 = new ToolTipSeparatorItem();
         ToolTipTitleItem item20 = new ToolTipTitleItem();
         SuperToolTip tip6 = new SuperToolTip();
         ToolTipTitleItem item21 = new ToolTipTitleItem();
         ToolTipItem item22 = new ToolTipItem();
         ToolTipSeparatorItem item23 = new ToolTipSeparatorItem();
         ToolTipTitleItem item24 = new ToolTipTitleItem();
         SuperToolTip tip7 = new SuperToolTip();
         ToolTipTitleItem item25 = new ToolTipTitleItem();
         ToolTipItem item26 = new ToolTipItem();
         ToolTipSeparatorItem item27 = new ToolTipSeparatorItem();
         ToolTipTitleItem item28 = new ToolTipTitleItem();
         SuperToolTip tip8 = new SuperToolTip();
         ToolTipTitleItem item29 = new ToolTipTitleItem();
         ToolTipItem item30 = new ToolTipItem();
         ToolTipSeparatorItem item31 = new ToolTipSeparatorItem();
         ToolTipTitleItem item32 = new ToolTipTitleItem();
         SuperToolTip tip9 = new SuperToolTip();
         ToolTipTitleItem item33 = new ToolTipTitleItem();
         ToolTipItem item34 = new ToolTipItem();
         ToolTipSeparatorItem item35 = new ToolTipSeparatorItem();
         ToolTipTitleItem item36 = new ToolTipTitleItem();
         SuperToolTip tip10 = new SuperToolTip();
         ToolTipTitleItem item37 = new ToolTipTitleItem();
         ToolTipItem item38 = new ToolTipItem();
         ToolTipSeparatorItem item39 = new ToolTipSeparatorItem();
         ToolTipTitleItem item40 = new ToolTipTitleItem();
         this.m_toolTip = new ToolTip(this.components);
         this.m_refreshCustomersButton = new SimpleButton();
         this.m_toolTipController = new ToolTipController(this.components);
         this.m_activationKeyLabel = new LabelControl();
         this.m_emailLabel = new LabelControl();
         this.m_computerIdLabel = new LabelControl();
         this.m_computerNameLabel = new LabelControl();
         this.m_productLabel = new LabelControl();
         this.m_versionLabel = new LabelControl();
         this.m_userData1Label = new LabelControl();
         this.m_affiliateLabel = new LabelControl();
         this.m_browseButton = new SimpleButton();
         this.m_pictureBox = new PictureBox();
         this.m_panelTop = new PanelControl();
         this.m_labelTop = new Label();
         this.m_panelRegInstructions = new PanelControl();
         this.m_labelRegInstructions = new Label();
         this.m_saveFileDialog = new SaveFileDialog();
         this.m_tabControl = new XtraTabControl();
         this.m_activationPage = new XtraTabPage();
         this.m_emailLookup = new SearchLookUpEdit();
         this.m_emailLookupView = new GridView();
         this.gridColumn1 = new GridColumn();
         this.gridColumn2 = new GridColumn();
         this.gridColumn3 = new GridColumn();
         this.gridColumn4 = new GridColumn();
         this.m_computerTypeInfo = new PictureEdit();
         this.m_computerTypeCombo = new ComboBoxEdit();
         this.m_computerTypeLabel = new LabelControl();
         this.m_userData1Info = new PictureEdit();
         this.m_versionInfo = new PictureEdit();
         this.m_affiliateInfo = new PictureEdit();
         this.m_productInfo = new PictureEdit();
         this.m_computerNameInfo = new PictureEdit();
         this.m_computerIdInfo = new PictureEdit();
         this.m_emailInfo = new PictureEdit();
         this.m_activationKeyInfo = new PictureEdit();
         this.m_affiliatesCombo = new ComboBoxEdit();
         this.m_versionCombo = new ComboBoxEdit();
         this.m_userData1Edit = new MemoEdit();
         this.m_productsCombo = new ComboBoxEdit();
         this.m_computerNameEdit = new TextEdit();
         this.m_computerIdEdit = new TextEdit();
         this.m_activationKeyEdit = new TextEdit();
         this.m_savePage = new XtraTabPage();
         this.m_outputTypeGroup = new RadioGroup();
         this.m_saveAsInfo = new PictureEdit();
         this.m_licenseFileNameEdit = new TextEdit();
         this.m_saveAsLabel = new LabelControl();
         this.m_helpButton = new SimpleButton();
         this.m_okButton = new SimpleButton();
         this.m_cancelButton = new SimpleButton();
         ((ISupportInitialize)(this.m_pictureBox)).BeginInit();
         ((ISupportInitialize)(this.m_panelTop)).BeginInit();
         this.m_panelTop.SuspendLayout();
         ((ISupportInitialize)(this.m_panelRegInstructions)).BeginInit();
         this.m_panelRegInstructions.SuspendLayout();
         ((ISupportInitialize)(this.m_tabControl)).BeginInit();
         this.m_tabControl.SuspendLayout();
         this.m_activationPage.SuspendLayout();
         ((ISupportInitialize)(this.m_emailLookup.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_emailLookupView)).BeginInit();
         ((ISupportInitialize)(this.m_computerTypeInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_computerTypeCombo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_userData1Info.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_versionInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_affiliateInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_productInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_computerNameInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_computerIdInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_emailInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_activationKeyInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_affiliatesCombo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_versionCombo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_userData1Edit.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_productsCombo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_computerNameEdit.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_computerIdEdit.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_activationKeyEdit.Properties)).BeginInit();
         this.m_savePage.SuspendLayout();
         ((ISupportInitialize)(this.m_outputTypeGroup.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_saveAsInfo.Properties)).BeginInit();
         ((ISupportInitialize)(this.m_licenseFileNameEdit.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // m_refreshCustomersButton
         // 
         this.m_refreshCustomersButton.ButtonStyle = BorderStyles.UltraFlat;
         this.m_refreshCustomersButton.ImageOptions.Image = WebResources.Refresh;
         this.m_refreshCustomersButton.Location = new Point(556, 71);
         this.m_refreshCustomersButton.Name = StringTable.GetString2(466198);
         this.m_refreshCustomersButton.Size = new Size(26, 23);
         this.m_refreshCustomersButton.TabIndex = 6;
         this.m_refreshCustomersButton.Tag = StringTable.GetString2(465590);
         this.m_toolTip.SetToolTip(this.m_refreshCustomersButton, StringTable.GetString2(465590));
         this.m_refreshCustomersButton.ToolTipController = this.m_toolTipController;
         this.m_refreshCustomersButton.Click += new EventHandler(this.RefreshCustomersButton_Click);
         // 
         // m_toolTipController
         // 
         this.m_toolTipController.AllowHtmlText = true;
         this.m_toolTipController.Appearance.BackColor = Color.White;
         this.m_toolTipController.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
         this.m_toolTipController.Appearance.Options.UseBackColor = true;
         this.m_toolTipController.AppearanceTitle.BackColor = Color.White;
         this.m_toolTipController.AppearanceTitle.ForeColor = Color.FromArgb(64, 64, 64);
         this.m_toolTipController.AppearanceTitle.Options.UseBackColor = true;
         this.m_toolTipController.AutoPopDelay = 30000;
         this.m_toolTipController.KeepWhileHovered = true;
         this.m_toolTipController.Rounded = true;
         this.m_toolTipController.ShowBeak = true;
         this.m_toolTipController.ToolTipType = ToolTipType.SuperTip;
         // 
         // m_activationKeyLabel
         // 
         this.m_activationKeyLabel.Location = new Point(25, 36);
         this.m_activationKeyLabel.Name = StringTable.GetString2(479916);
         this.m_activationKeyLabel.Size = new Size(73, 13);
         this.m_activationKeyLabel.TabIndex = 0;
         this.m_activationKeyLabel.Text = StringTable.GetString2(479888);
         // 
         // m_emailLabel
         // 
         this.m_emailLabel.Location = new Point(25, 72);
         this.m_emailLabel.Name = StringTable.GetString2(479865);
         this.m_emailLabel.Size = new Size(77, 13);
         this.m_emailLabel.TabIndex = 3;
         this.m_emailLabel.Text = StringTable.GetString2(479315);
         // 
         // m_computerIdLabel
         // 
         this.m_computerIdLabel.Location = new Point(25, 109);
         this.m_computerIdLabel.Name = StringTable.GetString2(479262);
         this.m_computerIdLabel.Size = new Size(98, 13);
         this.m_computerIdLabel.TabIndex = 7;
         this.m_computerIdLabel.Text = StringTable.GetString2(485415);
         // 
         // m_computerNameLabel
         // 
         this.m_computerNameLabel.Location = new Point(25, 146);
         this.m_computerNameLabel.Name = StringTable.GetString2(485389);
         this.m_computerNameLabel.Size = new Size(81, 13);
         this.m_computerNameLabel.TabIndex = 10;
         this.m_computerNameLabel.Text = StringTable.GetString2(485885);
         // 
         // m_productLabel
         // 
         this.m_productLabel.Location = new Point(25, 182);
         this.m_productLabel.Name = StringTable.GetString2(485834);
         this.m_productLabel.Size = new Size(41, 13);
         this.m_productLabel.TabIndex = 16;
         this.m_productLabel.Text = StringTable.GetString2(514653);
         // 
         // m_versionLabel
         // 
         this.m_versionLabel.Location = new Point(25, 218);
         this.m_versionLabel.Name = StringTable.GetString2(514618);
         this.m_versionLabel.Size = new Size(74, 13);
         this.m_versionLabel.TabIndex = 19;
         this.m_versionLabel.Text = StringTable.GetString2(461319);
         // 
         // m_userData1Label
         // 
         this.m_userData1Label.Location = new Point(25, 254);
         this.m_userData1Label.Name = StringTable.GetString2(461764);
         this.m_userData1Label.Size = new Size(52, 13);
         this.m_userData1Label.TabIndex = 25;
         this.m_userData1Label.Text = StringTable.GetString2(461743);
         // 
         // m_affiliateLabel
         // 
         this.m_affiliateLabel.Location = new Point(305, 218);
         this.m_affiliateLabel.Name = StringTable.GetString2(461718);
         this.m_affiliateLabel.Size = new Size(58, 13);
         this.m_affiliateLabel.TabIndex = 22;
         this.m_affiliateLabel.Text = StringTable.GetString2(465983);
         // 
         // m_browseButton
         // 
         this.m_browseButton.Location = new Point(521, 289);
         this.m_browseButton.Name = StringTable.GetString2(466335);
         this.m_browseButton.Size = new Size(26, 23);
         this.m_browseButton.TabIndex = 15;
         this.m_browseButton.Text = StringTable.GetString2(466308);
         this.m_browseButton.ToolTipController = this.m_toolTipController;
         this.m_browseButton.Click += new EventHandler(this.BrowseButton_Click);
         // 
         // m_pictureBox
         // 
         this.m_pictureBox.ErrorImage = null;
         this.m_pictureBox.Image = WebResources.Activation;
         this.m_pictureBox.Location = new Point(3, 21);
         this.m_pictureBox.Name = StringTable.GetString2(466296);
         this.m_pictureBox.Size = new Size(45, 33);
         this.m_pictureBox.TabIndex = 7;
         this.m_pictureBox.TabStop = false;
         // 
         // m_panelTop
         // 
         this.m_panelTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_panelTop.Appearance.BackColor = Color.Transparent;
         this.m_panelTop.Appearance.Options.UseBackColor = true;
         this.m_panelTop.Controls.Add(this.m_pictureBox);
         this.m_panelTop.Controls.Add(this.m_labelTop);
         this.m_panelTop.Location = new Point(5, 5);
         this.m_panelTop.Margin = new Padding(2);
         this.m_panelTop.Name = StringTable.GetString2(473253);
         this.m_panelTop.Size = new Size(595, 81);
         this.m_panelTop.TabIndex = 0;
         // 
         // m_labelTop
         // 
         this.m_labelTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_labelTop.Location = new Point(52, 4);
         this.m_labelTop.Name = StringTable.GetString2(473209);
         this.m_labelTop.Size = new Size(531, 69);
         this.m_labelTop.TabIndex = 0;
         this.m_labelTop.Text = manager1.GetString(StringTable.GetString2(482788));
         this.m_labelTop.TextAlign = ContentAlignment.MiddleLeft;
         // 
         // m_panelRegInstructions
         // 
         this.m_panelRegInstructions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_panelRegInstructions.Appearance.BackColor = Color.Transparent;
         this.m_panelRegInstructions.Appearance.Options.UseBackColor = true;
         this.m_panelRegInstructions.Controls.Add(this.m_labelRegInstructions);
         this.m_panelRegInstructions.Location = new Point(11, 15);
         this.m_panelRegInstructions.Margin = new Padding(2);
         this.m_panelRegInstructions.Name = StringTable.GetString2(482032);
         this.m_panelRegInstructions.Size = new Size(574, 158);
         this.m_panelRegInstructions.TabIndex = 1;
         // 
         // m_labelRegInstructions
         // 
         this.m_labelRegInstructions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_labelRegInstructions.Location = new Point(6, 8);
         this.m_labelRegInstructions.Name = StringTable.GetString2(481787);
         this.m_labelRegInstructions.Size = new Size(556, 145);
         this.m_labelRegInstructions.TabIndex = 0;
         this.m_labelRegInstructions.Text = manager1.GetString(StringTable.GetString2(509025));
         // 
         // m_saveFileDialog
         // 
         this.m_saveFileDialog.Title = StringTable.GetString2(509001);
         // 
         // m_tabControl
         // 
         this.m_tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.m_tabControl.Location = new Point(5, 91);
         this.m_tabControl.Name = StringTable.GetString2(509080);
         this.m_tabControl.SelectedTabPage = this.m_activationPage;
         this.m_tabControl.Size = new Size(600, 397);
         this.m_tabControl.TabIndex = 1;
         this.m_tabControl.TabPages.AddRange(new XtraTabPage[]{this.m_activationPage, this.m_savePage});
         // 
         // m_activationPage
         // 
         this.m_activationPage.Controls.Add(this.m_emailLookup);
         this.m_activationPage.Controls.Add(this.m_computerTypeInfo);
         this.m_activationPage.Controls.Add(this.m_computerTypeCombo);
         this.m_activationPage.Controls.Add(this.m_computerTypeLabel);
         this.m_activationPage.Controls.Add(this.m_userData1Info);
         this.m_activationPage.Controls.Add(this.m_versionInfo);
         this.m_activationPage.Controls.Add(this.m_affiliateInfo);
         this.m_activationPage.Controls.Add(this.m_productInfo);
         this.m_activationPage.Controls.Add(this.m_computerNameInfo);
         this.m_activationPage.Controls.Add(this.m_computerIdInfo);
         this.m_activationPage.Controls.Add(this.m_emailInfo);
         this.m_activationPage.Controls.Add(this.m_activationKeyInfo);
         this.m_activationPage.Controls.Add(this.m_affiliatesCombo);
         this.m_activationPage.Controls.Add(this.m_affiliateLabel);
         this.m_activationPage.Controls.Add(this.m_versionCombo);
         this.m_activationPage.Controls.Add(this.m_userData1Edit);
         this.m_activationPage.Controls.Add(this.m_productsCombo);
         this.m_activationPage.Controls.Add(this.m_refreshCustomersButton);
         this.m_activationPage.Controls.Add(this.m_computerNameEdit);
         this.m_activationPage.Controls.Add(this.m_computerIdEdit);
         this.m_activationPage.Controls.Add(this.m_activationKeyEdit);
         this.m_activationPage.Controls.Add(this.m_userData1Label);
         this.m_activationPage.Controls.Add(this.m_versionLabel);
         this.m_activationPage.Controls.Add(this.m_productLabel);
         this.m_activationPage.Controls.Add(this.m_computerNameLabel);
         this.m_activationPage.Controls.Add(this.m_computerIdLabel);
         this.m_activationPage.Controls.Add(this.m_emailLabel);
         this.m_activationPage.Controls.Add(this.m_activationKeyLabel);
         this.m_activationPage.Name = StringTable.GetString2(499730);
         this.m_activationPage.Size = new Size(598, 372);
         this.m_activationPage.Text = StringTable.GetString2(500359);
         // 
         // m_emailLookup
         // 
         this.m_emailLookup.Location = new Point(138, 69);
         this.m_emailLookup.Name = StringTable.GetString2(500717);
         this.m_emailLookup.Properties.Buttons.AddRange(new EditorButton[]{new EditorButton(ButtonPredefines.Combo)});
         this.m_emailLookup.Properties.NullText = StringTable.GetString2(500354);
         this.m_emailLookup.Properties.PopupView = this.m_emailLookupView;
         this.m_emailLookup.Size = new Size(385, 20);
         this.m_emailLookup.TabIndex = 81;
         // 
         // m_emailLookupView
         // 
         this.m_emailLookupView.Appearance.HeaderPanel.Options.UseTextOptions = true;
         this.m_emailLookupView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
         this.m_emailLookupView.FocusedColumn = this.gridColumn1;
         this.m_emailLookupView.Columns.AddRange(new GridColumn[]{this.gridColumn1, this.gridColumn2, this.gridColumn3, this.gridColumn4});
         this.m_emailLookupView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
         this.m_emailLookupView.Name = StringTable.GetString2(500256);
         this.m_emailLookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
         this.m_emailLookupView.OptionsView.ShowGroupPanel = false;
         // 
         // gridColumn1
         // 
         this.gridColumn1.Caption = StringTable.GetString2(500232);
         this.gridColumn1.FieldName = StringTable.GetString2(500232);
         this.gridColumn1.Name = StringTable.GetString2(500728);
         this.gridColumn1.Visible = true;
         this.gridColumn1.VisibleIndex = 0;
         // 
         // gridColumn2
         // 
         this.gridColumn2.Caption = StringTable.GetString2(469365);
         this.gridColumn2.FieldName = StringTable.GetString2(469365);
         this.gridColumn2.Name = StringTable.GetString2(469258);
         this.gridColumn2.Visible = true;
         this.gridColumn2.VisibleIndex = 1;
         // 
         // gridColumn3
         // 
         this.gridColumn3.Caption = StringTable.GetString2(468725);
         this.gridColumn3.FieldName = StringTable.GetString2(468694);
         this.gridColumn3.Name = StringTable.GetString2(468653);
         this.gridColumn3.Visible = true;
         this.gridColumn3.VisibleIndex = 3;
         // 
         // gridColumn4
         // 
         this.gridColumn4.Caption = StringTable.GetString2(468597);
         this.gridColumn4.FieldName = StringTable.GetString2(468597);
         this.gridColumn4.Name = StringTable.GetString2(468558);
         this.gridColumn4.Visible = true;
         this.gridColumn4.VisibleIndex = 2;
         // 
         // m_computerTypeInfo
         // 
         this.m_computerTypeInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_computerTypeInfo.EditValue = WebResources.Info;
         this.m_computerTypeInfo.Location = new Point(529, 143);
         this.m_computerTypeInfo.Name = StringTable.GetString2(468524);
         this.m_computerTypeInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_computerTypeInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_computerTypeInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_computerTypeInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_computerTypeInfo.Properties.ShowMenu = false;
         this.m_computerTypeInfo.Size = new Size(20, 20);
         tip1.AllowHtmlText = DefaultBoolean.True;
         item1.Appearance.Image = WebResources.InfoSmall;
         item1.Appearance.Options.UseImage = true;
         item1.ImageOptions.Image = WebResources.InfoSmall;
         item1.Text = StringTable.GetString2(470854);
         item2.LeftIndent = 6;
         item2.Text = manager1.GetString(StringTable.GetString2(470265));
         item4.LeftIndent = 6;
         item4.Text = StringTable.GetString2(497764);
         tip1.Items.Add(item1);
         tip1.Items.Add(item2);
         tip1.Items.Add(item3);
         tip1.Items.Add(item4);
         this.m_computerTypeInfo.SuperTip = tip1;
         this.m_computerTypeInfo.TabIndex = 15;
         this.m_computerTypeInfo.ToolTipController = this.m_toolTipController;
         this.m_computerTypeInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_computerTypeCombo
         // 
         this.m_computerTypeCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_computerTypeCombo.Location = new Point(397, 143);
         this.m_computerTypeCombo.Name = StringTable.GetString2(470477);
         this.m_computerTypeCombo.Properties.Buttons.AddRange(new EditorButton[]{new EditorButton(ButtonPredefines.Combo)});
         this.m_computerTypeCombo.Properties.Sorted = true;
         this.m_computerTypeCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
         this.m_computerTypeCombo.Size = new Size(126, 20);
         this.m_computerTypeCombo.TabIndex = 14;
         // 
         // m_computerTypeLabel
         // 
         this.m_computerTypeLabel.Location = new Point(305, 146);
         this.m_computerTypeLabel.Name = StringTable.GetString2(469401);
         this.m_computerTypeLabel.Size = new Size(78, 13);
         this.m_computerTypeLabel.TabIndex = 13;
         this.m_computerTypeLabel.Text = StringTable.GetString2(469384);
         // 
         // m_userData1Info
         // 
         this.m_userData1Info.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_userData1Info.EditValue = WebResources.Info;
         this.m_userData1Info.Location = new Point(529, 254);
         this.m_userData1Info.Name = StringTable.GetString2(467939);
         this.m_userData1Info.Properties.Appearance.BackColor = Color.Transparent;
         this.m_userData1Info.Properties.Appearance.Options.UseBackColor = true;
         this.m_userData1Info.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_userData1Info.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_userData1Info.Properties.ShowMenu = false;
         this.m_userData1Info.Size = new Size(20, 20);
         tip2.AllowHtmlText = DefaultBoolean.True;
         item5.Appearance.Image = WebResources.InfoSmall;
         item5.Appearance.Options.UseImage = true;
         item5.ImageOptions.Image = WebResources.InfoSmall;
         item5.Text = StringTable.GetString2(467920);
         item6.LeftIndent = 6;
         item6.Text = manager1.GetString(StringTable.GetString2(467826));
         item8.LeftIndent = 6;
         item8.Text = StringTable.GetString2(497764);
         tip2.Items.Add(item5);
         tip2.Items.Add(item6);
         tip2.Items.Add(item7);
         tip2.Items.Add(item8);
         this.m_userData1Info.SuperTip = tip2;
         this.m_userData1Info.TabIndex = 27;
         this.m_userData1Info.ToolTipController = this.m_toolTipController;
         this.m_userData1Info.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_versionInfo
         // 
         this.m_versionInfo.EditValue = WebResources.Info;
         this.m_versionInfo.Location = new Point(226, 215);
         this.m_versionInfo.Name = StringTable.GetString2(467788);
         this.m_versionInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_versionInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_versionInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_versionInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_versionInfo.Properties.ShowMenu = false;
         this.m_versionInfo.Size = new Size(20, 20);
         tip3.AllowHtmlText = DefaultBoolean.True;
         item9.Appearance.Image = WebResources.InfoSmall;
         item9.Appearance.Options.UseImage = true;
         item9.ImageOptions.Image = WebResources.InfoSmall;
         item9.Text = StringTable.GetString2(466292);
         item10.LeftIndent = 6;
         item10.Text = manager1.GetString(StringTable.GetString2(466279));
         item12.LeftIndent = 6;
         item12.Text = StringTable.GetString2(497764);
         tip3.Items.Add(item9);
         tip3.Items.Add(item10);
         tip3.Items.Add(item11);
         tip3.Items.Add(item12);
         this.m_versionInfo.SuperTip = tip3;
         this.m_versionInfo.TabIndex = 21;
         this.m_versionInfo.ToolTipController = this.m_toolTipController;
         this.m_versionInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_affiliateInfo
         // 
         this.m_affiliateInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_affiliateInfo.EditValue = WebResources.Info;
         this.m_affiliateInfo.Location = new Point(529, 215);
         this.m_affiliateInfo.Name = StringTable.GetString2(466226);
         this.m_affiliateInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_affiliateInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_affiliateInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_affiliateInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_affiliateInfo.Properties.ShowMenu = false;
         this.m_affiliateInfo.Size = new Size(20, 20);
         tip4.AllowHtmlText = DefaultBoolean.True;
         item13.Appearance.Image = WebResources.InfoSmall;
         item13.Appearance.Options.UseImage = true;
         item13.ImageOptions.Image = WebResources.InfoSmall;
         item13.Text = StringTable.GetString2(492739);
         item14.LeftIndent = 6;
         item14.Text = manager1.GetString(StringTable.GetString2(492734));
         item16.LeftIndent = 6;
         item16.Text = StringTable.GetString2(497764);
         tip4.Items.Add(item13);
         tip4.Items.Add(item14);
         tip4.Items.Add(item15);
         tip4.Items.Add(item16);
         this.m_affiliateInfo.SuperTip = tip4;
         this.m_affiliateInfo.TabIndex = 24;
         this.m_affiliateInfo.ToolTipController = this.m_toolTipController;
         this.m_affiliateInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_productInfo
         // 
         this.m_productInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_productInfo.EditValue = WebResources.Info;
         this.m_productInfo.Location = new Point(529, 179);
         this.m_productInfo.Name = StringTable.GetString2(497366);
         this.m_productInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_productInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_productInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_productInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_productInfo.Properties.ShowMenu = false;
         this.m_productInfo.Size = new Size(20, 20);
         tip5.AllowHtmlText = DefaultBoolean.True;
         item17.Appearance.Image = WebResources.InfoSmall;
         item17.Appearance.Options.UseImage = true;
         item17.ImageOptions.Image = WebResources.InfoSmall;
         item17.Text = StringTable.GetString2(467754);
         item18.LeftIndent = 6;
         item18.Text = StringTable.GetString2(467719);
         item20.LeftIndent = 6;
         item20.Text = StringTable.GetString2(497764);
         tip5.Items.Add(item17);
         tip5.Items.Add(item18);
         tip5.Items.Add(item19);
         tip5.Items.Add(item20);
         this.m_productInfo.SuperTip = tip5;
         this.m_productInfo.TabIndex = 18;
         this.m_productInfo.ToolTipController = this.m_toolTipController;
         this.m_productInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_computerNameInfo
         // 
         this.m_computerNameInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_computerNameInfo.EditValue = WebResources.Info;
         this.m_computerNameInfo.Location = new Point(278, 143);
         this.m_computerNameInfo.Name = StringTable.GetString2(467128);
         this.m_computerNameInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_computerNameInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_computerNameInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_computerNameInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_computerNameInfo.Properties.ShowMenu = false;
         this.m_computerNameInfo.Size = new Size(20, 20);
         tip6.AllowHtmlText = DefaultBoolean.True;
         item21.Appearance.Image = WebResources.InfoSmall;
         item21.Appearance.Options.UseImage = true;
         item21.ImageOptions.Image = WebResources.InfoSmall;
         item21.Text = StringTable.GetString2(467218);
         item22.LeftIndent = 6;
         item22.Text = StringTable.GetString2(463506);
         item24.LeftIndent = 6;
         item24.Text = StringTable.GetString2(497764);
         tip6.Items.Add(item21);
         tip6.Items.Add(item22);
         tip6.Items.Add(item23);
         tip6.Items.Add(item24);
         this.m_computerNameInfo.SuperTip = tip6;
         this.m_computerNameInfo.TabIndex = 12;
         this.m_computerNameInfo.ToolTipController = this.m_toolTipController;
         this.m_computerNameInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_computerIdInfo
         // 
         this.m_computerIdInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_computerIdInfo.EditValue = WebResources.Info;
         this.m_computerIdInfo.Location = new Point(529, 106);
         this.m_computerIdInfo.Name = StringTable.GetString2(463854);
         this.m_computerIdInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_computerIdInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_computerIdInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_computerIdInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_computerIdInfo.Properties.ShowMenu = false;
         this.m_computerIdInfo.Size = new Size(20, 20);
         tip7.AllowHtmlText = DefaultBoolean.True;
         item25.Appearance.Image = WebResources.InfoSmall;
         item25.Appearance.Options.UseImage = true;
         item25.ImageOptions.Image = WebResources.InfoSmall;
         item25.Text = StringTable.GetString2(463830);
         item26.LeftIndent = 6;
         item26.Text = manager1.GetString(StringTable.GetString2(470872));
         item28.LeftIndent = 6;
         item28.Text = StringTable.GetString2(497764);
         tip7.Items.Add(item25);
         tip7.Items.Add(item26);
         tip7.Items.Add(item27);
         tip7.Items.Add(item28);
         this.m_computerIdInfo.SuperTip = tip7;
         this.m_computerIdInfo.TabIndex = 9;
         this.m_computerIdInfo.ToolTipController = this.m_toolTipController;
         this.m_computerIdInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_emailInfo
         // 
         this.m_emailInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_emailInfo.EditValue = WebResources.Info;
         this.m_emailInfo.Location = new Point(530, 72);
         this.m_emailInfo.Name = StringTable.GetString2(474763);
         this.m_emailInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_emailInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_emailInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_emailInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_emailInfo.Properties.ShowMenu = false;
         this.m_emailInfo.Size = new Size(20, 20);
         tip8.AllowHtmlText = DefaultBoolean.True;
         item29.Appearance.Image = WebResources.InfoSmall;
         item29.Appearance.Options.UseImage = true;
         item29.ImageOptions.Image = WebResources.InfoSmall;
         item29.Text = StringTable.GetString2(500232);
         item30.LeftIndent = 6;
         item30.Text = StringTable.GetString2(473329);
         item32.LeftIndent = 6;
         item32.Text = StringTable.GetString2(497764);
         tip8.Items.Add(item29);
         tip8.Items.Add(item30);
         tip8.Items.Add(item31);
         tip8.Items.Add(item32);
         this.m_emailInfo.SuperTip = tip8;
         this.m_emailInfo.TabIndex = 5;
         this.m_emailInfo.ToolTipController = this.m_toolTipController;
         this.m_emailInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_activationKeyInfo
         // 
         this.m_activationKeyInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.m_activationKeyInfo.EditValue = WebResources.Info;
         this.m_activationKeyInfo.Location = new Point(529, 33);
         this.m_activationKeyInfo.Name = StringTable.GetString2(464201);
         this.m_activationKeyInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_activationKeyInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_activationKeyInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_activationKeyInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_activationKeyInfo.Properties.ShowMenu = false;
         this.m_activationKeyInfo.Size = new Size(20, 20);
         tip9.AllowHtmlText = DefaultBoolean.True;
         item33.Appearance.Image = WebResources.InfoSmall;
         item33.Appearance.Options.UseImage = true;
         item33.ImageOptions.Image = WebResources.InfoSmall;
         item33.Text = StringTable.GetString2(464161);
         item34.LeftIndent = 6;
         item34.Text = StringTable.GetString2(463610);
         item36.LeftIndent = 6;
         item36.Text = StringTable.GetString2(497764);
         tip9.Items.Add(item33);
         tip9.Items.Add(item34);
         tip9.Items.Add(item35);
         tip9.Items.Add(item36);
         this.m_activationKeyInfo.SuperTip = tip9;
         this.m_activationKeyInfo.TabIndex = 2;
         this.m_activationKeyInfo.ToolTipController = this.m_toolTipController;
         this.m_activationKeyInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_affiliatesCombo
         // 
         this.m_affiliatesCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_affiliatesCombo.Location = new Point(369, 215);
         this.m_affiliatesCombo.Name = StringTable.GetString2(468937);
         this.m_affiliatesCombo.Properties.Buttons.AddRange(new EditorButton[]{new EditorButton(ButtonPredefines.Combo)});
         this.m_affiliatesCombo.Properties.Sorted = true;
         this.m_affiliatesCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
         this.m_affiliatesCombo.Size = new Size(154, 20);
         this.m_affiliatesCombo.TabIndex = 23;
         // 
         // m_versionCombo
         // 
         this.m_versionCombo.Location = new Point(138, 215);
         this.m_versionCombo.Name = StringTable.GetString2(468905);
         this.m_versionCombo.Properties.Buttons.AddRange(new EditorButton[]{new EditorButton(ButtonPredefines.Combo)});
         this.m_versionCombo.Properties.Items.AddRange(new object[]{StringTable.GetString2(468887), StringTable.GetString2(468860)});
         this.m_versionCombo.Properties.Sorted = true;
         this.m_versionCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
         this.m_versionCombo.Size = new Size(82, 20);
         this.m_versionCombo.TabIndex = 20;
         // 
         // m_userData1Edit
         // 
         this.m_userData1Edit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.m_userData1Edit.Location = new Point(138, 254);
         this.m_userData1Edit.Name = StringTable.GetString2(468824);
         this.m_userData1Edit.Size = new Size(385, 106);
         this.m_userData1Edit.TabIndex = 26;
         // 
         // m_productsCombo
         // 
         this.m_productsCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_productsCombo.Location = new Point(138, 179);
         this.m_productsCombo.Name = StringTable.GetString2(467572);
         this.m_productsCombo.Properties.Buttons.AddRange(new EditorButton[]{new EditorButton(ButtonPredefines.Combo)});
         this.m_productsCombo.Properties.Sorted = true;
         this.m_productsCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
         this.m_productsCombo.Size = new Size(385, 20);
         this.m_productsCombo.TabIndex = 17;
         // 
         // m_computerNameEdit
         // 
         this.m_computerNameEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_computerNameEdit.EditValue = "";
         this.m_computerNameEdit.Location = new Point(138, 143);
         this.m_computerNameEdit.Name = StringTable.GetString2(415735);
         this.m_computerNameEdit.Size = new Size(134, 20);
         this.m_computerNameEdit.TabIndex = 11;
         // 
         // m_computerIdEdit
         // 
         this.m_computerIdEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_computerIdEdit.Location = new Point(138, 106);
         this.m_computerIdEdit.Name = StringTable.GetString2(415719);
         this.m_computerIdEdit.Size = new Size(385, 20);
         this.m_computerIdEdit.TabIndex = 8;
         // 
         // m_activationKeyEdit
         // 
         this.m_activationKeyEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_activationKeyEdit.Location = new Point(138, 33);
         this.m_activationKeyEdit.Name = StringTable.GetString2(415701);
         this.m_activationKeyEdit.Size = new Size(385, 20);
         this.m_activationKeyEdit.TabIndex = 1;
         // 
         // m_savePage
         // 
         this.m_savePage.Controls.Add(this.m_outputTypeGroup);
         this.m_savePage.Controls.Add(this.m_saveAsInfo);
         this.m_savePage.Controls.Add(this.m_browseButton);
         this.m_savePage.Controls.Add(this.m_licenseFileNameEdit);
         this.m_savePage.Controls.Add(this.m_saveAsLabel);
         this.m_savePage.Controls.Add(this.m_panelRegInstructions);
         this.m_savePage.Name = StringTable.GetString2(415674);
         this.m_savePage.Size = new Size(598, 372);
         this.m_savePage.Text = StringTable.GetString2(415636);
         // 
         // m_outputTypeGroup
         // 
         this.m_outputTypeGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_outputTypeGroup.Location = new Point(11, 178);
         this.m_outputTypeGroup.Name = StringTable.GetString2(415623);
         this.m_outputTypeGroup.Properties.Items.AddRange(new RadioGroupItem[]{new RadioGroupItem(StringTable.GetString2(415584), StringTable.GetString2(415544)), new RadioGroupItem(StringTable.GetString2(420946), StringTable.GetString2(420932))});
         this.m_outputTypeGroup.Size = new Size(571, 83);
         this.m_outputTypeGroup.TabIndex = 74;
         // 
         // m_saveAsInfo
         // 
         this.m_saveAsInfo.EditValue = WebResources.Info;
         this.m_saveAsInfo.Location = new Point(556, 291);
         this.m_saveAsInfo.Name = StringTable.GetString2(474873);
         this.m_saveAsInfo.Properties.Appearance.BackColor = Color.Transparent;
         this.m_saveAsInfo.Properties.Appearance.Options.UseBackColor = true;
         this.m_saveAsInfo.Properties.BorderStyle = BorderStyles.NoBorder;
         this.m_saveAsInfo.Properties.CameraMenuItemVisibility = CameraMenuItemVisibility.Auto;
         this.m_saveAsInfo.Properties.ShowMenu = false;
         this.m_saveAsInfo.Size = new Size(20, 20);
         tip10.AllowHtmlText = DefaultBoolean.True;
         item37.Appearance.Image = WebResources.InfoSmall;
         item37.Appearance.Options.UseImage = true;
         item37.ImageOptions.Image = WebResources.InfoSmall;
         item37.Text = StringTable.GetString2(474835);
         item38.LeftIndent = 6;
         item38.Text = manager1.GetString(StringTable.GetString2(474814));
         item40.LeftIndent = 6;
         item40.Text = StringTable.GetString2(497764);
         tip10.Items.Add(item37);
         tip10.Items.Add(item38);
         tip10.Items.Add(item39);
         tip10.Items.Add(item40);
         this.m_saveAsInfo.SuperTip = tip10;
         this.m_saveAsInfo.TabIndex = 72;
         this.m_saveAsInfo.ToolTipController = this.m_toolTipController;
         this.m_saveAsInfo.ToolTipIconType = ToolTipIconType.Information;
         // 
         // m_licenseFileNameEdit
         // 
         this.m_licenseFileNameEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.m_licenseFileNameEdit.Location = new Point(11, 289);
         this.m_licenseFileNameEdit.Name = StringTable.GetString2(420868);
         this.m_licenseFileNameEdit.Size = new Size(496, 20);
         this.m_licenseFileNameEdit.TabIndex = 14;
         // 
         // m_saveAsLabel
         // 
         this.m_saveAsLabel.Location = new Point(11, 270);
         this.m_saveAsLabel.Name = StringTable.GetString2(419257);
         this.m_saveAsLabel.Size = new Size(45, 13);
         this.m_saveAsLabel.TabIndex = 13;
         this.m_saveAsLabel.Text = StringTable.GetString2(425576);
         // 
         // m_helpButton
         // 
         this.m_helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.m_helpButton.ImageOptions.Image = WebResources.Help;
         this.m_helpButton.Location = new Point(5, 495);
         this.m_helpButton.Name = StringTable.GetString2(425552);
         this.m_helpButton.Size = new Size(96, 23);
         this.m_helpButton.TabIndex = 2;
         this.m_helpButton.Text = StringTable.GetString2(425895);
         this.m_helpButton.Click += new EventHandler(this.HelpButton_Click);
         // 
         // m_okButton
         // 
         this.m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.m_okButton.Location = new Point(438, 494);
         this.m_okButton.Name = StringTable.GetString2(425461);
         this.m_okButton.Size = new Size(75, 23);
         this.m_okButton.TabIndex = 3;
         this.m_okButton.Text = StringTable.GetString2(425451);
         this.m_okButton.Click += new EventHandler(this.OkButton_Click);
         // 
         // m_cancelButton
         // 
         this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.m_cancelButton.DialogResult = DialogResult.Cancel;
         this.m_cancelButton.Location = new Point(527, 495);
         this.m_cancelButton.Name = StringTable.GetString2(422358);
         this.m_cancelButton.Size = new Size(75, 23);
         this.m_cancelButton.TabIndex = 4;
         this.m_cancelButton.Text = StringTable.GetString2(422333);
         this.m_cancelButton.Click += new EventHandler(this.CancelButton_Click);
         // 
         // ActivationFrm
         // 
         this.AcceptButton = this.m_okButton;
         this.AutoScaleDimensions = new SizeF(6f, 13f);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.CancelButton = this.m_cancelButton;
         this.ClientSize = new Size(608, 523);
         this.Controls.Add(this.m_cancelButton);
         this.Controls.Add(this.m_okButton);
         this.Controls.Add(this.m_helpButton);
         this.Controls.Add(this.m_tabControl);
         this.Controls.Add(this.m_panelTop);
         this.FormBorderStyle = FormBorderStyle.Fixed3D;
         this.IconOptions.Icon = (Icon) manager1.GetObject(StringTable.GetString2(415357));
         this.Name = StringTable.GetString2(415242);
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = StringTable.GetString2(415736);
         this.Load += new EventHandler(this.ActivationFrm_Load);
         ((ISupportInitialize)(this.m_pictureBox)).EndInit();
         ((ISupportInitialize)(this.m_panelTop)).EndInit();
         this.m_panelTop.ResumeLayout(false);
         ((ISupportInitialize)(this.m_panelRegInstructions)).EndInit();
         this.m_panelRegInstructions.ResumeLayout(false);
         ((ISupportInitialize)(this.m_tabControl)).EndInit();
         this.m_tabControl.ResumeLayout(false);
         this.m_activationPage.ResumeLayout(false);
         this.m_activationPage.PerformLayout();
         ((ISupportInitialize)(this.m_emailLookup.Properties)).EndInit();
         ((ISupportInitialize)(this.m_emailLookupView)).EndInit();
         ((ISupportInitialize)(this.m_computerTypeInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_computerTypeCombo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_userData1Info.Properties)).EndInit();
         ((ISupportInitialize)(this.m_versionInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_affiliateInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_productInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_computerNameInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_computerIdInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_emailInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_activationKeyInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_affiliatesCombo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_versionCombo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_userData1Edit.Properties)).EndInit();
         ((ISupportInitialize)(this.m_productsCombo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_computerNameEdit.Properties)).EndInit();
         ((ISupportInitialize)(this.m_computerIdEdit.Properties)).EndInit();
         ((ISupportInitialize)(this.m_activationKeyEdit.Properties)).EndInit();
         this.m_savePage.ResumeLayout(false);
         this.m_savePage.PerformLayout();
         ((ISupportInitialize)(this.m_outputTypeGroup.Properties)).EndInit();
         ((ISupportInitialize)(this.m_saveAsInfo.Properties)).EndInit();
         ((ISupportInitialize)(this.m_licenseFileNameEdit.Properties)).EndInit();
         this.ResumeLayout(false);
      }

      /// <summary>
      /// The values are assigned to the output radio group's first and second items in the
      /// constructor.
      /// </summary>
      private enum OutputType : int
      {
         LicenseFile = 0,
         ProductPropertiesFile = 1,
      }
   }
   
}
