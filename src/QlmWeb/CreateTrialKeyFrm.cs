/*
 * A dialog that builds license keys for a chosen product and shows them as grouped text. The
 * constructor fills the product combo with valid products from QlmApp.productMgr, binds the chosen
 * product's features to a check grid and loads the license-type choice. Load then restores trial
 * days, counts, version and feature masks from Properties.Settings, and hiding the form writes
 * them back. UpdateControls keeps the expiry editors and the computer-name box enabled to match
 * the radios, check boxes and license type, and reruns on their changes. The create button reads
 * every control, checks version and computer name, configures one QlmLicense with the product's
 * keys and asks it for the requested number of keys, splitting each into fixed-length segments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;

namespace QlmWeb
{
    /// <summary>
    /// Feature choices live on the QlmProduct objects themselves, so ticks made for one product
    /// stay on that object when another product is picked and then picked again.
    /// </summary>
    public class CreateTrialKeyFrm : DevExpress.XtraEditors.XtraForm
    {
        private const string m_strFormName = "KeysFrm";

        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.RadioButton radLicTrial;
        private System.Windows.Forms.RadioButton radLicPermanent;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private System.Windows.Forms.PictureBox pictureHeader;
        /// <summary>
        /// Cleared at the start of each create click and set on cbVersion or textComputerName when
        /// its check fails.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DevExpress.XtraEditors.ComboBoxEdit cbProduct;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.LabelControl lblNumKeys;
        private DevExpress.XtraEditors.LabelControl lblNumLicenses;
        private DevExpress.XtraEditors.LabelControl lblProduct;
        private DevExpress.XtraEditors.LabelControl lblDays;
        private DevExpress.XtraEditors.GroupControl grpFeatures;
        private DevExpress.XtraGrid.GridControl gridProductFeatures;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFeatures;
        private DevExpress.XtraGrid.Columns.GridColumn colFeature;
        private DevExpress.XtraGrid.Columns.GridColumn colFeatureSetId;
        private DevExpress.XtraGrid.Columns.GridColumn colFeatureId;
        private DevExpress.XtraEditors.GroupControl grpKeyOptions;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Holds all generated keys as one string, replaced on every create click and read by
        /// btnCopyToClipboard_Click.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoResult;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        /// <summary>
        /// Sorted, with typing disabled; its text is parsed as a System.Version when keys are
        /// created, so it must hold a dotted numeric version.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbVersion;
        private DevExpress.XtraEditors.ComboBoxEdit cbLicenseType;
        private DevExpress.XtraEditors.SpinEdit spinExpDays;
        private DevExpress.XtraEditors.DateEdit dteExpDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraEditors.TextEdit textComputerName;
        private DevExpress.XtraEditors.SpinEdit spinNumKeys;
        /// <summary>
        /// The designer caps this at 65535, and key creation raises a value of zero to one.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinNumLicenses;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemHeader;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.CheckEdit chkExpDate;
        private DevExpress.XtraEditors.CheckEdit chkExpDays;
        private DevExpress.XtraEditors.GroupControl grpLicenseKind;
        private DevExpress.XtraEditors.GroupControl grpProduct;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemProduct;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemLicenseKind;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemFeatures;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemKeyOptions;
        private DevExpress.XtraEditors.GroupControl grpLicenseType;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemLicenseType;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemResult;
        private DevExpress.XtraEditors.SimpleButton btnCreateNewKeys;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCreate;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupButtons;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        /// <summary>
        /// Not read since UpdateControls checks the activation type itself.
        /// </summary>
        private QlmLicense m_qlmLicense = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
        
        public CreateTrialKeyFrm()
        {
		    // Order matters: LoadProducts must fill cbProduct before a default index is chosen and
		    // the grid bound. The license choices come last, so the UpdateControls run inside
		    // LoadProducts finds no license type and leaves the computer-name box as designed.
		    try {
			    InitializeComponent();
                LoadProducts();
                cbProduct.Refresh();
                // Index 0 of the sorted list when any product exists, else -1. If the index
                // actually changes, cbProduct_SelectedIndexChanged also runs and binds the grid.
                cbProduct.SelectedIndex = GetDefaultProductIndex();
                // With an empty product list SelectedItem is null, so this throws into the catch
                // below, which logs it and leaves the remaining steps undone.
                FillFeatureGrid((QlmServerUtils.QlmProduct)cbProduct.SelectedItem);
                LoadLicenseChoices();
		    }
		    catch(Exception ex) {
			    PelreBex.TelroNex.m_evtLog.WriteException(ex, 15, StringTable.GetString2(473627));
		    }
        }

        /// <summary>
        /// Rebuilds the product combo and returns true on success; any exception is swallowed and
        /// shows up only as the false result.
        /// </summary>
        protected bool LoadProducts()
        {
            bool bSuccess = false;	// until proven otherwise

            try {

                // Captured before Clear so the same product can be reselected once the list is
                // rebuilt.
                QlmProduct selProduct = WorkingProduct();

                cbProduct.Properties.Items.Clear();

                foreach (QlmProduct P in QlmApp.productMgr.Products.Values)
                {
                    if (P.Status == QlmProduct.EProductStatus.Valid)	// deleted products are left out
                    {
                        cbProduct.Properties.Items.Add( P );
                    }
                }

                // The remembered product may no longer be known to the manager, in which case the
                // first sorted entry is chosen instead.
                if ( selProduct != null && QlmApp.productMgr.ProductExists ( selProduct ) == true )
                    cbProduct.SelectedItem = selProduct;
                else
                    cbProduct.SelectedIndex = (0);

                // Trial is set here, but the Load handler later resets the kind from saved
                // settings.
                radLicTrial.Checked = true;

                UpdateControls();

                bSuccess = true;
            }
            catch (Exception )
            {
            }
            return bSuccess;
        }

        /// <summary>
        /// Adds one generic permanent KeyItem and selects it, so later reads of
        /// cbLicenseType.SelectedItem find that entry.
        /// </summary>
        private void LoadLicenseChoices()
        {
            try {
                KeyItem ks = new KeyItem();
                ks.DisplayName = StringTable.GetString2(473864);
                ks.LicenseType = ELicenseType.PermanentGeneric;		// permanent
                cbLicenseType.Properties.Items.Add( ks );

                cbLicenseType.SelectedIndex = 0;
            }
            catch(Exception ex) {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(474025), 10, StringTable.GetString2(473962));
            }
        }

        /// <summary>
        /// Runs after the constructor. It starts from permanent and switches to trial only when a
        /// positive day count was saved; SaveSettings stores -1 when the days box is off. It then
        /// restores counts, version and features before a single UpdateControls pass.
        /// </summary>
        private void CreateTrialKeyFrm_Load(object sender, EventArgs e)
        {
            CheckProductSelection();

            radLicPermanent.Checked = true;

            if (Properties.Settings.Default.TrialDays > 0)
            {
                chkExpDays.Checked = true;
                spinExpDays.Value = Properties.Settings.Default.TrialDays;
                radLicTrial.Checked = true;
            }

            spinNumLicenses.Value = Properties.Settings.Default.TrialNumLicenses;
            spinNumKeys.Value = Properties.Settings.Default.TrialNumKeys;
            cbVersion.Text = Properties.Settings.Default.TrialVersion;

            // Relies on the product chosen in the constructor; with none selected,
            // SetSelectedFeatures returns without change.
            SetSelectedFeatures(Properties.Settings.Default.TrialFeatures);

            UpdateControls();
        }

        /// <summary>
        /// Selects the working product's features from a "set:mask;set:mask" string.
        /// </summary>
        private void SetSelectedFeatures(string features)
        {
            QlmProduct product = WorkingProduct();
            if (product == null)
                return;
            // Each array index is a feature-set number and its value is that set's bit mask,
            // applied one set at a time.
            int[] masks = QlmProduct.GetSelectedFeatures(features);
            for (int featureSet = 0; featureSet < masks.Length; featureSet++)
                product.SelectFeatures(featureSet, masks[featureSet]);
        }

        /// <summary>
        /// Turns the working product's Selected flags into the same bitmask string
        /// SetSelectedFeatures reads, or an empty string with no product. It feeds both saved
        /// settings and key creation.
        /// </summary>
        private string GetSelectedFeatures()
        {
            return WorkingProduct() == null ? string.Empty : QlmProduct.GetSelectedFeaturesBitmaskString(new BindingList<QlmFeatureInfo>(WorkingProduct().Features));
        }

        /// <summary>
        /// Writes the requested keys into memoResult. A failed check sets errorProvider on the
        /// editor, shows a message and returns with the box empty. Exceptions from version parsing
        /// or key creation are logged and also leave it empty.
        /// </summary>
        private void btnCreateNewKeys_Click(object sender, EventArgs e)
        {
            // The expired and invalid messages only warn; creation goes on after either is shown.
            if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseExpired)
            {
                string sExpired = String.Format(StringTable.GetString2(472192), PelreBex.TelroNex.PRODUCT_NAME);
                MessageBox.Show( this, sExpired, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }

            if ( PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseInvalid )
            {
                string sInvalid = string.Format( StringTable.GetString2 ( 474052 ), PelreBex.TelroNex.PRODUCT_NAME );
                MessageBox.Show( this, sInvalid, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }

            memoResult.Text = "";

            errorProvider.Clear();

            if (cbProduct.SelectedIndex != -1)
            {
                QlmProduct selProduct = (QlmProduct)cbProduct.Properties.Items[cbProduct.SelectedIndex];
                if (selProduct != null)
                {
                    string sProdID = selProduct.VendorProductID;
                    string sProdName = selProduct.Name;
                    string sProdLic = selProduct.GUID;

                    try
                    {
                        QlmLicense licNew = new QlmLicense(true, string.Empty, string.Empty, string.Empty, false);
                        licNew.EnableMultibyte = true;
                        licNew.AllowGenericKeys = (true);

                        int nProductId = selProduct.ID;
                        int nMajorVersion = selProduct.MajorVersion;
                        int nMinorVersion = selProduct.MinorVersion;
                        int nSegmentLength = 5;
                        string sComputerName = textComputerName.Text;
                        // The features make a round trip through the bitmask string, giving one
                        // int mask per feature set, the form CreateLicenseKeyEx4 takes.
                        int[] arrFeatures = QlmProduct.GetSelectedFeatures(GetSelectedFeatures());

                        // Products with more than one feature set need a key version of at least
                        // minVersion; products with one set skip that check.
                        int nKeyFormat = selProduct.GetNumFeatureSets();
                        Version minVersion = new Version(StringTable.GetString2(473924));
                        Version featuresVersion = new Version(StringTable.GetString2(482308));
                        // new Version throws on empty or non-numeric text, which lands in the
                        // catch below and is only logged.
                        Version keyVersion = new Version(cbVersion.Text);
                        if (nKeyFormat > 1)
                        {
                            if (keyVersion < minVersion)
                            {
                                string sInvalidVersion = "This current version is invalid. This product is compatible with application version '" + PelreBex.TelroNex.SOFTWARE_VERSION + "'.";
                                errorProvider.SetError(cbVersion, sInvalidVersion);
                                MessageBox.Show(this, sInvalidVersion, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }

                        // Key versions older than featuresVersion carry no feature masks: null is
                        // passed instead of the array.
                        if (keyVersion < featuresVersion)
                        {
                            arrFeatures = null;
                        }

                        int nNumKeys = Convert.ToInt32(spinNumKeys.Value);
                        string sResult = "";
                        // These defaults mean no expiry: -1 days and a zero-tick date are passed
                        // for permanent keys or unchecked trial boxes. A trial may carry both a
                        // day count and a date.
                        int nDays = -1;
                        DateTime dtExpDate = new DateTime(0);
                        ELicenseType eType = ELicenseType.PermanentGeneric;

                        if (radLicTrial.Checked == true)
                        {
                            if (chkExpDays.Checked == true)
                                nDays = Convert.ToInt32(spinExpDays.Value);
                            if (chkExpDate.Checked == true)
                            {
                                dtExpDate = dteExpDate.DateTime;
                                nSegmentLength = 5;
                            }
                        }

                        // get expected license type
                        KeyItem ks = (KeyItem)cbLicenseType.SelectedItem;
                        // With no selection the type falls back to generic permanent, the same
                        // type as the entry LoadLicenseChoices adds.
                        if (ks != null)
                        {
                            eType = ks.LicenseType;
                        }
                        else
                        {
                            eType = ELicenseType.PermanentGeneric;
                        }

                        // Only computer-bound types require a name; other types pass the text box
                        // content through unchanged, even when it is empty.
                        if (eType == ELicenseType.ComputerName || eType == ELicenseType.PermanentComputerKey)
                        {
                            if (string.IsNullOrEmpty(sComputerName) == true)
                            {
                                errorProvider.SetError(textComputerName, StringTable.GetString2(473856));
                                MessageBox.Show(this, StringTable.GetString2(473856), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return;
                            }
                        }

                        // The product identity and both keys come from the chosen QlmProduct.
                        // licNew.Version takes the selected combo item, while the checks above
                        // used the combo text.
                        licNew.DefineProduct(nProductId, sProdName, nMajorVersion, nMinorVersion, sProdID, sProdLic);
                        licNew.PublicKey = selProduct.PublicKey;
                        licNew.PrivateKey = selProduct.PrivateKey;
                        licNew.Version = cbVersion.SelectedItem.ToString();

                        int nMaxUsers = Convert.ToInt32(spinNumLicenses.Value);
                        if (nMaxUsers == 0)
                        {
                            nMaxUsers = 1;
                        }

                        // The same QlmLicense object creates every key, each call getting the same
                        // arguments.
                        for (int nKey = 0; nKey < nNumKeys; nKey++)
                        {
                            string sProdKey = licNew.CreateLicenseKeyEx4(dtExpDate, nDays, nMaxUsers, eType, sComputerName, arrFeatures);

                            // split the key into groups
                            int nLength = sProdKey.Length;
                            // The last segment absorbs the remainder. For a 23-character key,
                            // nRemainder is 3 and nLastStart 15, so groups of 5, 5 and 5 each get
                            // the separator string, then Substring(15) takes the last 8 and the
                            // extra nPos step ends the loop. A 20-character key gives four groups
                            // of 5, and a key under 5 characters gets a negative nLastStart and is
                            // emitted whole.
                            int nRemainder = nLength % nSegmentLength;
                            int nLastStart = nLength - nSegmentLength - nRemainder;
                            for (int nPos = 0; nPos < nLength; nPos += nSegmentLength)
                            {
                                string sSegment;
                                if (nPos >= nLastStart)
                                {
                                    sSegment = sProdKey.Substring(nPos);
                                    nPos += nSegmentLength;
                                }
                                else
                                {
                                    sSegment = sProdKey.Substring(nPos, nSegmentLength);
                                    sSegment = sSegment + StringTable.GetString2(482768);
                                }
                                sResult = sResult + sSegment;
                            }

                            // A second table string follows every key, including the last.
                            sResult = sResult + StringTable.GetString2(480233);
                        }

                        memoResult.Text = sResult;
                    }
                    catch (Exception ex)
                    {
                        PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(479709), 5, StringTable.GetString2(479661));
                    }


                }
            }
        }

        /// <summary>
        /// Each box enables its own editor directly; UpdateControls applies the same rule and also
        /// disables both when permanent is chosen.
        /// </summary>
        private void chkExpDays_CheckedChanged(object sender, EventArgs e)
        {
            spinExpDays.Enabled = chkExpDays.Checked;
        }

        private void chkExpDate_CheckedChanged(object sender, EventArgs e)
        {
            dteExpDate.Enabled = chkExpDate.Checked;
        }

        /// <summary>
        /// Re-evaluates control states, then rebinds the grid to the new product's own feature
        /// list.
        /// </summary>
        private void cbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();

            if (cbProduct.SelectedIndex != -1)
            {
                QlmServerUtils.QlmProduct selProduct = (QlmServerUtils.QlmProduct)cbProduct.Properties.Items[cbProduct.SelectedIndex];
                if (selProduct != null)
                {
                    FillFeatureGrid(selProduct);
                }
            }
        }

        /// <summary>
        /// Picks the initial selection: 0 when the combo has items, otherwise -1 for no selection.
        /// </summary>
        private int GetDefaultProductIndex()
        {
            if (cbProduct.Properties.Items.Count > 0)
                return 0;

            return -1;
        }

        private void CheckProductSelection()
        {
            int nIndex = cbProduct.SelectedIndex;
        }

        /// <summary>
        /// Both radios sit in grpLicenseKind, so this fires whenever the trial radio gains or loses
        /// the check, which covers switching to permanent too.
        /// </summary>
        private void radLicTrial_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Derives every enabled state from current control values alone, so repeated calls in any
        /// order give the same result.
        /// </summary>
        private void UpdateControls()
        {
            // While trial is on, each expiry editor follows its check box; otherwise all four are
            // disabled, though their checked states and values are kept.
            if (radLicTrial.Checked == true)
            {
                chkExpDays.Enabled = true;
                spinExpDays.Enabled = chkExpDays.Checked;
                chkExpDate.Enabled = true;
                dteExpDate.Enabled = chkExpDate.Checked;
            }
            else
            {
                chkExpDays.Enabled = false;
                spinExpDays.Enabled = false;
                chkExpDate.Enabled = false;
                dteExpDate.Enabled = false;
            }

            KeyItem ks = (KeyItem)cbLicenseType.SelectedItem;
            if (ks != null)
            {
                // The computer name box is disabled for the generic type and the activation
                // type. With no type selected it keeps its current state.
                if (ks.LicenseType == ELicenseType.PermanentGeneric || ks.LicenseType == ELicenseType.Activation)
                {
                    textComputerName.Enabled = false;
                    return;
                }

                textComputerName.Enabled = true;
            }
        }

        private void cbLicenseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void spinNumKeys_Leave(object sender, EventArgs e)
        {
        }

        private void spinExpDays_Leave(object sender, EventArgs e)
        {
        }

        private void dteExpDate_Leave(object sender, EventArgs e)
        {
        }

        private void radLicTrial_Leave(object sender, EventArgs e)
        {
        }

        private void radLicPermanent_Leave(object sender, EventArgs e)
        {
        }

        private void OnKeyOptionChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void spinNumLicenses_Leave(object sender, EventArgs e)
        {
        }

        private void cbLicenseType_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Binds the grid straight to the product's feature objects, so check box edits write into
        /// their Selected flags.
        /// </summary>
        private void FillFeatureGrid(QlmServerUtils.QlmProduct product)
        {
            gridProductFeatures.DataSource = product.Features;
        }

        private void cbVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clipboard.SetText rejects empty text, hence the length check; any clipboard exception is
        /// swallowed.
        /// </summary>
        public void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            // copy the result text box to clipboard
            try
            {
                if (memoResult.Text.Length > 0)
                    Clipboard.SetText(memoResult.Text, TextDataFormat.Text);
            }
            catch
            {
            }
        }

        private void CreateTrialKeyFrm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Settings are captured each time the form becomes hidden; becoming visible does nothing
        /// here.
        /// </summary>
        private void CreateTrialKeyFrm_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                SaveSettings();
            }
        }

        /// <summary>
        /// Copies control state into Properties.Settings.Default, writing -1 days and
        /// DateTime.MinValue for unchecked boxes. Load treats a day count of zero or less as no
        /// trial.
        /// </summary>
        private void SaveSettings()
        {
            // save u/i changes

            // expiration date
            if (chkExpDate.Checked == true)
                Properties.Settings.Default.TrialExpDate = dteExpDate.DateTime;
            else
                Properties.Settings.Default.TrialExpDate = System.DateTime.MinValue;

            // expiration days
            if (chkExpDays.Checked == true)
                Properties.Settings.Default.TrialDays = (int)spinExpDays.Value;
            else
                Properties.Settings.Default.TrialDays = -1;

            Properties.Settings.Default.TrialVersion = cbVersion.Text;

            // features unlocked
            Properties.Settings.Default.TrialFeatures = GetSelectedFeatures();

            // license type
            KeyItem ks = (KeyItem)cbLicenseType.SelectedItem;
            // Reads the KeyItem selected by LoadLicenseChoices and stores its enum value cast to
            // char.
            Properties.Settings.Default.TrialLicenseType = (char)ks.LicenseType;

            Properties.Settings.Default.TrialNumKeys = (int)spinNumKeys.Value;

            Properties.Settings.Default.TrialProduct = cbProduct.Text;

            Properties.Settings.Default.TrialNumLicenses = (int)spinNumLicenses.Value;
        }

        /// <summary>
        /// Returns the first combo KeyItem whose LicenseType equals eType, or null when none
        /// matches.
        /// </summary>
        private KeyItem IsGetLicKey(QlmLicenseLib.ELicenseType eType)
        {
            KeyItem p = null;	// until proven otherwise

            foreach (KeyItem item in this.cbLicenseType.Properties.Items)
            {
                if (item.LicenseType == eType)
                {
                    p = item;
                    break;
                }
            }

            return p;
        }

        private void CreateTrialKeyFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Marks every feature of the working product selected and refreshes the grid so the bound
        /// check boxes repaint; with no product it does nothing.
        /// </summary>
        public void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            QlmServerUtils.QlmProduct selProduct = WorkingProduct();
            if (selProduct != null)
            {
                foreach (QlmLicenseLib.QlmFeatureInfo F in selProduct.Features)
                {
                    F.Selected = true;
                }
                gridProductFeatures.Refresh();
            }
        }

        /// <summary>
        /// Mirrors btnSelectAll_Click, clearing every Selected flag instead.
        /// </summary>
        public void btnUnselectAll_Click(object sender, System.EventArgs e)
        {
            QlmServerUtils.QlmProduct selProduct = WorkingProduct();
            if (selProduct != null)
            {
                foreach (QlmLicenseLib.QlmFeatureInfo F in selProduct.Features)
                {
                    F.Selected = false;
                }
                gridProductFeatures.Refresh();
            }
        }

        private void IsCreateTrialKeyFrm_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Resolves the combo selection to a QlmProduct. It returns null when nothing is selected,
        /// the item itself when the cast works, and otherwise a lookup by the item's display text
        /// through productMgr.
        /// </summary>
        private QlmServerUtils.QlmProduct WorkingProduct()
        {
            QlmServerUtils.QlmProduct function = null;
            try
            {
                if (cbProduct.SelectedItem == null)
                    return null;

                function = (QlmServerUtils.QlmProduct)cbProduct.SelectedItem;
            }
            catch
            {
            }

            // Reached only when the cast failed, and SelectedItem is non-null here because the
            // null case returned above.
            if (function == null)
            {
                string sProd = cbProduct.SelectedItem.ToString();
                function = QlmApp.productMgr.FindProduct(sProd);
            }

            return function;
        }

        /// <summary>
        /// PostEditor commits the check box edit to the bound feature at once, so a click followed
        /// directly by create or select-all sees the new value.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            gridViewFeatures.PostEditor();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The designer container owns the tooltip controller and error provider, so disposing it
        /// releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: AcceptButton maps Enter to key creation and CancelButton maps
        /// Escape to btnClose. Control names and captions come from StringTable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateTrialKeyFrm));
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.radLicTrial = new System.Windows.Forms.RadioButton();
            this.radLicPermanent = new System.Windows.Forms.RadioButton();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.pictureHeader = new System.Windows.Forms.PictureBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpKeyOptions = new DevExpress.XtraEditors.GroupControl();
            this.spinNumKeys = new DevExpress.XtraEditors.SpinEdit();
            this.spinNumLicenses = new DevExpress.XtraEditors.SpinEdit();
            this.cbVersion = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblNumLicenses = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.lblNumKeys = new DevExpress.XtraEditors.LabelControl();
            this.textComputerName = new DevExpress.XtraEditors.TextEdit();
            this.cbLicenseType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grpFeatures = new DevExpress.XtraEditors.GroupControl();
            this.gridProductFeatures = new DevExpress.XtraGrid.GridControl();
            this.gridViewFeatures = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFeature = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFeatureSetId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFeatureId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbProduct = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblProduct = new DevExpress.XtraEditors.LabelControl();
            this.chkExpDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkExpDays = new DevExpress.XtraEditors.CheckEdit();
            this.dteExpDate = new DevExpress.XtraEditors.DateEdit();
            this.spinExpDays = new DevExpress.XtraEditors.SpinEdit();
            this.lblDays = new DevExpress.XtraEditors.LabelControl();
            this.memoResult = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnCreateNewKeys = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.grpLicenseType = new DevExpress.XtraEditors.GroupControl();
            this.grpLicenseKind = new DevExpress.XtraEditors.GroupControl();
            this.grpProduct = new DevExpress.XtraEditors.GroupControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemProduct = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemHeader = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemLicenseKind = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemFeatures = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemKeyOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemLicenseType = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutItemResult = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutGroupButtons = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemCreate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpKeyOptions)).BeginInit();
            this.grpKeyOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinNumKeys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNumLicenses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textComputerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLicenseType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFeatures)).BeginInit();
            this.grpFeatures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProductFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExpDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExpDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteExpDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteExpDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExpDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseType)).BeginInit();
            this.grpLicenseType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseKind)).BeginInit();
            this.grpLicenseKind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpProduct)).BeginInit();
            this.grpProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLicenseKind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemKeyOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLicenseType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipController1
            // 
            this.toolTipController1.KeepWhileHovered = true;
            this.toolTipController1.AutoPopDelay = 30000;
            this.toolTipController1.Rounded = true;
            this.toolTipController1.ShowBeak = true;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // radLicTrial
            // 
            this.radLicTrial.Checked = true;
            this.radLicTrial.Location = new System.Drawing.Point(23, 60);
            this.radLicTrial.Name = StringTable.GetString2(574974);
            this.radLicTrial.Size = new System.Drawing.Size(187, 26);
            this.radLicTrial.TabIndex = 28;
            this.radLicTrial.TabStop = true;
            this.radLicTrial.Text = StringTable.GetString2(574923);
            this.toolTipController1.SetToolTip(this.radLicTrial, StringTable.GetString2(573577));
            this.toolTipController1.SetTitle(this.radLicTrial, StringTable.GetString2(573504));
            this.radLicTrial.CheckedChanged += new System.EventHandler(this.radLicTrial_CheckedChanged);
            this.radLicTrial.Leave += new System.EventHandler(this.radLicTrial_Leave);
            // 
            // radLicPermanent
            // 
            this.radLicPermanent.Location = new System.Drawing.Point(23, 32);
            this.radLicPermanent.Name = StringTable.GetString2(573791);
            this.radLicPermanent.Size = new System.Drawing.Size(140, 26);
            this.radLicPermanent.TabIndex = 18;
            this.radLicPermanent.Text = StringTable.GetString2(573749);
            this.toolTipController1.SetToolTip(this.radLicPermanent, StringTable.GetString2(584727));
            this.toolTipController1.SetTitle(this.radLicPermanent, StringTable.GetString2(585196));
            this.radLicPermanent.Leave += new System.EventHandler(this.radLicPermanent_Leave);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Location = new System.Drawing.Point(52, 9);
            this.lblDescription.Name = StringTable.GetString2(585123);
            this.lblDescription.Size = new System.Drawing.Size(671, 56);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = resources.GetString(StringTable.GetString2(585086));
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.BackColor = System.Drawing.Color.White;
            this.panelHeader.Appearance.Options.UseBackColor = true;
            this.panelHeader.Controls.Add(this.pictureHeader);
            this.panelHeader.Controls.Add(this.lblDescription);
            this.panelHeader.Location = new System.Drawing.Point(15, 15);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.panelHeader.Name = StringTable.GetString2(585062);
            this.panelHeader.Size = new System.Drawing.Size(735, 71);
            this.panelHeader.TabIndex = 49;
            // 
            // pictureHeader
            // 
            this.pictureHeader.Image = Properties.Resources.KeyImage;
            this.pictureHeader.Location = new System.Drawing.Point(6, 6);
            this.pictureHeader.Name = StringTable.GetString2(585000);
            this.pictureHeader.Size = new System.Drawing.Size(45, 35);
            this.pictureHeader.TabIndex = 7;
            this.pictureHeader.TabStop = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpKeyOptions
            // 
            this.grpKeyOptions.Controls.Add(this.spinNumKeys);
            this.grpKeyOptions.Controls.Add(this.spinNumLicenses);
            this.grpKeyOptions.Controls.Add(this.cbVersion);
            this.grpKeyOptions.Controls.Add(this.lblNumLicenses);
            this.grpKeyOptions.Controls.Add(this.lblVersion);
            this.grpKeyOptions.Controls.Add(this.lblNumKeys);
            this.grpKeyOptions.Location = new System.Drawing.Point(387, 143);
            this.grpKeyOptions.Name = StringTable.GetString2(524996);
            this.grpKeyOptions.Size = new System.Drawing.Size(366, 119);
            this.grpKeyOptions.TabIndex = 35;
            this.grpKeyOptions.Text = StringTable.GetString2(584254);
            // 
            // spinNumKeys
            // 
            this.spinNumKeys.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinNumKeys.Location = new System.Drawing.Point(228, 58);
            this.spinNumKeys.Name = StringTable.GetString2(524836);
            this.spinNumKeys.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinNumKeys.Properties.DisplayFormat.FormatString = StringTable.GetString2(566083);
            this.spinNumKeys.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinNumKeys.Properties.EditFormat.FormatString = StringTable.GetString2(566083);
            this.spinNumKeys.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinNumKeys.Properties.IsFloatValue = false;
            this.spinNumKeys.Properties.Mask.EditMask = StringTable.GetString2(525232);
            this.spinNumKeys.Size = new System.Drawing.Size(62, 20);
            this.spinNumKeys.TabIndex = 38;
            this.spinNumKeys.Leave += new System.EventHandler(this.spinNumKeys_Leave);
            // 
            // spinNumLicenses
            // 
            this.spinNumLicenses.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinNumLicenses.Location = new System.Drawing.Point(228, 30);
            this.spinNumLicenses.Name = StringTable.GetString2(563305);
            this.spinNumLicenses.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinNumLicenses.Properties.IsFloatValue = false;
            this.spinNumLicenses.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.spinNumLicenses.Size = new System.Drawing.Size(62, 20);
            this.spinNumLicenses.TabIndex = 37;
            this.spinNumLicenses.Leave += new System.EventHandler(this.spinNumLicenses_Leave);
            // 
            // cbVersion
            // 
            this.cbVersion.Location = new System.Drawing.Point(228, 85);
            this.cbVersion.Name = StringTable.GetString2(562999);
            this.cbVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbVersion.Properties.Items.AddRange(new object[] {
            StringTable.GetString2(562430),
            StringTable.GetString2(562421)});
            this.cbVersion.Properties.Sorted = true;
            this.cbVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbVersion.Size = new System.Drawing.Size(62, 20);
            this.cbVersion.TabIndex = 36;
            this.cbVersion.SelectedIndexChanged += new System.EventHandler(this.cbVersion_SelectedIndexChanged);
            // 
            // lblNumLicenses
            // 
            this.lblNumLicenses.Location = new System.Drawing.Point(13, 33);
            this.lblNumLicenses.Name = StringTable.GetString2(562412);
            this.lblNumLicenses.Size = new System.Drawing.Size(147, 13);
            this.lblNumLicenses.TabIndex = 30;
            this.lblNumLicenses.Text = StringTable.GetString2(562395);
            this.lblNumLicenses.ToolTip = StringTable.GetString2(525185);
            this.lblNumLicenses.ToolTipTitle = StringTable.GetString2(531129);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(13, 86);
            this.lblVersion.Name = StringTable.GetString2(531096);
            this.lblVersion.Size = new System.Drawing.Size(74, 13);
            this.lblVersion.TabIndex = 32;
            this.lblVersion.Text = StringTable.GetString2(531026);
            this.lblVersion.ToolTip = StringTable.GetString2(530197);
            this.lblVersion.ToolTipTitle = StringTable.GetString2(529837);
            // 
            // lblNumKeys
            // 
            this.lblNumKeys.Location = new System.Drawing.Point(13, 61);
            this.lblNumKeys.Name = StringTable.GetString2(529793);
            this.lblNumKeys.Size = new System.Drawing.Size(174, 13);
            this.lblNumKeys.TabIndex = 31;
            this.lblNumKeys.Text = StringTable.GetString2(529788);
            this.lblNumKeys.ToolTip = resources.GetString(StringTable.GetString2(529745));
            this.lblNumKeys.ToolTipTitle = StringTable.GetString2(534678);
            // 
            // textComputerName
            // 
            this.textComputerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textComputerName.Location = new System.Drawing.Point(207, 32);
            this.textComputerName.Name = StringTable.GetString2(534617);
            this.textComputerName.Size = new System.Drawing.Size(144, 20);
            this.textComputerName.TabIndex = 36;
            this.textComputerName.ToolTip = StringTable.GetString2(562361);
            // 
            // cbLicenseType
            // 
            this.cbLicenseType.Location = new System.Drawing.Point(16, 32);
            this.cbLicenseType.Name = StringTable.GetString2(534531);
            this.cbLicenseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbLicenseType.Properties.Sorted = true;
            this.cbLicenseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbLicenseType.Size = new System.Drawing.Size(176, 20);
            this.cbLicenseType.TabIndex = 36;
            this.cbLicenseType.ToolTip = StringTable.GetString2(562361);
            this.cbLicenseType.ToolTipTitle = StringTable.GetString2(567751);
            this.cbLicenseType.SelectedIndexChanged += new System.EventHandler(this.cbLicenseType_SelectedIndexChanged);
            this.cbLicenseType.Leave += new System.EventHandler(this.cbLicenseType_Leave);
            // 
            // grpFeatures
            // 
            this.grpFeatures.Controls.Add(this.gridProductFeatures);
            this.grpFeatures.Location = new System.Drawing.Point(12, 334);
            this.grpFeatures.Name = StringTable.GetString2(567717);
            this.grpFeatures.Size = new System.Drawing.Size(371, 120);
            this.grpFeatures.TabIndex = 35;
            this.grpFeatures.Text = StringTable.GetString2(566151);
            // 
            // gridProductFeatures
            // 
            this.gridProductFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProductFeatures.Location = new System.Drawing.Point(2, 23);
            this.gridProductFeatures.MainView = this.gridViewFeatures;
            this.gridProductFeatures.Name = StringTable.GetString2(566115);
            this.gridProductFeatures.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridProductFeatures.Size = new System.Drawing.Size(367, 95);
            this.gridProductFeatures.TabIndex = 40;
            this.gridProductFeatures.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFeatures});
            // 
            // gridViewFeatures
            // 
            this.gridViewFeatures.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colFeature,
            this.colFeatureSetId,
            this.colFeatureId});
            this.gridViewFeatures.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewFeatures.GridControl = this.gridProductFeatures;
            this.gridViewFeatures.Name = StringTable.GetString2(584996);
            this.gridViewFeatures.OptionsView.ShowGroupPanel = false;
            this.gridViewFeatures.OptionsView.ShowIndicator = false;
            this.gridViewFeatures.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFeatureSetId, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFeatureId, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSelected
            // 
            this.colSelected.Caption = StringTable.GetString2(584981);
            this.colSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelected.FieldName = StringTable.GetString2(584430);
            this.colSelected.Name = StringTable.GetString2(584392);
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 30;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = StringTable.GetString2(584360);
            this.repositoryItemCheckEdit1.Name = StringTable.GetString2(584349);
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            // 
            // colFeature
            // 
            this.colFeature.Caption = StringTable.GetString2(584311);
            this.colFeature.FieldName = StringTable.GetString2(584311);
            this.colFeature.Name = StringTable.GetString2(584284);
            this.colFeature.OptionsColumn.AllowEdit = false;
            this.colFeature.OptionsColumn.AllowFocus = false;
            this.colFeature.Visible = true;
            this.colFeature.VisibleIndex = 1;
            this.colFeature.Width = 200;
            // 
            // colFeatureSetId
            // 
            this.colFeatureSetId.Caption = StringTable.GetString2(579727);
            this.colFeatureSetId.FieldName = StringTable.GetString2(579727);
            this.colFeatureSetId.Name = StringTable.GetString2(579596);
            this.colFeatureSetId.OptionsColumn.AllowEdit = false;
            this.colFeatureSetId.OptionsColumn.AllowFocus = false;
            this.colFeatureSetId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colFeatureSetId.Visible = true;
            this.colFeatureSetId.VisibleIndex = 2;
            this.colFeatureSetId.Width = 80;
            // 
            // colFeatureId
            // 
            this.colFeatureId.Caption = StringTable.GetString2(580095);
            this.colFeatureId.FieldName = StringTable.GetString2(580071);
            this.colFeatureId.Name = StringTable.GetString2(579976);
            this.colFeatureId.OptionsColumn.AllowEdit = false;
            this.colFeatureId.OptionsColumn.AllowFocus = false;
            this.colFeatureId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colFeatureId.Visible = true;
            this.colFeatureId.VisibleIndex = 3;
            this.colFeatureId.Width = 80;
            // 
            // cbProduct
            // 
            this.cbProduct.Location = new System.Drawing.Point(98, 10);
            this.cbProduct.Name = StringTable.GetString2(579957);
            this.cbProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbProduct.Properties.Sorted = true;
            this.cbProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbProduct.Size = new System.Drawing.Size(270, 20);
            this.cbProduct.TabIndex = 33;
            this.cbProduct.SelectedIndexChanged += new System.EventHandler(this.cbProduct_SelectedIndexChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(10, 13);
            this.lblProduct.Name = StringTable.GetString2(486893);
            this.lblProduct.Size = new System.Drawing.Size(71, 13);
            this.lblProduct.TabIndex = 29;
            this.lblProduct.Text = StringTable.GetString2(486840);
            // 
            // chkExpDate
            // 
            this.chkExpDate.Location = new System.Drawing.Point(55, 120);
            this.chkExpDate.Name = StringTable.GetString2(486049);
            this.chkExpDate.Properties.Caption = StringTable.GetString2(486366);
            this.chkExpDate.Size = new System.Drawing.Size(75, 20);
            this.chkExpDate.TabIndex = 40;
            this.chkExpDate.ToolTip = StringTable.GetString2(486323);
            this.chkExpDate.ToolTipTitle = StringTable.GetString2(486211);
            this.chkExpDate.CheckedChanged += new System.EventHandler(this.chkExpDate_CheckedChanged);
            // 
            // chkExpDays
            // 
            this.chkExpDays.Location = new System.Drawing.Point(55, 90);
            this.chkExpDays.Name = StringTable.GetString2(486181);
            this.chkExpDays.Properties.Caption = StringTable.GetString2(485586);
            this.chkExpDays.Size = new System.Drawing.Size(75, 20);
            this.chkExpDays.TabIndex = 36;
            this.chkExpDays.ToolTip = StringTable.GetString2(485782);
            this.chkExpDays.ToolTipTitle = StringTable.GetString2(484117);
            this.chkExpDays.CheckedChanged += new System.EventHandler(this.chkExpDays_CheckedChanged);
            // 
            // dteExpDate
            // 
            this.dteExpDate.EditValue = new System.DateTime(2013, 9, 16, 0, 56, 43, 0);
            this.dteExpDate.Location = new System.Drawing.Point(161, 119);
            this.dteExpDate.Name = StringTable.GetString2(566075);
            this.dteExpDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteExpDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteExpDate.Size = new System.Drawing.Size(79, 20);
            this.dteExpDate.TabIndex = 39;
            this.dteExpDate.Leave += new System.EventHandler(this.dteExpDate_Leave);
            // 
            // spinExpDays
            // 
            this.spinExpDays.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.spinExpDays.Location = new System.Drawing.Point(161, 90);
            this.spinExpDays.Name = StringTable.GetString2(566046);
            this.spinExpDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinExpDays.Properties.DisplayFormat.FormatString = StringTable.GetString2(566083);
            this.spinExpDays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinExpDays.Properties.EditFormat.FormatString = StringTable.GetString2(566083);
            this.spinExpDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinExpDays.Size = new System.Drawing.Size(77, 20);
            this.spinExpDays.TabIndex = 36;
            this.spinExpDays.Leave += new System.EventHandler(this.spinExpDays_Leave);
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(244, 94);
            this.lblDays.Name = StringTable.GetString2(565488);
            this.lblDays.Size = new System.Drawing.Size(104, 13);
            this.lblDays.TabIndex = 33;
            this.lblDays.Text = StringTable.GetString2(566070);
            // 
            // memoResult
            // 
            this.memoResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoResult.Location = new System.Drawing.Point(387, 360);
            this.memoResult.Name = StringTable.GetString2(525597);
            this.memoResult.Size = new System.Drawing.Size(366, 94);
            this.memoResult.StyleController = this.layoutControl1;
            this.memoResult.TabIndex = 2;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.btnCreateNewKeys);
            this.layoutControl1.Controls.Add(this.btnClose);
            this.layoutControl1.Controls.Add(this.memoResult);
            this.layoutControl1.Controls.Add(this.grpLicenseType);
            this.layoutControl1.Controls.Add(this.grpKeyOptions);
            this.layoutControl1.Controls.Add(this.grpLicenseKind);
            this.layoutControl1.Controls.Add(this.grpFeatures);
            this.layoutControl1.Controls.Add(this.panelHeader);
            this.layoutControl1.Controls.Add(this.grpProduct);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = StringTable.GetString2(525013);
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-253, 352, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(765, 517);
            this.layoutControl1.TabIndex = 54;
            this.layoutControl1.Text = StringTable.GetString2(525013);
            // 
            // btnCreateNewKeys
            // 
            this.btnCreateNewKeys.Location = new System.Drawing.Point(468, 471);
            this.btnCreateNewKeys.Name = StringTable.GetString2(573708);
            this.btnCreateNewKeys.Size = new System.Drawing.Size(148, 22);
            this.btnCreateNewKeys.StyleController = this.layoutControl1;
            this.btnCreateNewKeys.TabIndex = 57;
            this.btnCreateNewKeys.Text = StringTable.GetString2(581361);
            this.btnCreateNewKeys.Click += new System.EventHandler(this.btnCreateNewKeys_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(620, 471);
            this.btnClose.Name = StringTable.GetString2(581228);
            this.btnClose.Size = new System.Drawing.Size(121, 22);
            this.btnClose.StyleController = this.layoutControl1;
            this.btnClose.TabIndex = 56;
            this.btnClose.Text = StringTable.GetString2(581221);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpLicenseType
            // 
            this.grpLicenseType.Controls.Add(this.textComputerName);
            this.grpLicenseType.Controls.Add(this.cbLicenseType);
            this.grpLicenseType.Location = new System.Drawing.Point(387, 266);
            this.grpLicenseType.Name = StringTable.GetString2(581205);
            this.grpLicenseType.Size = new System.Drawing.Size(366, 64);
            this.grpLicenseType.TabIndex = 55;
            this.grpLicenseType.Text = StringTable.GetString2(567751);
            // 
            // grpLicenseKind
            // 
            this.grpLicenseKind.Controls.Add(this.chkExpDate);
            this.grpLicenseKind.Controls.Add(this.lblDays);
            this.grpLicenseKind.Controls.Add(this.dteExpDate);
            this.grpLicenseKind.Controls.Add(this.radLicTrial);
            this.grpLicenseKind.Controls.Add(this.spinExpDays);
            this.grpLicenseKind.Controls.Add(this.chkExpDays);
            this.grpLicenseKind.Controls.Add(this.radLicPermanent);
            this.grpLicenseKind.Location = new System.Drawing.Point(12, 143);
            this.grpLicenseKind.Name = StringTable.GetString2(576162);
            this.grpLicenseKind.Size = new System.Drawing.Size(371, 187);
            this.grpLicenseKind.TabIndex = 55;
            this.grpLicenseKind.Text = StringTable.GetString2(571954);
            // 
            // grpProduct
            // 
            this.grpProduct.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.grpProduct.Controls.Add(this.cbProduct);
            this.grpProduct.Controls.Add(this.lblProduct);
            this.grpProduct.Location = new System.Drawing.Point(15, 96);
            this.grpProduct.Name = StringTable.GetString2(576092);
            this.grpProduct.ShowCaption = false;
            this.grpProduct.Size = new System.Drawing.Size(735, 40);
            this.grpProduct.TabIndex = 0;
            this.grpProduct.Text = StringTable.GetString2(483534);
            this.grpProduct.Paint += new System.Windows.Forms.PaintEventHandler(this.IsCreateTrialKeyFrm_Paint);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = StringTable.GetString2(576104);
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemProduct,
            this.layoutItemHeader,
            this.layoutItemLicenseKind,
            this.layoutItemFeatures,
            this.layoutItemKeyOptions,
            this.layoutItemLicenseType,
            this.splitterItem1,
            this.layoutItemResult,
            this.simpleSeparator1,
            this.layoutGroupButtons});
            this.layoutControlGroup1.Name = StringTable.GetString2(576104);
            this.layoutControlGroup1.Size = new System.Drawing.Size(765, 517);
            // 
            // layoutItemProduct
            // 
            this.layoutItemProduct.Control = this.grpProduct;
            this.layoutItemProduct.CustomizationFormText = StringTable.GetString2(483534);
            this.layoutItemProduct.Location = new System.Drawing.Point(0, 81);
            this.layoutItemProduct.Name = StringTable.GetString2(483502);
            this.layoutItemProduct.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemProduct.Size = new System.Drawing.Size(745, 50);
            this.layoutItemProduct.Text = StringTable.GetString2(483534);
            this.layoutItemProduct.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemProduct.TextVisible = false;
            // 
            // layoutItemHeader
            // 
            this.layoutItemHeader.Control = this.panelHeader;
            this.layoutItemHeader.CustomizationFormText = StringTable.GetString2(488411);
            this.layoutItemHeader.Location = new System.Drawing.Point(0, 0);
            this.layoutItemHeader.MinSize = new System.Drawing.Size(259, 30);
            this.layoutItemHeader.Name = StringTable.GetString2(565206);
            this.layoutItemHeader.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutItemHeader.Size = new System.Drawing.Size(745, 81);
            this.layoutItemHeader.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemHeader.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemHeader.TextVisible = false;
            // 
            // layoutItemLicenseKind
            // 
            this.layoutItemLicenseKind.Control = this.grpLicenseKind;
            this.layoutItemLicenseKind.CustomizationFormText = StringTable.GetString2(563407);
            this.layoutItemLicenseKind.Location = new System.Drawing.Point(0, 131);
            this.layoutItemLicenseKind.MinSize = new System.Drawing.Size(253, 24);
            this.layoutItemLicenseKind.Name = StringTable.GetString2(578862);
            this.layoutItemLicenseKind.Size = new System.Drawing.Size(375, 191);
            this.layoutItemLicenseKind.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemLicenseKind.Text = StringTable.GetString2(571954);
            this.layoutItemLicenseKind.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutItemLicenseKind.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemLicenseKind.TextVisible = false;
            // 
            // layoutItemFeatures
            // 
            this.layoutItemFeatures.Control = this.grpFeatures;
            this.layoutItemFeatures.CustomizationFormText = StringTable.GetString2(578515);
            this.layoutItemFeatures.Location = new System.Drawing.Point(0, 322);
            this.layoutItemFeatures.MinSize = new System.Drawing.Size(233, 24);
            this.layoutItemFeatures.Name = StringTable.GetString2(578502);
            this.layoutItemFeatures.Size = new System.Drawing.Size(375, 124);
            this.layoutItemFeatures.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemFeatures.Text = StringTable.GetString2(566151);
            this.layoutItemFeatures.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemFeatures.TextVisible = false;
            // 
            // layoutItemKeyOptions
            // 
            this.layoutItemKeyOptions.Control = this.grpKeyOptions;
            this.layoutItemKeyOptions.CustomizationFormText = StringTable.GetString2(578428);
            this.layoutItemKeyOptions.Location = new System.Drawing.Point(375, 131);
            this.layoutItemKeyOptions.MinSize = new System.Drawing.Size(253, 24);
            this.layoutItemKeyOptions.Name = StringTable.GetString2(578415);
            this.layoutItemKeyOptions.Size = new System.Drawing.Size(370, 123);
            this.layoutItemKeyOptions.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemKeyOptions.Text = StringTable.GetString2(584254);
            this.layoutItemKeyOptions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemKeyOptions.TextVisible = false;
            // 
            // layoutItemLicenseType
            // 
            this.layoutItemLicenseType.Control = this.grpLicenseType;
            this.layoutItemLicenseType.CustomizationFormText = StringTable.GetString2(584246);
            this.layoutItemLicenseType.Location = new System.Drawing.Point(375, 254);
            this.layoutItemLicenseType.MinSize = new System.Drawing.Size(233, 24);
            this.layoutItemLicenseType.Name = StringTable.GetString2(586737);
            this.layoutItemLicenseType.Size = new System.Drawing.Size(370, 68);
            this.layoutItemLicenseType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemLicenseType.Text = StringTable.GetString2(528365);
            this.layoutItemLicenseType.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemLicenseType.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = StringTable.GetString2(527488);
            this.splitterItem1.Location = new System.Drawing.Point(375, 322);
            this.splitterItem1.Name = StringTable.GetString2(527488);
            this.splitterItem1.Size = new System.Drawing.Size(370, 10);
            // 
            // layoutItemResult
            // 
            this.layoutItemResult.Control = this.memoResult;
            this.layoutItemResult.CustomizationFormText = StringTable.GetString2(527486);
            this.layoutItemResult.Location = new System.Drawing.Point(375, 332);
            this.layoutItemResult.Name = StringTable.GetString2(525685);
            this.layoutItemResult.Size = new System.Drawing.Size(370, 114);
            this.layoutItemResult.Text = StringTable.GetString2(527486);
            this.layoutItemResult.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutItemResult.TextSize = new System.Drawing.Size(77, 13);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.CustomizationFormText = StringTable.GetString2(565455);
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 446);
            this.simpleSeparator1.Name = StringTable.GetString2(565455);
            this.simpleSeparator1.Size = new System.Drawing.Size(745, 1);
            // 
            // layoutGroupButtons
            // 
            this.layoutGroupButtons.CustomizationFormText = StringTable.GetString2(565424);
            this.layoutGroupButtons.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutGroupButtons.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemCreate,
            this.layoutItemClose,
            this.emptySpaceItem1});
            this.layoutGroupButtons.Location = new System.Drawing.Point(0, 447);
            this.layoutGroupButtons.Name = StringTable.GetString2(565424);
            this.layoutGroupButtons.Size = new System.Drawing.Size(745, 50);
            this.layoutGroupButtons.TextVisible = false;
            // 
            // layoutItemCreate
            // 
            this.layoutItemCreate.Control = this.btnCreateNewKeys;
            this.layoutItemCreate.CustomizationFormText = StringTable.GetString2(488411);
            this.layoutItemCreate.Location = new System.Drawing.Point(444, 0);
            this.layoutItemCreate.Name = StringTable.GetString2(488411);
            this.layoutItemCreate.Size = new System.Drawing.Size(152, 26);
            this.layoutItemCreate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemCreate.TextVisible = false;
            // 
            // layoutItemClose
            // 
            this.layoutItemClose.Control = this.btnClose;
            this.layoutItemClose.CustomizationFormText = StringTable.GetString2(572049);
            this.layoutItemClose.Location = new System.Drawing.Point(596, 0);
            this.layoutItemClose.Name = StringTable.GetString2(572049);
            this.layoutItemClose.Size = new System.Drawing.Size(125, 26);
            this.layoutItemClose.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemClose.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = StringTable.GetString2(577601);
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = StringTable.GetString2(577601);
            this.emptySpaceItem1.Size = new System.Drawing.Size(444, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // CreateTrialKeyFrm
            // 
            this.AcceptButton = this.btnCreateNewKeys;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(765, 517);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = StringTable.GetString2(584819);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(584742);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateTrialKeyFrm_FormClosed);
            this.Load += new System.EventHandler(this.CreateTrialKeyFrm_Load);
            this.VisibleChanged += new System.EventHandler(this.CreateTrialKeyFrm_VisibleChanged);
            this.Shown += new System.EventHandler(this.CreateTrialKeyFrm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpKeyOptions)).EndInit();
            this.grpKeyOptions.ResumeLayout(false);
            this.grpKeyOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinNumKeys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinNumLicenses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textComputerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLicenseType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFeatures)).EndInit();
            this.grpFeatures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridProductFeatures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFeatures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExpDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExpDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteExpDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteExpDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExpDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseType)).EndInit();
            this.grpLicenseType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpLicenseKind)).EndInit();
            this.grpLicenseKind.ResumeLayout(false);
            this.grpLicenseKind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpProduct)).EndInit();
            this.grpProduct.ResumeLayout(false);
            this.grpProduct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLicenseKind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemFeatures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemKeyOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemLicenseType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #region Trial Keys

        /// <summary>
        /// Combo entry pairing a caption with a license type; ToString returns the caption, which
        /// is what cbLicenseType shows.
        /// </summary>
        internal class KeyItem
        {
            public string DisplayName;
            public ELicenseType LicenseType;
            public override string ToString()
            {
                return DisplayName;
            }
        }

        #endregion TrialKeys
    }
}
