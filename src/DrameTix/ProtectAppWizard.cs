/*
 * A DevExpress wizard dialog: the constructor builds the designer controls, hooks the form's Load
 * event and prepares the web-service profile manager, the product name list and a directory path
 * under the install folder. BuildLocationPage can run more than once. On the first call it creates
 * an output-type combo, a description label and a panel to hold them; on every call it moves the
 * combo into that panel, styles it from the current skin and hooks the resize handlers.
 * ApplyEditorAppearance uses TryGetAppearance, which reads the wizard's appearance collection by
 * reflection, to restyle the label. SyncPageControls shows the three lazily created controls only
 * while OptionsPage is selected. OnWizardPageChanged queues deferred work on the UI thread
 * whenever the wizard or main layout is resized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraWizard;
using PelreBex;
using QlmControls.v10;

namespace DrameTix
{
    public partial class ProtectAppWizard : DevExpress.XtraEditors.XtraForm
    {
        private const string TypeLabel = "ProtectAppWizard";
        private QlmServerUtils.QlmProduct prod;
        private QlmUIUtils.CodeGenerator.CodeGenTarget target;
        private QlmUIUtils.CodeGenerator.DotNetSettings DotNetSettings;
        private QlmServerUtils.WebServiceProfileMgr WebServiceProfile;
        private QlmWeb.QlmWebUtils webUtils;
        private List<string> productListNames;
        private QlmMainFrm mainForm;
        private List<ProtectAppWizard.CodeGenData> reffStringsToCheck = new List<ProtectAppWizard.CodeGenData>();
        private string tempFilePath = string.Empty;
        private string zipSourceDirectory = string.Empty;
        private List<ProtectAppWizard.RequiredFile> requiredFiles = new List<ProtectAppWizard.RequiredFile>();
        private QlmUIUtils.CodeGenerator.QlmEdition codeGenEdition;
        private RepositoryItemCheckedComboBoxEdit FeatureChecklistEdit;
        private RepositoryItemCheckedComboBoxEdit ModuleChecklistEdit;
        private RepositoryItemComboBox ComboItemEdit;
        private RepositoryItemButtonEdit BrowseButtonEdit;
        private RepositoryItemButtonEdit webUpdateFolderBtnEdit;
        private RepositoryItemButtonEdit KeyBrowseEdit;
        private bool _updateWebTables = true;
        /// <summary>
        /// Set to true again at the start of the constructor and cleared at its end. It stays true
        /// if the constructor returns early in design mode or throws before the last step.
        /// </summary>
        private bool IsWizardActive = true;
        private QlmWeb.LicenseBindingPerFeatureFrm LicenseBindingForm;
        private RepositoryItemPopupContainerEdit checkEdit1Repo;
        /// <summary>
        /// descLabel, ContentPanel and codeGenOutputCombo stay null until BuildLocationPage first
        /// runs, so every reader of them checks for null first.
        /// </summary>
        private LabelControl descLabel;
        private PanelControl ContentPanel;
        private ComboBoxEdit codeGenOutputCombo;

        #region Designer
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage WelcomePage;
        private DevExpress.XtraWizard.CompletionWizardPage Wiz_ProductOutro;
        private DevExpress.XtraWizard.WizardPage OptionsPage;
        private DevExpress.XtraWizard.WizardPage SummaryPage;
        private PanelControl pictureEditPanel;
        private PictureBox LogoBox;
        private Label TitleLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraVerticalGrid.PropertyGridControl qlmProductProperties;
        private RepositoryItemComboBox GridComboEdit;
        private EditorRow SettingsRow;
        private DevExpress.XtraWizard.WelcomeWizardPage IntroPage;
        private DevExpress.XtraWizard.WizardPage LicensePage;
        private DevExpress.XtraWizard.CompletionWizardPage ConclusionPage;
        private FolderBrowserDialog folderBrowserDialog1;
        private LabelControl PathLabel;
        private DevExpress.XtraWizard.WizardPage Wiz_UpdateIntro2;
        private DevExpress.XtraEditors.LabelControl folderNameLabel;
        private LabelControl descLabelUpdate1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private GroupControl licenseGroup;
        private DevExpress.XtraLayout.LayoutControlItem item0;
        private GroupControl componentGroup;
        private LabelControl descLabelCodeGen;
        private DevExpress.XtraLayout.LayoutControlItem licenseGroupItem;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private SimpleButton EmailCopyBtn;
        private SimpleButton EmailDevBtn;
        private SimpleButton EmailSupportBtn;
        private TextEdit dataPathTbox;
        private DevExpress.XtraWizard.WizardPage Wiz_RedistMode;
        private LabelControl label4;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private CheckEdit checkEdit7;
        private GroupControl groupControl2;
        private GroupControl ActionGroup;
        private GroupControl OptionsGroup;
        private DevExpress.XtraWizard.WizardPage ConfigPage;
        private GroupControl groupControl5;
        private TextEdit tboxFileName;
        private SimpleButton BrowseButton;
        private LabelControl ReviewLabel;
        private GroupControl groupControl6;
        private LabelControl DetailsLabel;
        private CheckEdit AcceptCheck;
        private LabelControl label11;
        private OpenFileDialog FileDialog;
        private LabelControl HintLabel;
        private HyperlinkLabelControl hyperlinkLabelControl5;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl DescriptionPanel;
        private DevExpress.XtraLayout.LayoutControl MainLayout;
        private DevExpress.XtraLayout.LayoutControlGroup Root_Wiz_ProductDetails;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SplitterItem FirstSplitter;
        private DevExpress.XtraLayout.SplitterItem SecondSplitter;
        private QlmWizardControl wizardControl2;
        private DevExpress.XtraLayout.LayoutControlItem WizardItem;
        private DevExpress.XtraEditors.StyleController styleController1;
        private DevExpress.XtraWizard.WizardPage ServerPage;
        private LabelControl ServerLabel;
        private LabelControl PortLabel;
        private ComboBoxEdit profileCombo;
        private ComboBoxEdit productCombo;
        private GroupControl groupControlCodeGenOutput;
        private GroupControl ProxyGroup;
        private LabelControl ProxyLabel;
        private HyperlinkLabelControl ProxyLink;
        private HyperlinkLabelControl SupportLink;
        private PictureEdit BannerPicture;
        private LabelControl BannerLabel;
        private TextEdit UserEdit;
        private SimpleButton TestButton;
        private LabelControl HeaderLabel;
        private LabelControl PasswordLabel;
        private TextEdit PasswordEdit;
        private SimpleButton ResetButton;
        private LabelControl urlLabel;
        private TextEdit urlEdit;
        private LabelControl TimeoutLabel;
        private TextEdit TimeoutEdit;
        private GroupControl CredentialsGroup;
        private GroupControl AdvancedGroup;
        private ComboBoxEdit AdvancedCombo;
        private LabelControl AdvancedLabel;
        private ErrorProvider Validator;
        private CheckEdit checkEditParialCGEUpdate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.SplitterItem splitterItem3;
        private DevExpress.XtraLayout.SplitterItem splitterItem4;
        private DevExpress.XtraLayout.SplitterItem splitterItem5;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private DevExpress.XtraLayout.LayoutControlGroup Root_Wiz_ReadyToCodeGen_Expose;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private CheckEdit pterm;
        private CheckEdit lexp;
        private CheckEdit mdev;
        private HyperlinkLabelControl signInLink;
        private LabelControl label13;
        private ComboBoxEdit webUrlDDL;
        private SimpleButton webUpdateBtn;
        private HyperLinkEdit webUrlRefresh;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private RepositoryItemButtonEdit webUrlRefreshBtnEdit;
        private DevExpress.Utils.ImageCollection imageCollection;
        private ComboBoxEdit targetDotNetFrameworkVersion;
        private ComboBoxEdit cbCodeGenTargetLang;
        private ComboBoxEdit cbCodeGenTargetUpdateLang;
        private DevExpress.XtraLayout.LayoutControlItem targetDotNetFrameworkVersionItem;
        private RepositoryItemComboBox editionsComboEditItem;
        private CheckEdit checkEditUpload;
        #endregion

        /// <summary>
        /// Any exception is caught and shown in a message box, so the form still gets built with
        /// some fields unset. In design mode, webUtils, WebServiceProfile and productListNames stay
        /// null and zipSourceDirectory stays empty, because they are assigned after the early
        /// return.
        /// </summary>
        public ProtectAppWizard(QlmMainFrm mainForm, QlmWeb.QlmWebUtils webUtils)
        {
            try
            {
                // Must come first: every designer field used below, such as layoutControlItem14
                // and wizardControl2, is created here.
                InitializeComponent();
                Load += new EventHandler(RestoreSplitterState);
                layoutControlItem14.Visibility = LayoutVisibility.Always;
                // Assigned before the DesignMode check, so mainForm is set even when the early
                // return is taken.
                this.mainForm = mainForm;
                wizardControl2.QlmDesignMode = true;
                if (DesignMode)
                {
                    return;
                }
                IsWizardActive = true;
                // The field setup is wrapped in SuspendLayout and ResumeLayout(false), with a
                // single PerformLayout afterwards, so the form is laid out once rather than on
                // each step.
                SuspendLayout();
                this.webUtils = webUtils;
                WebServiceProfile = QlmServerUtils.QlmUtils.getNewWebServiceProfileMgr();
                productListNames = new List<string>();
                // The result depends on the string-table entry and on the install directory, which
                // is read at construction time.
                zipSourceDirectory = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(34520));
                ResumeLayout(false);
                PerformLayout();
                IsWizardActive = false;
            }
            catch (Exception ex)
            {
                // The exception message is shown with this form as owner and the product name as
                // caption. The exception is not rethrown.
                XtraMessageBox.Show(this, ex.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Can be called repeatedly. The combo, panel and label are created only once, while the
        /// reparenting, sizing, colours and handler wiring are redone on each call. All designer
        /// controls must already exist.
        /// </summary>
        private void BuildLocationPage()
        {
            Color backColor = default;
            Color foreColor = default;
            // The layout item is cleared only when it currently holds cbCodeGenTargetUpdateLang,
            // so another control placed there is left alone. After that the item and the original
            // combo are hidden, and codeGenOutputCombo shows the same choices instead.
            if (targetDotNetFrameworkVersionItem.Control == cbCodeGenTargetUpdateLang)
            {
                targetDotNetFrameworkVersionItem.Control = null;
            }
            targetDotNetFrameworkVersionItem.Visibility = LayoutVisibility.Never;
            cbCodeGenTargetUpdateLang.Visible = false;
            if (codeGenOutputCombo == null)
            {
                codeGenOutputCombo = new ComboBoxEdit();
                codeGenOutputCombo.Name = StringTable.GetString2(34384);
                codeGenOutputCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                codeGenOutputCombo.Properties.ImmediatePopup = true;
                // The items are copied only when the combo is created. Later changes to
                // cbCodeGenTargetUpdateLang's items do not reach codeGenOutputCombo.
                codeGenOutputCombo.Properties.Items.AddRange(cbCodeGenTargetUpdateLang.Properties.Items.Cast<object>().ToArray());
                // Subscribed inside the creation branch, so repeated calls never attach
                // OnSelectionChanged twice.
                codeGenOutputCombo.SelectedIndexChanged += new EventHandler(OnSelectionChanged);
            }
            // Detaches the combo from MainLayout if it is still hosted there, before it is placed
            // in ContentPanel.
            if (codeGenOutputCombo.Parent == MainLayout)
            {
                MainLayout.Controls.Remove(codeGenOutputCombo);
            }
            if (ContentPanel == null)
            {
                ContentPanel = new PanelControl();
                ContentPanel.Name = StringTable.GetString2(34351);
                ContentPanel.BorderStyle = BorderStyles.Simple;
                ContentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // The panel is added to wizardControl's own control collection, not to a page, and
                // is anchored to the top-right corner.
                wizardControl.Controls.Add(ContentPanel);
            }
            if (codeGenOutputCombo.Parent != ContentPanel)
            {
                ContentPanel.Controls.Add(codeGenOutputCombo);
            }
            codeGenOutputCombo.Anchor = AnchorStyles.None;
            codeGenOutputCombo.Properties.AutoHeight = false;
            // Sets a minimum width but keeps a wider one. A width of 120 becomes 160, and 200
            // stays 200.
            if (codeGenOutputCombo.Width < 160)
            {
                codeGenOutputCombo.Width = 160;
            }
            // AutoHeight was turned off above, so this fixed height of 28 is kept instead of being
            // recalculated from the font.
            codeGenOutputCombo.Height = 28;
            codeGenOutputCombo.Properties.Appearance.Options.UseBackColor = true;
            codeGenOutputCombo.Properties.Appearance.Options.UseForeColor = true;
            // The colours are read from the default look-and-feel skin on every call, so a skin
            // change takes effect the next time this runs. The Use flags set above and below make
            // these values override the skin's own painting for both the editor and its dropdown.
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            backColor = skin.Colors.GetColor(CommonColors.Highlight);
            foreColor = skin.Colors.GetColor(CommonColors.ControlText);
            codeGenOutputCombo.Properties.Appearance.BackColor = backColor;
            codeGenOutputCombo.Properties.Appearance.ForeColor = foreColor;
            codeGenOutputCombo.Properties.AppearanceDropDown.Options.UseBackColor = true;
            codeGenOutputCombo.Properties.AppearanceDropDown.Options.UseForeColor = true;
            codeGenOutputCombo.Properties.AppearanceDropDown.BackColor = backColor;
            codeGenOutputCombo.Properties.AppearanceDropDown.ForeColor = foreColor;
            // Mirrors the hidden combo's current value. Only null falls back to the string-table
            // entry; any other value, even an empty one, is copied as it is.
            object selected = cbCodeGenTargetUpdateLang.EditValue;
            if (selected == null)
            {
                selected = StringTable.GetString2(34315);
            }
            codeGenOutputCombo.EditValue = selected;
            if (descLabel == null)
            {
                descLabel = new LabelControl();
                descLabel.Name = StringTable.GetString2(34765);
                descLabel.Text = StringTable.GetString2(34098);
                descLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                descLabel.AllowHtmlString = false;
                descLabel.Appearance.Options.UseFont = true;
                // Starts with the wizard page font. ApplyEditorAppearance below may replace both
                // the font and the colour.
                descLabel.Appearance.Font = wizardControl.Appearance.Page.Font;
                descLabel.ImageOptions.Image = DrameTix.Properties.Resources.InfoIcon;
                descLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
            }
            if (descLabel.Parent != ContentPanel)
            {
                ContentPanel.Controls.Add(descLabel);
            }
            // Runs only after both the combo and the label have been added to ContentPanel.
            LayoutControls();
            // Removing the handler before adding it keeps exactly one subscription per control,
            // however many times this method runs; removing a handler that is not attached does
            // nothing.
            wizardControl.SizeChanged -= new EventHandler(OnWizardPageChanged);
            wizardControl.SizeChanged += new EventHandler(OnWizardPageChanged);
            MainLayout.SizeChanged -= new EventHandler(OnWizardPageChanged);
            MainLayout.SizeChanged += new EventHandler(OnWizardPageChanged);
            ApplyEditorAppearance();
            // Hides the new controls right away unless OptionsPage is the selected page.
            SyncPageControls();
            // BeginInvoke needs a window handle. Before the handle exists, this call does not
            // queue RunStageOne at all. Otherwise RunStageOne runs after the current message has
            // been handled.
            if (IsHandleCreated)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(RunStageOne));
            }
        }

        /// <summary>
        /// Attached to the SizeChanged events of wizardControl and MainLayout. Each resize queues
        /// its own call to RunStageTwo.
        /// </summary>
        private void OnWizardPageChanged(object sender, EventArgs e)
        {
            // BeginInvoke on this form fails without a handle, so resizes that happen before the
            // handle exists are ignored.
            if (!IsHandleCreated)
            {
                return;
            }
            // Also skips queuing while the wizard control has no handle or has been disposed.
            if (wizardControl.IsHandleCreated && !wizardControl.IsDisposed)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(RunStageTwo));
            }
        }

        /// <summary>
        /// Leaves the label as it is when the label has not been created or when no usable
        /// appearance is found. Otherwise the found font and colour override the label's own.
        /// </summary>
        private void ApplyEditorAppearance()
        {
            if (descLabel == null)
            {
                return;
            }
            if (!TryGetAppearance(out Font font, out Color color))
            {
                return;
            }
            descLabel.Appearance.Options.UseFont = true;
            descLabel.Appearance.Font = font;
            descLabel.Appearance.Options.UseForeColor = true;
            descLabel.Appearance.ForeColor = color;
        }

        /// <summary>
        /// Looks up five public instance properties, named in the string table, on the wizard's
        /// appearance collection and tries them in order. The first one that is an
        /// AppearanceObject, is non-null and has a ForeColor other than Color.Empty supplies the
        /// result. For example, if the first two names don't exist, the third has an empty
        /// ForeColor and the fourth has one set, the fourth is used. The method returns false, with
        /// a null font and Color.Empty, when wizardControl is null or no property qualifies.
        /// </summary>
        private bool TryGetAppearance(out Font font, out Color color)
        {
            font = null;
            color = Color.Empty;
            WizardAppearanceCollection appearances = wizardControl?.Appearance;
            if (appearances == null)
            {
                return false;
            }
            string[] propertyNames = new string[]
            {
                StringTable.GetString2(33010),
                StringTable.GetString2(33004),
                StringTable.GetString2(32988),
                StringTable.GetString2(32978),
                StringTable.GetString2(32964)
            };
            Type appearanceType = appearances.GetType();
            for (int i = 0; i < propertyNames.Length; i++)
            {
                // A missing property gives null and is skipped, so names that the collection's
                // type lacks are tolerated.
                PropertyInfo property = appearanceType.GetProperty(propertyNames[i], BindingFlags.Instance | BindingFlags.Public);
                if (property == null)
                {
                    continue;
                }
                // Checks the declared type before reading, so properties of any other type are
                // never read.
                if (!typeof(AppearanceObject).IsAssignableFrom(property.PropertyType))
                {
                    continue;
                }
                AppearanceObject appearance = property.GetValue(appearances, null) as AppearanceObject;
                if (appearance == null)
                {
                    continue;
                }
                Color foreColor = appearance.ForeColor;
                // An unset colour means this appearance does not define a colour, so the search
                // moves on to the next name.
                if (foreColor == Color.Empty)
                {
                    continue;
                }
                color = foreColor;
                // Uses the appearance's font when it has one and otherwise the wizard control's
                // font, so a successful result always carries a font together with the colour.
                font = appearance.Font ?? wizardControl.Font;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The controls are visible only while OptionsPage is the selected page. Each one is
        /// null-checked, so this can run before BuildLocationPage has created them.
        /// </summary>
        private void SyncPageControls()
        {
            bool visible = wizardControl.SelectedPage == OptionsPage;
            if (codeGenOutputCombo != null)
            {
                codeGenOutputCombo.Visible = visible;
            }
            if (descLabel != null)
            {
                descLabel.Visible = visible;
            }
            if (ContentPanel != null)
            {
                ContentPanel.Visible = visible;
            }
        }
    }
}
