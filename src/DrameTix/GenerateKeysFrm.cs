/*
 * A Windows Forms dialog that creates license keys for a product chosen from the product manager's
 * list of valid products. The constructor subscribes to product updates, builds the controls and
 * fills the product combo. The Load handler then fills the engine-version and license-type combos
 * and restores the last-used choices from application settings. UpdateControls keeps the enabling
 * of the option editors in step with the radio buttons, check boxes and license type, and several
 * change handlers call it again. The generate handler copies the form values into a QlmLicense,
 * creates the requested number of keys, splits each key into fixed-size groups and writes them to
 * the output memo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QlmWeb;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;

namespace DrameTix
{
  /// <summary>
  /// The feature grid is bound directly to the selected product's Features collection, so feature
  /// check marks are stored on the product objects rather than in the form.
  /// </summary>
  public class GenerateKeysFrm : QlmForm
  {
    private const string m_formName = "KeysFrm";
    /// <summary>
    /// Container that owns the tool tip controller and the error provider; Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private DevExpress.Utils.ToolTipController toolTipController;
    private RadioButton rbActivation;
    private RadioButton rbEvaluate;
    private Label lblTitle;
    private PanelControl pnlTop;
    private PictureBox picLogo;
    /// <summary>
    /// Marks the control that stopped a generation attempt; it is cleared at the start of each
    /// attempt and by ClearOutput.
    /// </summary>
    private ErrorProvider errorProvider;
    private ComboBoxEdit cmbProduct;
    private LabelControl lblVersion;
    private LabelControl lblNumKeys;
    private LabelControl lblNumUsers;
    private LabelControl lblProduct;
    private LabelControl lblDaysLeft;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnFeature;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnCode;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnQuantity;
    private DevExpress.XtraEditors.GroupControl groupControl3;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraEditors.MemoEdit memoEditOutput;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraEditors.ComboBoxEdit cmbVersion;
    private DevExpress.XtraEditors.ComboBoxEdit cmbLicenseType;
    /// <summary>
    /// Its value becomes the code id passed to key creation, but only in activation mode with
    /// cbAllowCopy checked; it is saved as generateKeyDuration.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit spinMajorVersion;
    private DevExpress.XtraEditors.DateEdit txtEditEvalStartDate;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    /// <summary>
    /// Free-text value passed to key creation; it must be non-empty for ComputerName and
    /// PermanentComputerKey keys.
    /// </summary>
    private DevExpress.XtraEditors.TextEdit txtEditInfo;
    /// <summary>
    /// Number of keys created per click; each key becomes one terminated entry in the output.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit spinMaxUsedCodes;
    /// <summary>
    /// Seat count passed to key creation; the editor caps it at 65535, and a value of 0 is sent as
    /// 1.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit spinNumUsers;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    /// <summary>
    /// Enables txtEditEvalStartDate; when it is checked in activation mode, that date becomes the
    /// start date passed to key creation and is saved as generateKeyDate.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit cbAllowMajMinVers;
    /// <summary>
    /// Enables spinMajorVersion; when it is checked in activation mode, the spin value is used as
    /// the code id.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit cbAllowCopy;
    private GroupControl groupControlSelection;
    private GroupControl groupControlGenSettings;
    private LayoutControlItem layoutControlItem2;
    private LayoutControlItem layoutControlItem7;
    private LayoutControlItem layoutControlItem8;
    private LayoutControlItem layoutControlItem9;
    private Label label1;
    private DevExpress.XtraEditors.LabelControl lblLicenseType;
    private DevExpress.XtraEditors.GroupControl groupControlOutput;
    private LayoutControlItem layoutControlItem1;
    private SplitterItem splitterItem1;

    public GenerateKeysFrm()
    {
      try
      {
        // Attaches to a static event on the product manager type, so this form reloads its list
        // whenever products change.
        QlmServerUtils.QlmProductMgr.OnProductsUpdated += new QlmServerUtils.QlmProductMgr.ProductsUpdatedEventHandler(OnProductsUpdated);
        InitializeComponent();
        LoadProducts();
        cmbProduct.Select();
        // GetDefaultProductIndex gives 0 when the list has entries and -1 when it is empty.
        cmbProduct.SelectedIndex = GetDefaultProductIndex();
        // Casting a null SelectedItem yields null, and ShowProductFeatures then leaves the grid
        // unbound.
        ShowProductFeatures((QlmServerUtils.QlmProduct)cmbProduct.SelectedItem);
        CheckProductSelection();
      }
      catch (Exception ex)
      {
        // A failure during construction is logged and the form still opens.
        PelreBex.TelroNex.m_evtLog.WriteException(ex, 15, StringTable.GetString2(35300));
      }
    }

    /// <summary>
    /// Rebuilds the product list and keeps the current choice if the product manager still has that
    /// product; otherwise it selects the first entry. Returns true on success, or false if any step
    /// throws, and the exception is not logged.
    /// </summary>
    protected bool LoadProducts()
    {
      bool result;
      try
      {
        // Read before the items are cleared, because the old selection is needed to restore it
        // afterwards.
        QlmServerUtils.QlmProduct qlmProduct = GetSelectedProduct();
        cmbProduct.Properties.Items.Clear();
        foreach (QlmServerUtils.QlmProduct qlmProduct2 in QlmServerUtils.QlmApp.productMgr.Products.Values)
        {
          // Products that are not Valid (deleted) are left out of the list.
          if (qlmProduct2.Status == QlmServerUtils.QlmProduct.EProductStatus.Valid)
            cmbProduct.Properties.Items.Add(qlmProduct2);
        }
        if (qlmProduct != null && QlmServerUtils.QlmApp.productMgr.ProductExists(qlmProduct))
          cmbProduct.SelectedItem = qlmProduct;
        else
          cmbProduct.SelectedIndex = 0;
        // Each reload resets the mode to activation, and UpdateControls then re-enables the
        // activation options to match.
        rbActivation.Checked = true;
        UpdateControls();
        result = true;
      }
      catch
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Runs after the constructor. With no saved date and no saved positive duration, the form
    /// stays in evaluate mode; each saved value switches the form to activation mode and checks its
    /// option box.
    /// </summary>
    private void GenerateKeysFrm_Load(object sender, EventArgs e)
    {
      cmbVersion.Properties.Items.AddRange(new object[2]
      {
        (object) StringTable.GetString2(33394),
        (object) StringTable.GetString2(32948)
      });
      // This default is replaced further down by the engine version saved in settings.
      cmbVersion.Text = QlmServerUtils.QlmApp.DefaultEngineVersion;
      // The count check stops a second Load from adding each license type twice.
      if (cmbLicenseType.Properties.Items.Count == 0)
      {
        cmbLicenseType.Properties.Items.Add(new LicenseChoice()
        {
          DisplayText = DrameTix.Properties.Resources.LicenseTypePermanentGeneric,
          LicenseType = QlmLicenseLib.ELicenseType.PermanentGeneric
        });
        cmbLicenseType.Properties.Items.Add(new LicenseChoice()
        {
          DisplayText = DrameTix.Properties.Resources.LicenseTypeComputerName,
          LicenseType = QlmLicenseLib.ELicenseType.ComputerName
        });
        cmbLicenseType.Properties.Items.Add(new LicenseChoice()
        {
          DisplayText = DrameTix.Properties.Resources.LicenseTypePermanentComputerKey,
          LicenseType = QlmLicenseLib.ELicenseType.PermanentComputerKey
        });
        cmbLicenseType.Properties.Items.Add(new LicenseChoice()
        {
          DisplayText = DrameTix.Properties.Resources.LicenseTypeActivation,
          LicenseType = QlmLicenseLib.ELicenseType.Activation
        });
      }
      // The setting holds the enum value stored as a char; it is cast back to the enum, and if no
      // entry matches, the first item is selected.
      LicenseChoice index = FindLicenseChoice((QlmLicenseLib.ELicenseType) DrameTix.Properties.Settings.Default.generateKeyLicenseType);
      if (index != null)
        cmbLicenseType.SelectedItem = index;
      else
        cmbLicenseType.SelectedIndex = 0;
      rbEvaluate.Checked = true;
      try
      {
        // SaveSettings writes MinValue when the date option is off, so any other value means the
        // option was on.
        if (DrameTix.Properties.Settings.Default.generateKeyDate != System.DateTime.MinValue)
        {
          cbAllowMajMinVers.Checked = true;
          txtEditEvalStartDate.DateTime = DrameTix.Properties.Settings.Default.generateKeyDate;
          rbActivation.Checked = true;
        }
        else
          txtEditEvalStartDate.DateTime = System.DateTime.Now;
      }
      catch (Exception ex)
      {
        PelreBex.TelroNex.m_evtLog.WriteException(ex, 85, StringTable.GetString2(32892));
        // If restoring the saved date fails, the date falls back to the current time after the
        // error is logged.
        txtEditEvalStartDate.DateTime = System.DateTime.Now;
      }
      // SaveSettings writes -1 when cbAllowCopy is unchecked, so only a positive value turns it
      // back on; for example, a saved 15 checks the box and puts 15 in spinMajorVersion.
      if (DrameTix.Properties.Settings.Default.generateKeyDuration > 0)
      {
        cbAllowCopy.Checked = true;
        spinMajorVersion.Value = DrameTix.Properties.Settings.Default.generateKeyDuration;
        rbActivation.Checked = true;
      }
      spinNumUsers.Value = DrameTix.Properties.Settings.Default.generateKeySeats;
      spinMaxUsedCodes.Value = DrameTix.Properties.Settings.Default.generateKeyNumKeys;
      cmbVersion.Text = DrameTix.Properties.Settings.Default.generateKeyEngine;
      QlmServerUtils.QlmProduct.GetSelectedFeatures(DrameTix.Properties.Settings.Default.generateKeyFeatures);
      // Runs again after the radio button and check boxes are restored, so the enabled states
      // match them.
      UpdateControls();
      toolTipController.SetToolTip(lblNumUsers, StringTable.GetString2(32849));
      toolTipController.SetToolTip(lblNumKeys, StringTable.GetString2(32884));
      toolTipController.SetToolTip(lblVersion, StringTable.GetString2(32884));
      toolTipController.SetToolTip(rbEvaluate, StringTable.GetString2(32884));
      toolTipController.SetToolTip(rbActivation, StringTable.GetString2(32884));
      toolTipController.SetToolTip(cbAllowCopy, StringTable.GetString2(32884));
      toolTipController.SetToolTip(cbAllowMajMinVers, StringTable.GetString2(32884));
      toolTipController.SetToolTip(groupControl2, StringTable.GetString2(32884));
    }

    /// <summary>
    /// Ignores notifications that carry no products file name. Otherwise it reloads the list and
    /// keeps the current product if it still exists; the other arguments are not used.
    /// </summary>
    private void OnProductsUpdated(string productsFilename, string queriesFilename, string vendorID,
                      string initiator)
    {
      if (string.IsNullOrEmpty(productsFilename))
        return;
      LoadProducts();
      CheckProductSelection();
    }

    /// <summary>
    /// Returns the selected product's feature selection in the string form that
    /// QlmProduct.GetSelectedFeatures parses, or an empty string when no product is selected.
    /// </summary>
    private string GetSelectedFeatures()
    {
      QlmServerUtils.QlmProduct qlmProduct = GetSelectedProduct();
      if (qlmProduct != null)
        return qlmProduct.GetAllSelectedFeatures();
      return string.Empty;
    }

    public void barBtnGenerate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // After either warning is closed, the method continues and generates keys.
      if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseExpired)
      {
        string message = DrameTix.Properties.Resources.MsgLicenseExpired;
        DevExpress.XtraEditors.XtraMessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid)
      {
        string ErrorMessage = DrameTix.Properties.Resources.MsgLicenseInvalid;
        DevExpress.XtraEditors.XtraMessageBox.Show(this, ErrorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      // Output and error marks are cleared before any check, so a failed attempt leaves the memo
      // empty.
      memoEditOutput.Text = "";
      errorProvider.Clear();

      if (cmbProduct.SelectedIndex == -1)
        return;
      QlmServerUtils.QlmProduct qlmProduct =
        (QlmServerUtils.QlmProduct)cmbProduct.Properties.Items[cmbProduct.SelectedIndex];
      if (qlmProduct == null)
        return;
      // These locals hold the product's encryption key, name and GUID for DefineProduct below.
      string productID = qlmProduct.EncryptionKey;
      string productCode = qlmProduct.Name;
      string databaseDirectory = qlmProduct.GUID;

      try
      {
        QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(true, string.Empty, string.Empty, string.Empty, false);
        license.EnableMultibyte = DrameTix.Properties.Settings.Default.enableMultiByte;
        license.AllowGenericKeys = true;
        // The product's ID and its major and minor versions are also passed to DefineProduct.
        int numChars = qlmProduct.ID;
        int productFeatureCode = qlmProduct.MajorVersion;
        int productIndex = qlmProduct.MinorVersion;
        // Each key is split into groups of this many characters for display.
        int chunkSize = 5;
        string info = txtEditInfo.Text;
        // Parses the product's feature string into the int array passed to key creation.
        int[] features = QlmServerUtils.QlmProduct.GetSelectedFeatures(GetSelectedFeatures());
        int productSetting = qlmProduct.GetNumFeatureSets();
        // Version parses dotted text and throws on anything else, such as an empty engine text;
        // the catch below logs that case.
        Version maxIsqlVersion = new Version(StringTable.GetString2(40130));
        Version version1 = new Version(StringTable.GetString2(40105));
        Version selectedVersion = new Version(cmbVersion.Text);

        // A product with more than one feature set cannot use an engine newer than maxIsqlVersion;
        // the version combo is marked and no keys are created.
        if (productSetting > 1 && selectedVersion > maxIsqlVersion)
        {
          errorProvider.SetError(cmbVersion, DrameTix.Properties.Resources.MsgEngineVersionNotSupported);
          DevExpress.XtraEditors.XtraMessageBox.Show(this, DrameTix.Properties.Resources.MsgEngineVersionNotSupported, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }

        // Engines older than version1 get no feature array, so null is passed to key creation.
        if (selectedVersion < version1)
          features = null;
        int maxUsedCodes = (int)spinMaxUsedCodes.Value;

        string strResponse1 = "";
        // Without the activation options, key creation gets a code id of -1 and a default
        // DateTime.
        int codeId = -1;
        DateTime evalStartDate = new DateTime();
        QlmLicenseLib.ELicenseType licenseType = QlmLicenseLib.ELicenseType.PermanentGeneric;

        // The two option boxes take effect only in activation mode, even if they were checked
        // earlier.
        if (rbActivation.Checked)
        {
          if (cbAllowCopy.Checked)
            codeId = (int)spinMajorVersion.Value;
          if (cbAllowMajMinVers.Checked)
          {
            evalStartDate = txtEditEvalStartDate.DateTime;
            chunkSize = 5;
          }
        }

        // With no license type selected, PermanentGeneric is used.
        LicenseChoice obj = (LicenseChoice)cmbLicenseType.SelectedItem;
        if (obj != null)
          licenseType = obj.LicenseType;
        else
          licenseType = QlmLicenseLib.ELicenseType.PermanentGeneric;

        //Validate computer name - just ensure not empty
        if (licenseType == QlmLicenseLib.ELicenseType.ComputerName ||
            licenseType == QlmLicenseLib.ELicenseType.PermanentComputerKey)
        {
          // Computer-bound license types need the info text; the text box is marked and generation
          // stops.
          if (string.IsNullOrEmpty(info))
          {
            errorProvider.SetError(txtEditInfo, DrameTix.Properties.Resources.MsgComputerNameRequired);
            DevExpress.XtraEditors.XtraMessageBox.Show(this, DrameTix.Properties.Resources.MsgComputerNameRequired, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          }
        }

        license.DefineProduct(numChars, productCode, productFeatureCode, productIndex, productID, databaseDirectory);
        license.PrivateKey = qlmProduct.PrivateKey;
        license.PublicKey = qlmProduct.PublicKey;
        // The selected engine string is passed to the license as its version.
        license.Version = cmbVersion.SelectedItem.ToString();
        int num = (int)spinNumUsers.Value;
        if (num == 0)
          num = 1;

        // Each pass creates one key with the same settings and appends it to the output buffer.
        for (int index = 0; index < maxUsedCodes; ++index)
        {
          string codeValue =
            license.CreateLicenseKeyEx4(evalStartDate, codeId, num, licenseType, info, features);
          // The last group takes the last full chunk plus the remainder; for example, a
          // 23-character key gives remainder 3 and lastStart 15, so chunks at 0, 5 and 10 are each
          // followed by the separator, and the 8 characters from 15 end the key. A key shorter
          // than 5 gives a negative lastStart and is appended whole.
          int length = codeValue.Length;
          int remainder = length % chunkSize;
          int lastStart = length - chunkSize - remainder;
          for (int startIndex = 0; startIndex < length; startIndex += chunkSize)
          {
            if (startIndex >= lastStart)
            {
              strResponse1 = strResponse1 + codeValue.Substring(startIndex);
              break;
            }
            string str = codeValue.Substring(startIndex, chunkSize) + StringTable.GetString2(38114);
            strResponse1 = strResponse1 + str;
          }

          // Each key ends with a terminator from the string table, so N keys give N entries.
          strResponse1 = strResponse1 + StringTable.GetString2(38101);
        }

        memoEditOutput.Text = strResponse1;

        // The warning dialog appears after each generation until the user sets its do-not-show
        // option; the setting is saved only when that choice changes.
        if (!DrameTix.Properties.Settings.Default.doNotShowGenerateKeysWarning)
        {
          QuickLicenseMgr.GenerateKeysWarning generateKeysWarning = new QuickLicenseMgr.GenerateKeysWarning();
          generateKeysWarning.ShowDialog(this);
          if (DrameTix.Properties.Settings.Default.doNotShowGenerateKeysWarning != generateKeysWarning.DoNotShowAgain)
          {
            DrameTix.Properties.Settings.Default.doNotShowGenerateKeysWarning = generateKeysWarning.DoNotShowAgain;
            DrameTix.Properties.Settings.Default.Save();
          }
        }
      }
      catch (Exception ex)
      {
        PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(38087), 10, StringTable.GetString2(38054));
      }
    }

    private void cbAllowCopy_CheckedChanged(object sender, EventArgs e)
    {
      spinMajorVersion.Enabled = cbAllowCopy.Checked;
    }

    private void cbAllowMajMinVers_CheckedChanged(object sender, EventArgs e)
    {
      txtEditEvalStartDate.Enabled = cbAllowMajMinVers.Checked;
    }

    /// <summary>
    /// UpdateControls runs first, and then the grid is rebound to the new product's features.
    /// </summary>
    private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControls();
      if (cmbProduct.SelectedIndex == -1)
        return;
      QlmServerUtils.QlmProduct qlmProduct =
        (QlmServerUtils.QlmProduct)cmbProduct.Properties.Items[cmbProduct.SelectedIndex];
      if (qlmProduct != null)
        ShowProductFeatures(qlmProduct);
    }

    private int GetDefaultProductIndex()
    {
      if (cmbProduct.Properties.Items.Count > 0)
        return 0;
      return -1;
    }

    private void CheckProductSelection()
    {
      _ = cmbProduct.SelectedIndex;
    }

    private void rbActivation_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Activation mode enables both option boxes, and each dependent editor is enabled only while
    /// its box is checked; evaluate mode disables all four. txtEditInfo is enabled only for license
    /// types other than PermanentGeneric and Activation, and is left unchanged when no type is
    /// selected.
    /// </summary>
    private void UpdateControls()
    {
      try
      {
        if (rbActivation.Checked)
        {
          cbAllowCopy.Enabled = true;
          spinMajorVersion.Enabled = cbAllowCopy.Checked;
          cbAllowMajMinVers.Enabled = true;
          txtEditEvalStartDate.Enabled = cbAllowMajMinVers.Checked;
        }
        else
        {
          cbAllowCopy.Enabled = false;
          spinMajorVersion.Enabled = false;
          cbAllowMajMinVers.Enabled = false;
          txtEditEvalStartDate.Enabled = false;
        }

        LicenseChoice selectedItem = (LicenseChoice)cmbLicenseType.SelectedItem;
        if (selectedItem != null)
        {
          if (selectedItem.LicenseType != QlmLicenseLib.ELicenseType.PermanentGeneric &&
              selectedItem.LicenseType != QlmLicenseLib.ELicenseType.Activation)
            txtEditInfo.Enabled = true;
          else
            txtEditInfo.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        // Errors while updating control states are logged and not thrown again.
        PelreBex.TelroNex.m_evtLog.WriteException(ex, 80, StringTable.GetString2(37833));
      }
    }

    private void cmbLicenseType_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Runs UpdateControls again so that txtEditInfo follows the new license type.
      UpdateControls();
      LicenseChoice selectedItem = (LicenseChoice)cmbLicenseType.SelectedItem;
      if (selectedItem == null)
        return;
      switch (selectedItem.LicenseType)
      {
        case QlmLicenseLib.ELicenseType.PermanentGeneric:
          _ = DrameTix.Properties.Resources.HelpPermanentGeneric;
          break;
        case QlmLicenseLib.ELicenseType.Activation:
          _ = DrameTix.Properties.Resources.HelpActivation;
          break;
        case QlmLicenseLib.ELicenseType.ComputerName:
          _ = DrameTix.Properties.Resources.HelpComputerName;
          break;
        case QlmLicenseLib.ELicenseType.PermanentComputerKey:
          _ = DrameTix.Properties.Resources.HelpPermanentComputerKey;
          break;
      }
    }

    private void spinMaxUsedCodes_Changed(object sender, EventArgs e)
    {
    }

    private void spinMajorVersion_Changed(object sender, EventArgs e)
    {
    }

    private void txtEditEvalStartDate_Changed(object sender, EventArgs e)
    {
    }

    private void rbActivation_Changed(object sender, EventArgs e)
    {
    }

    private void rbEvaluate_Changed(object sender, EventArgs e)
    {
    }

    private void OnOptionChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    private void spinNumUsers_Changed(object sender, EventArgs e)
    {
    }

    private void cmbLicenseType_Changed(object sender, EventArgs e)
    {
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A null product leaves the current binding unchanged; otherwise edits in the grid's check
    /// column write straight to that product's feature objects.
    /// </summary>
    private void ShowProductFeatures(QlmServerUtils.QlmProduct selProduct)
    {
      if (selProduct == null)
        return;
      gridControl1.DataSource = selProduct.Features;
    }

    private void cmbVersion_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void layoutControl1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
    {
    }

    /// <summary>
    /// Copies only when there is output; any clipboard failure is ignored.
    /// </summary>
    public void btnCopyToClipboard_Click(object sender, EventArgs e)
    {
      try
      {
        if (memoEditOutput.Text.Length > 0)
          Clipboard.SetText(memoEditOutput.Text, TextDataFormat.Text);
      }
      catch
      {
      }
    }

    private void OnFormEvent(object sender, EventArgs e)
    {
    }

    /// <summary>Clears the generated keys and the error marks.</summary>
    public void ClearOutput()
    {
      memoEditOutput.Text = string.Empty;
      errorProvider.Clear();
    }

    private void GenerateKeysFrm_SaveSettings(object sender, EventArgs e)
    {
      // Settings are not saved when the form's controls validate (ValidateChildren returns true).
      if (ValidateChildren())
        return;
      SaveSettings();
    }

    /// <summary>
    /// Writes the form state to settings and uses MinValue and -1 as the off markers that Load
    /// checks for.
    /// </summary>
    private void SaveSettings()
    {
      if (cbAllowMajMinVers.Checked)
        DrameTix.Properties.Settings.Default.generateKeyDate = txtEditEvalStartDate.DateTime;
      else
        DrameTix.Properties.Settings.Default.generateKeyDate = System.DateTime.MinValue;
      if (cbAllowCopy.Checked)
        DrameTix.Properties.Settings.Default.generateKeyDuration = (int)spinMajorVersion.Value;
      else
        DrameTix.Properties.Settings.Default.generateKeyDuration = -1;
      DrameTix.Properties.Settings.Default.generateKeyEngine = cmbVersion.Text;
      DrameTix.Properties.Settings.Default.generateKeyFeatures = GetSelectedFeatures();
      LicenseChoice selectedItem = (LicenseChoice)cmbLicenseType.SelectedItem;
      // The license type is stored as its enum value cast to char. Load casts it back through
      // FindLicenseChoice.
      DrameTix.Properties.Settings.Default.generateKeyLicenseType = (char) (int) selectedItem.LicenseType;
      DrameTix.Properties.Settings.Default.generateKeyNumKeys = (int)spinMaxUsedCodes.Value;
      DrameTix.Properties.Settings.Default.generateKeyProduct = cmbProduct.Text;
      DrameTix.Properties.Settings.Default.generateKeySeats = (int)spinNumUsers.Value;
      DrameTix.Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Searches the combo entries in order and returns the first one with the given type. Returns
    /// null when none matches, or when the scan throws, in which case the error is logged.
    /// </summary>
    private LicenseChoice FindLicenseChoice(QlmLicenseLib.ELicenseType licenseType)
    {
      try
      {
        foreach (object obj in cmbLicenseType.Properties.Items)
        {
          LicenseChoice licenseChoice = (LicenseChoice) obj;
          if (licenseChoice.LicenseType == licenseType)
            return licenseChoice;
        }
      }
      catch (Exception ex)
      {
        PelreBex.TelroNex.m_evtLog.WriteException(ex, 75, StringTable.GetString2(37665));
      }
      return (LicenseChoice) null;
    }

    private void GenerateKeysFrm_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    /// <summary>
    /// Sets Selected on every feature of the current product, then refreshes the grid so the check
    /// column redraws.
    /// </summary>
    public void btnSelectAll_Click(object sender, EventArgs e)
    {
      QlmServerUtils.QlmProduct qlmProduct = GetSelectedProduct();
      if (qlmProduct == null)
        return;
      foreach (QlmLicenseLib.QlmFeatureInfo qlmFeatureInfo in qlmProduct.Features)
        qlmFeatureInfo.Selected = true;
      gridControl1.RefreshDataSource();
    }

    /// <summary>
    /// Clears Selected on every feature of the current product and refreshes the grid.
    /// </summary>
    public void btnUnselectAll_Click(object sender, EventArgs e)
    {
      QlmServerUtils.QlmProduct qlmProduct = GetSelectedProduct();
      if (qlmProduct == null)
        return;
      foreach (QlmLicenseLib.QlmFeatureInfo qlmFeatureInfo in qlmProduct.Features)
        qlmFeatureInfo.Selected = false;
      gridControl1.RefreshDataSource();
    }

    private void groupControlGenSettings_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Returns the selected item as a product, or null when nothing is selected. If the cast fails,
    /// it looks the product up by the item's text in the product manager.
    /// </summary>
    private QlmServerUtils.QlmProduct GetSelectedProduct()
    {
      QlmServerUtils.QlmProduct qlmProduct = (QlmServerUtils.QlmProduct) null;
      try
      {
        if (cmbProduct.SelectedItem == null)
          return (QlmServerUtils.QlmProduct) null;
        qlmProduct = (QlmServerUtils.QlmProduct)cmbProduct.SelectedItem;
      }
      catch
      {
      }
      if (qlmProduct == null)
      {
        string selectedItem = cmbProduct.SelectedItem.ToString();
        qlmProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(selectedItem);
      }
      return qlmProduct;
    }

    /// <summary>
    /// PostEditor commits the check box value to the bound feature as soon as it is clicked,
    /// instead of when the cell loses focus.
    /// </summary>
    private void repositoryItemCheckEdit1_Changed(object sender, EventArgs e)
    {
      gridView1.PostEditor();
    }

    /// <summary>
    /// Releases the component container, and with it the tool tip controller and error provider,
    /// before the base form cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates, places and wires every control. Each BeginInit and SuspendLayout at the start pairs
    /// with an EndInit and ResumeLayout at the end, so layout runs once after all properties are
    /// set.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var componentResourceManager = new QlmControls.PlaceholderComponentResourceManager(typeof(GenerateKeysFrm));
      toolTipController = new DevExpress.Utils.ToolTipController(components);
      rbActivation = new RadioButton();
      rbEvaluate = new RadioButton();
      lblTitle = new Label();
      pnlTop = new PanelControl();
      label1 = new Label();
      picLogo = new PictureBox();
      errorProvider = new ErrorProvider(components);
      groupControl3 = new DevExpress.XtraEditors.GroupControl();
      lblLicenseType = new DevExpress.XtraEditors.LabelControl();
      txtEditInfo = new TextEdit();
      spinMaxUsedCodes = new SpinEdit();
      cmbLicenseType = new ComboBoxEdit();
      spinNumUsers = new SpinEdit();
      cmbVersion = new ComboBoxEdit();
      lblNumUsers = new LabelControl();
      lblVersion = new LabelControl();
      lblNumKeys = new LabelControl();
      groupControl2 = new DevExpress.XtraEditors.GroupControl();
      gridControl1 = new DevExpress.XtraGrid.GridControl();
      gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      gridColumnFeature = new DevExpress.XtraGrid.Columns.GridColumn();
      gridColumnCode = new DevExpress.XtraGrid.Columns.GridColumn();
      gridColumnQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
      cmbProduct = new ComboBoxEdit();
      lblProduct = new LabelControl();
      cbAllowMajMinVers = new CheckEdit();
      cbAllowCopy = new CheckEdit();
      txtEditEvalStartDate = new DevExpress.XtraEditors.DateEdit();
      spinMajorVersion = new SpinEdit();
      lblDaysLeft = new LabelControl();
      memoEditOutput = new DevExpress.XtraEditors.MemoEdit();
      layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
      groupControlOutput = new DevExpress.XtraEditors.GroupControl();
      groupControlSelection = new DevExpress.XtraEditors.GroupControl();
      groupControlGenSettings = new DevExpress.XtraEditors.GroupControl();
      layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      layoutControlItem2 = new LayoutControlItem();
      layoutControlItem4 = new LayoutControlItem();
      layoutControlItem7 = new LayoutControlItem();
      layoutControlItem8 = new LayoutControlItem();
      layoutControlItem9 = new LayoutControlItem();
      layoutControlItem1 = new LayoutControlItem();
      splitterItem1 = new SplitterItem();
      ((System.ComponentModel.ISupportInitialize)pnlTop).BeginInit();
      pnlTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
      ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
      ((System.ComponentModel.ISupportInitialize)groupControl3).BeginInit();
      groupControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)txtEditInfo.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spinMaxUsedCodes.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cmbLicenseType.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spinNumUsers.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cmbVersion.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
      groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cmbProduct.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cbAllowMajMinVers.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cbAllowCopy.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)txtEditEvalStartDate.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)txtEditEvalStartDate.Properties.CalendarTimeProperties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spinMajorVersion.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)memoEditOutput.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
      layoutControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)groupControlOutput).BeginInit();
      groupControlOutput.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)groupControlSelection).BeginInit();
      groupControlSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)groupControlGenSettings).BeginInit();
      groupControlGenSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
      ((System.ComponentModel.ISupportInitialize)splitterItem1).BeginInit();
      SuspendLayout();
      // 
      // toolTipController
      // 
      toolTipController.AllowHtmlText = true;
      toolTipController.Appearance.BackColor = Color.White;
      toolTipController.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
      toolTipController.Appearance.Options.UseBackColor = true;
      toolTipController.AppearanceTitle.BackColor = Color.White;
      toolTipController.AppearanceTitle.ForeColor = Color.FromArgb(64, 64, 64);
      toolTipController.AppearanceTitle.Options.UseBackColor = true;
      toolTipController.AutoPopDelay = 30000;
      toolTipController.KeepWhileHovered = true;
      toolTipController.Rounded = true;
      toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // rbActivation
      // 
      rbActivation.Checked = true;
      rbActivation.Location = new Point(23, 60);
      rbActivation.Name = StringTable.GetString2(11898);
      rbActivation.Size = new Size(187, 26);
      rbActivation.TabIndex = 28;
      rbActivation.TabStop = true;
      rbActivation.Text = StringTable.GetString2(11887);
      toolTipController.SetTitle(rbActivation, StringTable.GetString2(16884));
      toolTipController.SetToolTip(rbActivation, StringTable.GetString2(16848));
      rbActivation.UseVisualStyleBackColor = false;
      rbActivation.CheckedChanged += new EventHandler(rbActivation_CheckedChanged);
      rbActivation.Validated += new EventHandler(rbActivation_Changed);
      // 
      // rbEvaluate
      // 
      rbEvaluate.Location = new Point(23, 32);
      rbEvaluate.Name = StringTable.GetString2(16645);
      rbEvaluate.Size = new Size(140, 26);
      rbEvaluate.TabIndex = 18;
      rbEvaluate.Text = StringTable.GetString2(24311);
      toolTipController.SetTitle(rbEvaluate, StringTable.GetString2(24278));
      toolTipController.SetToolTip(rbEvaluate, StringTable.GetString2(24137));
      rbEvaluate.Validated += new EventHandler(rbEvaluate_Changed);
      // 
      // lblTitle
      // 
      lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      lblTitle.Location = new Point(52, 5);
      lblTitle.Name = StringTable.GetString2(24071);
      lblTitle.Size = new Size(671, 29);
      lblTitle.TabIndex = 0;
      lblTitle.Text = StringTable.GetString2(24547);
      // 
      // pnlTop
      // 
      pnlTop.Appearance.BackColor = Color.White;
      pnlTop.Appearance.Options.UseBackColor = true;
      pnlTop.Controls.Add(label1);
      pnlTop.Controls.Add(picLogo);
      pnlTop.Controls.Add(lblTitle);
      pnlTop.Location = new Point(15, 15);
      pnlTop.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
      pnlTop.Name = StringTable.GetString2(2901);
      pnlTop.Size = new Size(735, 64);
      pnlTop.TabIndex = 49;
      // 
      // label1
      // 
      label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      label1.Location = new Point(51, 39);
      label1.Name = StringTable.GetString2(2835);
      label1.Size = new Size(671, 27);
      label1.TabIndex = 8;
      label1.Text = StringTable.GetString2(7841);
      // 
      // picLogo
      // 
      picLogo.Image = DrameTix.Properties.Resources.AppIcon;
      picLogo.Location = new Point(6, 6);
      picLogo.Name = StringTable.GetString2(7693);
      picLogo.Size = new Size(45, 35);
      picLogo.TabIndex = 7;
      picLogo.TabStop = false;
      // 
      // errorProvider
      // 
      errorProvider.ContainerControl = this;
      // 
      // groupControl3
      // 
      groupControl3.Controls.Add(lblLicenseType);
      groupControl3.Controls.Add(txtEditInfo);
      groupControl3.Controls.Add(spinMaxUsedCodes);
      groupControl3.Controls.Add(cmbLicenseType);
      groupControl3.Controls.Add(spinNumUsers);
      groupControl3.Controls.Add(cmbVersion);
      groupControl3.Controls.Add(lblNumUsers);
      groupControl3.Controls.Add(lblVersion);
      groupControl3.Controls.Add(lblNumKeys);
      groupControl3.Location = new Point(387, 150);
      groupControl3.Name = StringTable.GetString2(24416);
      groupControl3.Size = new Size(366, 209);
      groupControl3.TabIndex = 35;
      groupControl3.Text = StringTable.GetString2(62124);
      // 
      // lblLicenseType
      // 
      lblLicenseType.Location = new Point(13, 115);
      lblLicenseType.Name = StringTable.GetString2(24355);
      lblLicenseType.Size = new Size(66, 13);
      lblLicenseType.TabIndex = 39;
      lblLicenseType.Text = StringTable.GetString2(24326);
      lblLicenseType.Tag = StringTable.GetString2(20995);
      lblLicenseType.ToolTip = StringTable.GetString2(16422);
      // 
      // txtEditInfo
      // 
      txtEditInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      txtEditInfo.Location = new Point(228, 130);
      txtEditInfo.Name = StringTable.GetString2(4577);
      txtEditInfo.Size = new Size(133, 20);
      txtEditInfo.TabIndex = 36;
      txtEditInfo.Tag = StringTable.GetString2(4555);
      // 
      // spinMaxUsedCodes
      // 
      spinMaxUsedCodes.EditValue = new decimal(new int[4] { 1, 0, 0, 0 });
      spinMaxUsedCodes.Location = new Point(228, 60);
      spinMaxUsedCodes.Name = StringTable.GetString2(12024);
      spinMaxUsedCodes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      spinMaxUsedCodes.Properties.DisplayFormat.FormatString = StringTable.GetString2(46164);
      spinMaxUsedCodes.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      spinMaxUsedCodes.Properties.EditFormat.FormatString = StringTable.GetString2(46164);
      spinMaxUsedCodes.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      spinMaxUsedCodes.Properties.IsFloatValue = false;
      spinMaxUsedCodes.Properties.Mask.EditMask = StringTable.GetString2(12000);
      spinMaxUsedCodes.Size = new Size(62, 20);
      spinMaxUsedCodes.TabIndex = 38;
      spinMaxUsedCodes.Validated += new EventHandler(spinMaxUsedCodes_Changed);
      // 
      // cmbLicenseType
      // 
      cmbLicenseType.Location = new Point(13, 130);
      cmbLicenseType.Name = StringTable.GetString2(11996);
      cmbLicenseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      cmbLicenseType.Properties.Sorted = true;
      cmbLicenseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cmbLicenseType.Size = new Size(176, 20);
      cmbLicenseType.TabIndex = 36;
      cmbLicenseType.Tag = StringTable.GetString2(4555);
      cmbLicenseType.ToolTip = StringTable.GetString2(20696);
      cmbLicenseType.SelectedIndexChanged += new EventHandler(cmbLicenseType_SelectedIndexChanged);
      cmbLicenseType.Validated += new EventHandler(cmbLicenseType_Changed);
      // 
      // spinNumUsers
      // 
      spinNumUsers.EditValue = new decimal(new int[4] { 1, 0, 0, 0 });
      spinNumUsers.Location = new Point(228, 30);
      spinNumUsers.Name = StringTable.GetString2(21298);
      spinNumUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      spinNumUsers.Properties.IsFloatValue = false;
      spinNumUsers.Properties.MaxValue = new decimal(new int[4] { 65535, 0, 0, 0 });
      spinNumUsers.Size = new Size(62, 20);
      spinNumUsers.TabIndex = 37;
      spinNumUsers.Validated += new EventHandler(spinNumUsers_Changed);
      // 
      // cmbVersion
      // 
      cmbVersion.Location = new Point(228, 90);
      cmbVersion.Name = StringTable.GetString2(21346);
      cmbVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      cmbVersion.Properties.Sorted = true;
      cmbVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cmbVersion.Size = new Size(62, 20);
      cmbVersion.TabIndex = 36;
      cmbVersion.SelectedIndexChanged += new EventHandler(cmbVersion_SelectedIndexChanged);
      // 
      // lblNumUsers
      // 
      lblNumUsers.Location = new Point(13, 33);
      lblNumUsers.Name = StringTable.GetString2(15339);
      lblNumUsers.Size = new Size(147, 13);
      lblNumUsers.TabIndex = 30;
      lblNumUsers.Text = StringTable.GetString2(15322);
      lblNumUsers.Tag = StringTable.GetString2(14057);
      lblNumUsers.ToolTip = StringTable.GetString2(13879);
      // 
      // lblVersion
      // 
      lblVersion.Location = new Point(13, 90);
      lblVersion.Name = StringTable.GetString2(17429);
      lblVersion.Size = new Size(74, 13);
      lblVersion.TabIndex = 32;
      lblVersion.Text = StringTable.GetString2(17201);
      lblVersion.Tag = StringTable.GetString2(16608);
      lblVersion.ToolTip = StringTable.GetString2(16422);
      // 
      // lblNumKeys
      // 
      lblNumKeys.Location = new Point(13, 60);
      lblNumKeys.Name = StringTable.GetString2(16397);
      lblNumKeys.Size = new Size(174, 13);
      lblNumKeys.TabIndex = 31;
      lblNumKeys.Text = StringTable.GetString2(51285);
      lblNumKeys.Tag = componentResourceManager.GetString(StringTable.GetString2(51242));
      lblNumKeys.ToolTip = StringTable.GetString2(51203);
      // 
      // groupControl2
      // 
      groupControl2.Controls.Add(gridControl1);
      groupControl2.Location = new Point(12, 373);
      groupControl2.Name = StringTable.GetString2(51666);
      groupControl2.Size = new Size(371, 191);
      groupControl2.TabIndex = 35;
      groupControl2.Text = StringTable.GetString2(49404);
      // 
      // gridControl1
      // 
      gridControl1.Dock = DockStyle.Fill;
      gridControl1.Location = new Point(2, 23);
      gridControl1.MainView = gridView1;
      gridControl1.Name = StringTable.GetString2(61077);
      gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1 });
      gridControl1.Size = new Size(367, 166);
      gridControl1.TabIndex = 40;
      gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
      // 
      // gridView1
      // 
      gridView1.Appearance.Empty.BackColor = SystemColors.Window;
      gridView1.Appearance.Empty.ForeColor = SystemColors.WindowText;
      gridView1.Appearance.Empty.Options.UseBackColor = true;
      gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumnFeature, gridColumnCode, gridColumnQuantity });
      gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      gridView1.GridControl = gridControl1;
      gridView1.Name = StringTable.GetString2(11453);
      gridView1.OptionsView.ShowGroupPanel = false;
      gridView1.OptionsView.ShowIndicator = false;
      gridView1.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(gridColumnCode, DevExpress.Data.ColumnSortOrder.Ascending), new GridColumnSortInfo(gridColumnQuantity, DevExpress.Data.ColumnSortOrder.Ascending) });
      // 
      // gridColumn1
      // 
      gridColumn1.Caption = StringTable.GetString2(11438);
      gridColumn1.ColumnEdit = repositoryItemCheckEdit1;
      gridColumn1.FieldName = StringTable.GetString2(11293);
      gridColumn1.Name = StringTable.GetString2(11286);
      gridColumn1.Visible = true;
      gridColumn1.VisibleIndex = 0;
      gridColumn1.Width = 30;
      // 
      // repositoryItemCheckEdit1
      // 
      repositoryItemCheckEdit1.AutoHeight = false;
      repositoryItemCheckEdit1.Caption = StringTable.GetString2(11681);
      repositoryItemCheckEdit1.Name = StringTable.GetString2(10811);
      repositoryItemCheckEdit1.CheckedChanged += new EventHandler(repositoryItemCheckEdit1_Changed);
      // 
      // gridColumnFeature
      // 
      gridColumnFeature.Caption = StringTable.GetString2(10783);
      gridColumnFeature.FieldName = StringTable.GetString2(10783);
      gridColumnFeature.Name = StringTable.GetString2(65198);
      gridColumnFeature.OptionsColumn.AllowEdit = false;
      gridColumnFeature.OptionsColumn.AllowFocus = false;
      gridColumnFeature.Visible = true;
      gridColumnFeature.VisibleIndex = 1;
      gridColumnFeature.Width = 200;
      // 
      // gridColumnCode
      // 
      gridColumnCode.Caption = StringTable.GetString2(65170);
      gridColumnCode.FieldName = StringTable.GetString2(65170);
      gridColumnCode.Name = StringTable.GetString2(65152);
      gridColumnCode.OptionsColumn.AllowEdit = false;
      gridColumnCode.OptionsColumn.AllowFocus = false;
      gridColumnCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      gridColumnCode.Visible = true;
      gridColumnCode.VisibleIndex = 2;
      gridColumnCode.Width = 80;
      // 
      // gridColumnQuantity
      // 
      gridColumnQuantity.Caption = StringTable.GetString2(62772);
      gridColumnQuantity.FieldName = StringTable.GetString2(62775);
      gridColumnQuantity.Name = StringTable.GetString2(62736);
      gridColumnQuantity.OptionsColumn.AllowEdit = false;
      gridColumnQuantity.OptionsColumn.AllowFocus = false;
      gridColumnQuantity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      gridColumnQuantity.Visible = true;
      gridColumnQuantity.VisibleIndex = 3;
      gridColumnQuantity.Width = 80;
      // 
      // cmbProduct
      // 
      cmbProduct.Location = new Point(100, 18);
      cmbProduct.Name = StringTable.GetString2(37132);
      cmbProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      cmbProduct.Properties.Sorted = true;
      cmbProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cmbProduct.Size = new Size(268, 20);
      cmbProduct.TabIndex = 33;
      cmbProduct.SelectedIndexChanged += new EventHandler(cmbProduct_SelectedIndexChanged);
      // 
      // lblProduct
      // 
      lblProduct.Location = new Point(12, 21);
      lblProduct.Name = StringTable.GetString2(41296);
      lblProduct.Size = new Size(71, 13);
      lblProduct.TabIndex = 29;
      lblProduct.Text = StringTable.GetString2(49121);
      // 
      // cbAllowMajMinVers
      // 
      cbAllowMajMinVers.Location = new Point(55, 120);
      cbAllowMajMinVers.Name = StringTable.GetString2(49077);
      cbAllowMajMinVers.Properties.Caption = StringTable.GetString2(49061);
      cbAllowMajMinVers.Size = new Size(75, 20);
      cbAllowMajMinVers.TabIndex = 40;
      cbAllowMajMinVers.Tag = StringTable.GetString2(7657);
      cbAllowMajMinVers.ToolTip = StringTable.GetString2(7540);
      cbAllowMajMinVers.CheckedChanged += new EventHandler(cbAllowMajMinVers_CheckedChanged);
      // 
      // cbAllowCopy
      // 
      cbAllowCopy.Location = new Point(55, 90);
      cbAllowCopy.Name = StringTable.GetString2(4888);
      cbAllowCopy.Properties.Caption = StringTable.GetString2(4339);
      cbAllowCopy.Size = new Size(75, 20);
      cbAllowCopy.TabIndex = 36;
      cbAllowCopy.Tag = StringTable.GetString2(4321);
      cbAllowCopy.ToolTip = StringTable.GetString2(4211);
      cbAllowCopy.CheckedChanged += new EventHandler(cbAllowCopy_CheckedChanged);
      // 
      // txtEditEvalStartDate
      // 
      txtEditEvalStartDate.EditValue = new DateTime(2013, 9, 16, 0, 56, 43, 0);
      txtEditEvalStartDate.Location = new Point(161, 119);
      txtEditEvalStartDate.Name = StringTable.GetString2(4178);
      txtEditEvalStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      txtEditEvalStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      txtEditEvalStartDate.Size = new Size(79, 20);
      txtEditEvalStartDate.TabIndex = 39;
      txtEditEvalStartDate.Validated += new EventHandler(txtEditEvalStartDate_Changed);
      // 
      // spinMajorVersion
      // 
      spinMajorVersion.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
      spinMajorVersion.Location = new Point(161, 90);
      spinMajorVersion.Name = StringTable.GetString2(46183);
      spinMajorVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      spinMajorVersion.Properties.DisplayFormat.FormatString = StringTable.GetString2(46164);
      spinMajorVersion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      spinMajorVersion.Properties.EditFormat.FormatString = StringTable.GetString2(46164);
      spinMajorVersion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      spinMajorVersion.Size = new Size(77, 20);
      spinMajorVersion.TabIndex = 36;
      spinMajorVersion.Validated += new EventHandler(spinMajorVersion_Changed);
      // 
      // lblDaysLeft
      // 
      lblDaysLeft.Location = new Point(244, 94);
      lblDaysLeft.Name = StringTable.GetString2(46167);
      lblDaysLeft.Size = new Size(104, 13);
      lblDaysLeft.TabIndex = 33;
      lblDaysLeft.Text = StringTable.GetString2(45421);
      // 
      // memoEditOutput
      // 
      memoEditOutput.Dock = DockStyle.Fill;
      memoEditOutput.Location = new Point(2, 23);
      memoEditOutput.Name = StringTable.GetString2(45390);
      memoEditOutput.Size = new Size(362, 166);
      memoEditOutput.TabIndex = 2;
      // 
      // layoutControl1
      // 
      layoutControl1.Controls.Add(groupControlOutput);
      layoutControl1.Controls.Add(groupControl3);
      layoutControl1.Controls.Add(groupControlSelection);
      layoutControl1.Controls.Add(groupControl2);
      layoutControl1.Controls.Add(pnlTop);
      layoutControl1.Controls.Add(groupControlGenSettings);
      layoutControl1.Dock = DockStyle.Fill;
      layoutControl1.Location = new Point(0, 0);
      layoutControl1.Name = StringTable.GetString2(61038);
      layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2180, 660, 676, 537);
      layoutControl1.Root = layoutControlGroup1;
      layoutControl1.Size = new Size(765, 576);
      layoutControl1.TabIndex = 54;
      layoutControl1.Text = StringTable.GetString2(61038);
      // 
      // groupControlOutput
      // 
      groupControlOutput.Controls.Add(memoEditOutput);
      groupControlOutput.Location = new Point(387, 373);
      groupControlOutput.Name = StringTable.GetString2(61021);
      groupControlOutput.Size = new Size(366, 191);
      groupControlOutput.TabIndex = 56;
      groupControlOutput.Text = StringTable.GetString2(61003);
      // 
      // groupControlSelection
      // 
      groupControlSelection.Controls.Add(cbAllowMajMinVers);
      groupControlSelection.Controls.Add(lblDaysLeft);
      groupControlSelection.Controls.Add(txtEditEvalStartDate);
      groupControlSelection.Controls.Add(rbActivation);
      groupControlSelection.Controls.Add(spinMajorVersion);
      groupControlSelection.Controls.Add(cbAllowCopy);
      groupControlSelection.Controls.Add(rbEvaluate);
      groupControlSelection.Location = new Point(12, 150);
      groupControlSelection.Name = StringTable.GetString2(8167);
      groupControlSelection.Size = new Size(371, 209);
      groupControlSelection.TabIndex = 55;
      groupControlSelection.Text = StringTable.GetString2(8132);
      // 
      // groupControlGenSettings
      // 
      groupControlGenSettings.Anchor = AnchorStyles.None;
      groupControlGenSettings.Controls.Add(cmbProduct);
      groupControlGenSettings.Controls.Add(lblProduct);
      groupControlGenSettings.Location = new Point(15, 89);
      groupControlGenSettings.Name = StringTable.GetString2(8100);
      groupControlGenSettings.ShowCaption = false;
      groupControlGenSettings.Size = new Size(735, 54);
      groupControlGenSettings.TabIndex = 0;
      groupControlGenSettings.Text = StringTable.GetString2(8079);
      groupControlGenSettings.Paint += new PaintEventHandler(groupControlGenSettings_Paint);
      // 
      // layoutControlGroup1
      // 
      layoutControlGroup1.CustomizationFormText = StringTable.GetString2(8038);
      layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      layoutControlGroup1.GroupBordersVisible = false;
      layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem4, layoutControlItem7, layoutControlItem8, layoutControlItem9, layoutControlItem1, splitterItem1 });
      layoutControlGroup1.Name = StringTable.GetString2(8038);
      layoutControlGroup1.Size = new Size(765, 576);
      // 
      // layoutControlItem2
      // 
      layoutControlItem2.Control = groupControlGenSettings;
      layoutControlItem2.CustomizationFormText = StringTable.GetString2(8079);
      layoutControlItem2.Location = new Point(0, 74);
      layoutControlItem2.Name = StringTable.GetString2(11851);
      layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
      layoutControlItem2.Size = new Size(745, 64);
      layoutControlItem2.Text = StringTable.GetString2(8079);
      layoutControlItem2.TextSize = new Size(0, 0);
      layoutControlItem2.TextVisible = false;
      // 
      // layoutControlItem4
      // 
      layoutControlItem4.Control = pnlTop;
      layoutControlItem4.CustomizationFormText = StringTable.GetString2(12048);
      layoutControlItem4.Location = new Point(0, 0);
      layoutControlItem4.MinSize = new Size(259, 30);
      layoutControlItem4.Name = StringTable.GetString2(11828);
      layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
      layoutControlItem4.Size = new Size(745, 74);
      layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      layoutControlItem4.TextSize = new Size(0, 0);
      layoutControlItem4.TextVisible = false;
      // 
      // layoutControlItem7
      // 
      layoutControlItem7.Control = groupControlSelection;
      layoutControlItem7.CustomizationFormText = StringTable.GetString2(11252);
      layoutControlItem7.Location = new Point(0, 138);
      layoutControlItem7.MinSize = new Size(253, 24);
      layoutControlItem7.Name = StringTable.GetString2(11109);
      layoutControlItem7.Size = new Size(375, 213);
      layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      layoutControlItem7.Text = StringTable.GetString2(8132);
      layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
      layoutControlItem7.TextSize = new Size(0, 0);
      layoutControlItem7.TextVisible = false;
      // 
      // layoutControlItem8
      // 
      layoutControlItem8.Control = groupControl2;
      layoutControlItem8.CustomizationFormText = StringTable.GetString2(15019);
      layoutControlItem8.Location = new Point(0, 361);
      layoutControlItem8.MinSize = new Size(233, 24);
      layoutControlItem8.Name = StringTable.GetString2(14982);
      layoutControlItem8.Size = new Size(375, 195);
      layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      layoutControlItem8.Text = StringTable.GetString2(49404);
      layoutControlItem8.TextSize = new Size(0, 0);
      layoutControlItem8.TextVisible = false;
      // 
      // layoutControlItem9
      // 
      layoutControlItem9.Control = groupControl3;
      layoutControlItem9.CustomizationFormText = StringTable.GetString2(62198);
      layoutControlItem9.Location = new Point(375, 138);
      layoutControlItem9.MinSize = new Size(253, 24);
      layoutControlItem9.Name = StringTable.GetString2(62169);
      layoutControlItem9.Size = new Size(370, 213);
      layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      layoutControlItem9.Text = StringTable.GetString2(62124);
      layoutControlItem9.TextSize = new Size(0, 0);
      layoutControlItem9.TextVisible = false;
      // 
      // layoutControlItem1
      // 
      layoutControlItem1.Control = groupControlOutput;
      layoutControlItem1.Location = new Point(375, 361);
      layoutControlItem1.Name = StringTable.GetString2(62004);
      layoutControlItem1.Size = new Size(370, 195);
      layoutControlItem1.TextSize = new Size(0, 0);
      layoutControlItem1.TextVisible = false;
      // 
      // splitterItem1
      // 
      splitterItem1.AllowHotTrack = true;
      splitterItem1.Location = new Point(0, 351);
      splitterItem1.Name = StringTable.GetString2(2963);
      splitterItem1.Size = new Size(745, 10);
      // 
      // GenerateKeysFrm
      // 
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(765, 576);
      Controls.Add(layoutControl1);
      Name = StringTable.GetString2(8027);
      Text = StringTable.GetString2(8027);
      FormClosed += new FormClosedEventHandler(GenerateKeysFrm_FormClosed);
      Load += new EventHandler(GenerateKeysFrm_Load);
      FormClosing += GenerateKeysFrm_SaveSettings;
      Shown += new EventHandler(OnFormEvent);
      ((System.ComponentModel.ISupportInitialize)pnlTop).EndInit();
      pnlTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
      ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
      ((System.ComponentModel.ISupportInitialize)groupControl3).EndInit();
      groupControl3.ResumeLayout(false);
      groupControl3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)txtEditInfo.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)spinMaxUsedCodes.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)cmbLicenseType.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)spinNumUsers.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)cmbVersion.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
      groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
      ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
      ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
      ((System.ComponentModel.ISupportInitialize)cmbProduct.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)cbAllowMajMinVers.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)cbAllowCopy.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)txtEditEvalStartDate.Properties.CalendarTimeProperties).EndInit();
      ((System.ComponentModel.ISupportInitialize)txtEditEvalStartDate.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)spinMajorVersion.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)memoEditOutput.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
      layoutControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)groupControlOutput).EndInit();
      groupControlOutput.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)groupControlSelection).EndInit();
      groupControlSelection.ResumeLayout(false);
      groupControlSelection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)groupControlGenSettings).EndInit();
      groupControlGenSettings.ResumeLayout(false);
      groupControlGenSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
      ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
      ((System.ComponentModel.ISupportInitialize)splitterItem1).EndInit();
      ResumeLayout(false);
    }

    /// <summary>
    /// An entry in the license-type combo that pairs a display text with a license type; ToString
    /// returns the text that is shown.
    /// </summary>
    internal class LicenseChoice : IComparable
    {
      public string DisplayText;
      public QlmLicenseLib.ELicenseType LicenseType;

      public override string ToString()
      {
        return DisplayText;
      }

      public int CompareTo(object other)
      {
        // Compares entries by their display text, not by license type; other must be non-null,
        // since ToString is called on it.
        return Comparer.Default.Compare(ToString(), other.ToString());
      }
    }
  }
}
