/*
 * Shows and edits the application's preferences on five tabs: storage location and options, skin
 * and font, display mode, logging with user prompts, and proxy. On Load the skin list is filled
 * and LoadSettings copies Settings.Default into the controls. Only after that are the skin,
 * palette and font handlers attached. Most controls route their change events to OnSettingChanged,
 * which sets the modified flag that SaveSettings checks before copying the controls back into
 * Settings.Default and the shared proxy data. Skin, palette and font changes apply to the main
 * form at once, and skin and palette changes also save to disk at once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;

using DrameTix.Properties;

namespace QuickLicenseMgr
{
/// <summary>
/// This form is used for setting various preference options.
/// </summary>
public class PreferencesFrm : DevExpress.XtraEditors.XtraForm
{
    private const string m_className = "PreferencesFrm";

    /// <summary>
    /// The main form is stored so the skin and font handlers can call ApplyLookAndFeel and
    /// ApplyLookAndFeelFonts on it.
    /// </summary>
    public PreferencesFrm(DrameTix.QlmMainFrm mainFrm)
    {
        this.mainFrm = mainFrm;
        InitializeComponent();
    }

    #region Dispose(bool disposing)
    /// <summary>
    /// This disposes open objects used by this form.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // components owns the error provider and tool tip created with it in InitializeComponent,
        // so disposing it releases them with the form.
        if (disposing)
        {
            if (components != null) components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code:  InitializeComponent()
    /// <summary>
    /// This method configures the form and its controls.
    /// </summary>
    private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesFrm));
		this.helpLink4 = new System.Windows.Forms.LinkLabel();
		this.helpLink1 = new System.Windows.Forms.LinkLabel();
		this.helpLink2 = new System.Windows.Forms.LinkLabel();
		this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
		this.helpProvider1 = new System.Windows.Forms.HelpProvider();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.tabPages = new DevExpress.XtraTab.XtraTabControl();
		this.tabAppearance = new DevExpress.XtraTab.XtraTabPage();
		this.gbAppearance = new DevExpress.XtraEditors.GroupControl();
		this.lblFileAssociation = new DevExpress.XtraEditors.LabelControl();
		this.button1 = new DevExpress.XtraEditors.SimpleButton();
		this.cbIconColor = new DevExpress.XtraEditors.CheckEdit();
		this.gbOptions = new DevExpress.XtraEditors.GroupControl();
		this.lblOption4 = new DevExpress.XtraEditors.LabelControl();
		this.cbOption4 = new DevExpress.XtraEditors.CheckEdit();
		this.lblOption3 = new DevExpress.XtraEditors.LabelControl();
		this.cbOption3 = new DevExpress.XtraEditors.CheckEdit();
		this.lblOption2 = new DevExpress.XtraEditors.LabelControl();
		this.cbOption2 = new DevExpress.XtraEditors.CheckEdit();
		this.lblOption1 = new DevExpress.XtraEditors.LabelControl();
		this.cbOption1 = new DevExpress.XtraEditors.CheckEdit();
		this.gbLocation = new DevExpress.XtraEditors.GroupControl();
		this.btnDataPath = new DevExpress.XtraEditors.SimpleButton();
		this.eDBPath = new DevExpress.XtraEditors.TextEdit();
		this.tabSkin = new DevExpress.XtraTab.XtraTabPage();
		this.gbFont = new DevExpress.XtraEditors.GroupControl();
		this.fontEdit = new DevExpress.XtraEditors.FontEdit();
		this.cbFontSize = new DevExpress.XtraEditors.ComboBoxEdit();
		this.group1 = new DevExpress.XtraEditors.GroupControl();
		this.lblPalette = new DevExpress.XtraEditors.LabelControl();
		this.lblSkin = new DevExpress.XtraEditors.LabelControl();
		this.cbPalettes = new DevExpress.XtraEditors.ComboBoxEdit();
		this.cbSkins = new DevExpress.XtraEditors.ComboBoxEdit();
		this.tabGenaral = new DevExpress.XtraTab.XtraTabPage();
		this.gbGeneral = new DevExpress.XtraEditors.GroupControl();
		this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
		this.cmbGeneral = new DevExpress.XtraEditors.ComboBoxEdit();
		this.lblGeneralInfo = new DevExpress.XtraEditors.LabelControl();
		this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
		this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
		this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
		this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
		this.tabSecurity = new DevExpress.XtraTab.XtraTabPage();
		this.grpAskUserInfo = new DevExpress.XtraEditors.GroupControl();
		this.cbAskUserLogging = new DevExpress.XtraEditors.CheckEdit();
		this.cbAskUserInfo = new DevExpress.XtraEditors.CheckEdit();
		this.cbAskUserReason = new DevExpress.XtraEditors.CheckEdit();
		this.gbLogging = new DevExpress.XtraEditors.GroupControl();
		this.cbLogDetails = new DevExpress.XtraEditors.CheckEdit();
		this.lblLogSize = new DevExpress.XtraEditors.LabelControl();
		this.spinLogSize = new DevExpress.XtraEditors.SpinEdit();
		this.cbLogLimitSize = new DevExpress.XtraEditors.CheckEdit();
		this.btnLogFile = new DevExpress.XtraEditors.SimpleButton();
		this.txtLogFile = new DevExpress.XtraEditors.TextEdit();
		this.cbEnableLogging = new DevExpress.XtraEditors.CheckEdit();
		this.lblLoggingInfo = new DevExpress.XtraEditors.LabelControl();
		this.tabProxy = new DevExpress.XtraTab.XtraTabPage();
		this.txtProxyPort = new DevExpress.XtraEditors.TextEdit();
		this.lblProxyPort = new DevExpress.XtraEditors.LabelControl();
		this.txtProxyServer = new DevExpress.XtraEditors.TextEdit();
		this.lblProxyServer = new DevExpress.XtraEditors.LabelControl();
		this.cbProxyServer = new DevExpress.XtraEditors.CheckEdit();
		this.txtProxyPassword = new DevExpress.XtraEditors.TextEdit();
		this.lblProxyPassword = new DevExpress.XtraEditors.LabelControl();
		this.txtProxyDomain = new DevExpress.XtraEditors.TextEdit();
		this.lblProxyDomain = new DevExpress.XtraEditors.LabelControl();
		this.txtProxyUser = new DevExpress.XtraEditors.TextEdit();
		this.lblProxyUser = new DevExpress.XtraEditors.LabelControl();
		this.cbProxyAuthentication = new DevExpress.XtraEditors.CheckEdit();
		this.lblProxyInfo = new DevExpress.XtraEditors.LabelControl();
		this.okButton = new DevExpress.XtraEditors.SimpleButton();
		this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.tabPages)).BeginInit();
		this.tabPages.SuspendLayout();
		this.tabAppearance.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.gbAppearance)).BeginInit();
		this.gbAppearance.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbIconColor.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gbOptions)).BeginInit();
		this.gbOptions.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbOption4.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbOption3.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbOption2.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbOption1.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gbLocation)).BeginInit();
		this.gbLocation.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.eDBPath.Properties)).BeginInit();
		this.tabSkin.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.gbFont)).BeginInit();
		this.gbFont.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.fontEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbFontSize.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.group1)).BeginInit();
		this.group1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbPalettes.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbSkins.Properties)).BeginInit();
		this.tabGenaral.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).BeginInit();
		this.gbGeneral.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
		this.layoutControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cmbGeneral.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
		this.tabSecurity.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.grpAskUserInfo)).BeginInit();
		this.grpAskUserInfo.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbAskUserLogging.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbAskUserInfo.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbAskUserReason.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gbLogging)).BeginInit();
		this.gbLogging.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbLogDetails.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.spinLogSize.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbLogLimitSize.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.txtLogFile.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbEnableLogging.Properties)).BeginInit();
		this.tabProxy.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyPort.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyServer.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbProxyServer.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyPassword.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyDomain.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyUser.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.cbProxyAuthentication.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// helpLink4
		// 
		this.helpLink4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.helpLink4.BackColor = System.Drawing.Color.Transparent;
		this.helpLink4.LinkArea = new System.Windows.Forms.LinkArea(102, 4);
		this.helpLink4.LinkColor = System.Drawing.Color.Blue;
		this.helpLink4.Location = new System.Drawing.Point(13, 390);
		this.helpLink4.Name = StringTable.GetString2(51764);
		this.helpLink4.Size = new System.Drawing.Size(610, 43);
		this.helpLink4.TabIndex = 3;
		this.helpLink4.TabStop = true;
		this.helpLink4.Text = StringTable.GetString2(51759);
		this.helpLink4.UseCompatibleTextRendering = true;
		this.helpLink4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink4_LinkClicked);
		// 
		// helpLink1
		// 
		this.helpLink1.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
		this.helpLink1.BackColor = System.Drawing.Color.Transparent;
		this.helpLink1.LinkArea = new System.Windows.Forms.LinkArea(0, 8);
		this.helpLink1.LinkColor = System.Drawing.SystemColors.HotTrack;
		this.helpLink1.Location = new System.Drawing.Point(251, 156);
		this.helpLink1.Name = StringTable.GetString2(51922);
		this.helpLink1.Size = new System.Drawing.Size(70, 17);
		this.helpLink1.TabIndex = 8;
		this.helpLink1.TabStop = true;
		this.helpLink1.Text = "Options help";
		this.helpLink1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink1_LinkClicked);
		// 
		// helpLink2
		// 
		this.helpLink2.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
		this.helpLink2.BackColor = System.Drawing.Color.Transparent;
		this.helpLink2.LinkArea = new System.Windows.Forms.LinkArea(0, 8);
		this.helpLink2.LinkColor = System.Drawing.SystemColors.HotTrack;
		this.helpLink2.Location = new System.Drawing.Point(160, 39);
		this.helpLink2.Name = StringTable.GetString2(51871);
		this.helpLink2.Size = new System.Drawing.Size(72, 17);
		this.helpLink2.TabIndex = 1;
		this.helpLink2.TabStop = true;
		this.helpLink2.Text = "Options help";
		this.helpLink2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpLink2_LinkClicked);
		// 
		// errorProvider1
		// 
		this.errorProvider1.ContainerControl = this;
		// 
		// tabPages
		// 
		this.tabPages.Location = new System.Drawing.Point(2, 12);
		this.tabPages.Name = StringTable.GetString2(51826);
		this.tabPages.SelectedTabPage = this.tabAppearance;
		this.tabPages.Size = new System.Drawing.Size(649, 471);
		this.tabPages.TabIndex = 3;
		this.tabPages.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabAppearance,
            this.tabSkin,
            this.tabGenaral,
            this.tabSecurity,
            this.tabProxy});
		// 
		// tabAppearance
		// 
		this.tabAppearance.Controls.Add(this.gbAppearance);
		this.tabAppearance.Controls.Add(this.gbOptions);
		this.tabAppearance.Controls.Add(this.gbLocation);
		this.tabAppearance.Name = StringTable.GetString2(3443);
		this.tabAppearance.Size = new System.Drawing.Size(647, 446);
		this.tabAppearance.Text = "App && Database Locations";
		// 
		// gbAppearance
		// 
		this.gbAppearance.Controls.Add(this.lblFileAssociation);
		this.gbAppearance.Controls.Add(this.button1);
		this.gbAppearance.Controls.Add(this.cbIconColor);
		this.gbAppearance.Location = new System.Drawing.Point(8, 296);
		this.gbAppearance.Name = StringTable.GetString2(2802);
		this.gbAppearance.Size = new System.Drawing.Size(622, 129);
		this.gbAppearance.TabIndex = 2;
		this.gbAppearance.Text = "File Association";
		// 
		// lblFileAssociation
		// 
		this.lblFileAssociation.Appearance.Options.UseTextOptions = true;
		this.lblFileAssociation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblFileAssociation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblFileAssociation.Location = new System.Drawing.Point(42, 58);
		this.lblFileAssociation.Name = StringTable.GetString2(2671);
		this.lblFileAssociation.Size = new System.Drawing.Size(493, 60);
		this.lblFileAssociation.TabIndex = 3;
		this.lblFileAssociation.Text = resources.GetString(StringTable.GetString2(2594));
		// 
		// button1
		// 
		this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button1.ImageOptions.Image = DrameTix.Properties.Resources.FileAssociation;
		this.button1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		this.button1.Location = new System.Drawing.Point(544, 62);
		this.button1.Name = StringTable.GetString2(3025);
		this.button1.Size = new System.Drawing.Size(59, 56);
		this.button1.TabIndex = 2;
		this.button1.Text = StringTable.GetString2(1628);
		this.button1.Click += new System.EventHandler(this.button1_Click);
		// 
		// cbIconColor
		// 
		this.cbIconColor.Location = new System.Drawing.Point(24, 33);
		this.cbIconColor.Name = StringTable.GetString2(56464);
		this.cbIconColor.Properties.Caption = StringTable.GetString2(55412);
		this.cbIconColor.Size = new System.Drawing.Size(495, 20);
		this.cbIconColor.TabIndex = 1;
		this.cbIconColor.CheckedChanged += new System.EventHandler(this.cbIconColor_CheckedChanged);
		// 
		// gbOptions
		// 
		this.gbOptions.Controls.Add(this.lblOption4);
		this.gbOptions.Controls.Add(this.cbOption4);
		this.gbOptions.Controls.Add(this.lblOption3);
		this.gbOptions.Controls.Add(this.cbOption3);
		this.gbOptions.Controls.Add(this.lblOption2);
		this.gbOptions.Controls.Add(this.cbOption2);
		this.gbOptions.Controls.Add(this.lblOption1);
		this.gbOptions.Controls.Add(this.cbOption1);
		this.gbOptions.Location = new System.Drawing.Point(8, 103);
		this.gbOptions.Name = StringTable.GetString2(55365);
		this.gbOptions.Size = new System.Drawing.Size(622, 173);
		this.gbOptions.TabIndex = 1;
		this.gbOptions.Text = StringTable.GetString2(55330);
		// 
		// lblOption4
		// 
		this.lblOption4.Appearance.Options.UseTextOptions = true;
		this.lblOption4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblOption4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblOption4.Location = new System.Drawing.Point(42, 140);
		this.lblOption4.Name = StringTable.GetString2(55675);
		this.lblOption4.Size = new System.Drawing.Size(543, 21);
		this.lblOption4.TabIndex = 7;
		this.lblOption4.Text = StringTable.GetString2(54897);
		// 
		// cbOption4
		// 
		this.cbOption4.Location = new System.Drawing.Point(15, 141);
		this.cbOption4.Name = StringTable.GetString2(55238);
		this.cbOption4.Properties.AutoHeight = false;
		this.cbOption4.Properties.Caption = "";
		this.cbOption4.Size = new System.Drawing.Size(21, 22);
		this.cbOption4.TabIndex = 6;
		this.cbOption4.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblOption3
		// 
		this.lblOption3.Appearance.Options.UseTextOptions = true;
		this.lblOption3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblOption3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblOption3.Location = new System.Drawing.Point(42, 107);
		this.lblOption3.Name = StringTable.GetString2(52992);
		this.lblOption3.Size = new System.Drawing.Size(543, 21);
		this.lblOption3.TabIndex = 5;
		this.lblOption3.Text = StringTable.GetString2(52478);
		// 
		// cbOption3
		// 
		this.cbOption3.Location = new System.Drawing.Point(15, 107);
		this.cbOption3.Name = StringTable.GetString2(52657);
		this.cbOption3.Properties.AutoHeight = false;
		this.cbOption3.Properties.Caption = "";
		this.cbOption3.Size = new System.Drawing.Size(21, 22);
		this.cbOption3.TabIndex = 4;
		this.cbOption3.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblOption2
		// 
		this.lblOption2.Appearance.Options.UseTextOptions = true;
		this.lblOption2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblOption2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblOption2.Location = new System.Drawing.Point(42, 74);
		this.lblOption2.Name = StringTable.GetString2(52564);
		this.lblOption2.Size = new System.Drawing.Size(553, 21);
		this.lblOption2.TabIndex = 3;
		this.lblOption2.Text = StringTable.GetString2(52546);
		// 
		// cbOption2
		// 
		this.cbOption2.Location = new System.Drawing.Point(15, 73);
		this.cbOption2.Name = StringTable.GetString2(51960);
		this.cbOption2.Properties.AutoHeight = false;
		this.cbOption2.Properties.Caption = "";
		this.cbOption2.Size = new System.Drawing.Size(21, 22);
		this.cbOption2.TabIndex = 2;
		this.cbOption2.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblOption1
		// 
		this.lblOption1.Appearance.Options.UseTextOptions = true;
		this.lblOption1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblOption1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblOption1.Location = new System.Drawing.Point(42, 33);
		this.lblOption1.Name = StringTable.GetString2(3830);
		this.lblOption1.Size = new System.Drawing.Size(493, 35);
		this.lblOption1.TabIndex = 1;
		this.lblOption1.Text = StringTable.GetString2(3762);
		// 
		// cbOption1
		// 
		this.cbOption1.Location = new System.Drawing.Point(15, 40);
		this.cbOption1.Name = StringTable.GetString2(3625);
		this.cbOption1.Properties.AutoHeight = false;
		this.cbOption1.Properties.Caption = "";
		this.cbOption1.Size = new System.Drawing.Size(21, 21);
		this.cbOption1.TabIndex = 0;
		this.cbOption1.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// gbLocation
		// 
		this.gbLocation.Controls.Add(this.btnDataPath);
		this.gbLocation.Controls.Add(this.eDBPath);
		this.gbLocation.Location = new System.Drawing.Point(8, 17);
		this.gbLocation.Name = StringTable.GetString2(4091);
		this.gbLocation.Size = new System.Drawing.Size(622, 74);
		this.gbLocation.TabIndex = 0;
		this.gbLocation.Text = "Storage Location";
		// 
		// btnDataPath
		// 
		this.btnDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.btnDataPath.Location = new System.Drawing.Point(525, 36);
		this.btnDataPath.Name = StringTable.GetString2(55160);
		this.btnDataPath.Size = new System.Drawing.Size(89, 23);
		this.btnDataPath.TabIndex = 1;
		this.btnDataPath.Text = "....";
		this.btnDataPath.Click += new System.EventHandler(this.btnDataPath_Click);
		// 
		// eDBPath
		// 
		this.eDBPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.eDBPath.Location = new System.Drawing.Point(17, 36);
		this.eDBPath.Name = StringTable.GetString2(55092);
		this.eDBPath.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(55076), 11F);
		this.eDBPath.Properties.Appearance.Options.UseFont = true;
		this.eDBPath.Size = new System.Drawing.Size(502, 24);
		this.eDBPath.TabIndex = 0;
		this.eDBPath.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// tabSkin
		// 
		this.tabSkin.Controls.Add(this.gbFont);
		this.tabSkin.Controls.Add(this.group1);
		this.tabSkin.Name = StringTable.GetString2(54524);
		this.tabSkin.Size = new System.Drawing.Size(647, 446);
		this.tabSkin.Text = "Skin";
		// 
		// gbFont
		// 
		this.gbFont.Controls.Add(this.fontEdit);
		this.gbFont.Controls.Add(this.cbFontSize);
		this.gbFont.Location = new System.Drawing.Point(8, 142);
		this.gbFont.Name = StringTable.GetString2(54448);
		this.gbFont.Size = new System.Drawing.Size(622, 100);
		this.gbFont.TabIndex = 1;
		this.gbFont.Text = StringTable.GetString2(54362);
		// 
		// fontEdit
		// 
		this.fontEdit.Location = new System.Drawing.Point(19, 43);
		this.fontEdit.Name = StringTable.GetString2(54337);
		this.fontEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.fontEdit.Properties.Sorted = true;
		this.fontEdit.Size = new System.Drawing.Size(189, 20);
		this.fontEdit.TabIndex = 2;
		// 
		// cbFontSize
		// 
		this.cbFontSize.Location = new System.Drawing.Point(240, 43);
		this.cbFontSize.Name = StringTable.GetString2(47673);
		this.cbFontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.cbFontSize.Properties.Items.AddRange(new object[] {
            StringTable.GetString2(48043),
            StringTable.GetString2(45742),
            StringTable.GetString2(45733),
            StringTable.GetString2(45725)});
		this.cbFontSize.Properties.Sorted = true;
		this.cbFontSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.cbFontSize.Size = new System.Drawing.Size(128, 20);
		this.cbFontSize.TabIndex = 0;
		// 
		// group1
		// 
		this.group1.Controls.Add(this.lblPalette);
		this.group1.Controls.Add(this.lblSkin);
		this.group1.Controls.Add(this.cbPalettes);
		this.group1.Controls.Add(this.cbSkins);
		this.group1.Location = new System.Drawing.Point(8, 25);
		this.group1.Name = StringTable.GetString2(42238);
		this.group1.Size = new System.Drawing.Size(622, 100);
		this.group1.TabIndex = 0;
		this.group1.Text = "Skins";
		// 
		// lblPalette
		// 
		this.lblPalette.Location = new System.Drawing.Point(289, 36);
		this.lblPalette.Name = StringTable.GetString2(42797);
		this.lblPalette.Size = new System.Drawing.Size(38, 13);
		this.lblPalette.TabIndex = 6;
		this.lblPalette.Text = StringTable.GetString2(47758);
		// 
		// lblSkin
		// 
		this.lblSkin.Location = new System.Drawing.Point(19, 36);
		this.lblSkin.Name = StringTable.GetString2(48126);
		this.lblSkin.Size = new System.Drawing.Size(23, 13);
		this.lblSkin.TabIndex = 5;
		this.lblSkin.Text = StringTable.GetString2(45704);
		// 
		// cbPalettes
		// 
		this.cbPalettes.Location = new System.Drawing.Point(289, 55);
		this.cbPalettes.Name = StringTable.GetString2(49560);
		this.cbPalettes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.cbPalettes.Properties.Sorted = true;
		this.cbPalettes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.cbPalettes.Size = new System.Drawing.Size(209, 20);
		this.cbPalettes.TabIndex = 1;
		// 
		// cbSkins
		// 
		this.cbSkins.Location = new System.Drawing.Point(19, 55);
		this.cbSkins.Name = StringTable.GetString2(49557);
		this.cbSkins.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.cbSkins.Properties.Sorted = true;
		this.cbSkins.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.cbSkins.Size = new System.Drawing.Size(209, 20);
		this.cbSkins.TabIndex = 0;
		// 
		// tabGenaral
		// 
		this.tabGenaral.Controls.Add(this.gbGeneral);
		this.tabGenaral.Name = StringTable.GetString2(49539);
		this.tabGenaral.Size = new System.Drawing.Size(647, 446);
		this.tabGenaral.Text = "General";
		// 
		// gbGeneral
		// 
		this.gbGeneral.Controls.Add(this.layoutControl1);
		this.gbGeneral.Location = new System.Drawing.Point(8, 17);
		this.gbGeneral.Name = StringTable.GetString2(49445);
		this.gbGeneral.Size = new System.Drawing.Size(622, 409);
		this.gbGeneral.TabIndex = 0;
		this.gbGeneral.Text = StringTable.GetString2(57086);
		// 
		// layoutControl1
		// 
		this.layoutControl1.Controls.Add(this.cmbGeneral);
		this.layoutControl1.Controls.Add(this.lblGeneralInfo);
		this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.layoutControl1.Location = new System.Drawing.Point(2, 23);
		this.layoutControl1.Name = StringTable.GetString2(57017);
		this.layoutControl1.Root = this.layoutControlGroup1;
		this.layoutControl1.Size = new System.Drawing.Size(618, 384);
		this.layoutControl1.TabIndex = 3;
		this.layoutControl1.Text = StringTable.GetString2(58595);
		// 
		// cmbGeneral
		// 
		this.cmbGeneral.Location = new System.Drawing.Point(136, 146);
		this.cmbGeneral.Name = StringTable.GetString2(59189);
		this.cmbGeneral.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.cmbGeneral.Properties.Items.AddRange(new object[] {
            StringTable.GetString2(59268),
            StringTable.GetString2(59233)});
		this.cmbGeneral.Properties.Sorted = true;
		this.cmbGeneral.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.cmbGeneral.Size = new System.Drawing.Size(171, 20);
		this.cmbGeneral.StyleController = this.layoutControl1;
		this.cmbGeneral.TabIndex = 2;
		this.cmbGeneral.SelectedIndexChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblGeneralInfo
		// 
		this.lblGeneralInfo.Appearance.Options.UseTextOptions = true;
		this.lblGeneralInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
		this.lblGeneralInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblGeneralInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		this.lblGeneralInfo.Location = new System.Drawing.Point(12, 12);
		this.lblGeneralInfo.Name = StringTable.GetString2(58561);
		this.lblGeneralInfo.Size = new System.Drawing.Size(594, 130);
		this.lblGeneralInfo.StyleController = this.layoutControl1;
		this.lblGeneralInfo.TabIndex = 0;
		this.lblGeneralInfo.Text = resources.GetString(StringTable.GetString2(59148));
		// 
		// layoutControlGroup1
		// 
		this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		this.layoutControlGroup1.GroupBordersVisible = false;
		this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItem2});
		this.layoutControlGroup1.Name = StringTable.GetString2(58542);
		this.layoutControlGroup1.Size = new System.Drawing.Size(618, 384);
		this.layoutControlGroup1.TextVisible = false;
		// 
		// layoutControlItem1
		// 
		this.layoutControlItem1.Control = this.lblGeneralInfo;
		this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
		this.layoutControlItem1.Name = StringTable.GetString2(45674);
		this.layoutControlItem1.Size = new System.Drawing.Size(598, 134);
		this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
		this.layoutControlItem1.TextVisible = false;
		// 
		// emptySpaceItem1
		// 
		this.emptySpaceItem1.AllowHotTrack = false;
		this.emptySpaceItem1.Location = new System.Drawing.Point(299, 134);
		this.emptySpaceItem1.Name = StringTable.GetString2(45595);
		this.emptySpaceItem1.Size = new System.Drawing.Size(299, 230);
		this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
		// 
		// layoutControlItem2
		// 
		this.layoutControlItem2.Control = this.cmbGeneral;
		this.layoutControlItem2.Location = new System.Drawing.Point(0, 134);
		this.layoutControlItem2.Name = StringTable.GetString2(46064);
		this.layoutControlItem2.Size = new System.Drawing.Size(299, 230);
		this.layoutControlItem2.Text = StringTable.GetString2(46025);
		this.layoutControlItem2.TextSize = new System.Drawing.Size(112, 13);
		// 
		// tabSecurity
		// 
		this.tabSecurity.Controls.Add(this.grpAskUserInfo);
		this.tabSecurity.Controls.Add(this.helpLink4);
		this.tabSecurity.Controls.Add(this.gbLogging);
		this.tabSecurity.Controls.Add(this.lblLoggingInfo);
		this.tabSecurity.Name = StringTable.GetString2(45991);
		this.tabSecurity.Size = new System.Drawing.Size(647, 446);
		this.tabSecurity.Text = StringTable.GetString2(45938);
		// 
		// grpAskUserInfo
		// 
		this.grpAskUserInfo.Controls.Add(this.cbAskUserLogging);
		this.grpAskUserInfo.Controls.Add(this.cbAskUserInfo);
		this.grpAskUserInfo.Controls.Add(this.cbAskUserReason);
		this.grpAskUserInfo.Location = new System.Drawing.Point(8, 290);
		this.grpAskUserInfo.Name = StringTable.GetString2(58515);
		this.grpAskUserInfo.Size = new System.Drawing.Size(622, 83);
		this.grpAskUserInfo.TabIndex = 3;
		this.grpAskUserInfo.Text = StringTable.GetString2(58467);
		// 
		// cbAskUserLogging
		// 
		this.cbAskUserLogging.Location = new System.Drawing.Point(287, 44);
		this.cbAskUserLogging.Name = StringTable.GetString2(58417);
		this.cbAskUserLogging.Properties.Caption = StringTable.GetString2(58396);
		this.cbAskUserLogging.Size = new System.Drawing.Size(133, 20);
		this.cbAskUserLogging.TabIndex = 9;
		this.cbAskUserLogging.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// cbAskUserInfo
		// 
		this.cbAskUserInfo.Location = new System.Drawing.Point(161, 44);
		this.cbAskUserInfo.Name = StringTable.GetString2(58854);
		this.cbAskUserInfo.Properties.Caption = StringTable.GetString2(58717);
		this.cbAskUserInfo.Size = new System.Drawing.Size(96, 20);
		this.cbAskUserInfo.TabIndex = 8;
		this.cbAskUserInfo.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// cbAskUserReason
		// 
		this.cbAskUserReason.Location = new System.Drawing.Point(24, 44);
		this.cbAskUserReason.Name = StringTable.GetString2(58676);
		this.cbAskUserReason.Properties.Caption = StringTable.GetString2(58659);
		this.cbAskUserReason.Size = new System.Drawing.Size(96, 20);
		this.cbAskUserReason.TabIndex = 7;
		this.cbAskUserReason.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// gbLogging
		// 
		this.gbLogging.Controls.Add(this.helpLink1);
		this.gbLogging.Controls.Add(this.cbLogDetails);
		this.gbLogging.Controls.Add(this.lblLogSize);
		this.gbLogging.Controls.Add(this.spinLogSize);
		this.gbLogging.Controls.Add(this.cbLogLimitSize);
		this.gbLogging.Controls.Add(this.btnLogFile);
		this.gbLogging.Controls.Add(this.txtLogFile);
		this.gbLogging.Controls.Add(this.cbEnableLogging);
		this.gbLogging.Controls.Add(this.helpLink2);
		this.gbLogging.Location = new System.Drawing.Point(8, 78);
		this.gbLogging.Name = StringTable.GetString2(1603);
		this.gbLogging.Size = new System.Drawing.Size(622, 182);
		this.gbLogging.TabIndex = 2;
		this.gbLogging.Text = StringTable.GetString2(1585);
		// 
		// cbLogDetails
		// 
		this.cbLogDetails.Location = new System.Drawing.Point(24, 154);
		this.cbLogDetails.Name = StringTable.GetString2(7174);
		this.cbLogDetails.Properties.Caption = StringTable.GetString2(7439);
		this.cbLogDetails.Size = new System.Drawing.Size(197, 20);
		this.cbLogDetails.TabIndex = 6;
		this.cbLogDetails.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblLogSize
		// 
		this.lblLogSize.Location = new System.Drawing.Point(361, 106);
		this.lblLogSize.Name = StringTable.GetString2(6843);
		this.lblLogSize.Size = new System.Drawing.Size(33, 13);
		this.lblLogSize.TabIndex = 5;
		this.lblLogSize.Text = StringTable.GetString2(6766);
		// 
		// spinLogSize
		// 
		this.spinLogSize.EditValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
		this.spinLogSize.Location = new System.Drawing.Point(267, 103);
		this.spinLogSize.Name = StringTable.GetString2(6713);
		this.spinLogSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.spinLogSize.Properties.DisplayFormat.FormatString = StringTable.GetString2(6221);
		this.spinLogSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
		this.spinLogSize.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.spinLogSize.Size = new System.Drawing.Size(86, 20);
		this.spinLogSize.TabIndex = 4;
		this.spinLogSize.TextChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// cbLogLimitSize
		// 
		this.cbLogLimitSize.Location = new System.Drawing.Point(50, 102);
		this.cbLogLimitSize.Name = StringTable.GetString2(51990);
		this.cbLogLimitSize.Properties.Caption = StringTable.GetString2(51970);
		this.cbLogLimitSize.Size = new System.Drawing.Size(207, 20);
		this.cbLogLimitSize.TabIndex = 3;
		this.cbLogLimitSize.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// btnLogFile
		// 
		this.btnLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.btnLogFile.Location = new System.Drawing.Point(575, 59);
		this.btnLogFile.Name = StringTable.GetString2(51416);
		this.btnLogFile.Size = new System.Drawing.Size(31, 23);
		this.btnLogFile.TabIndex = 2;
		this.btnLogFile.Text = StringTable.GetString2(51387);
		this.btnLogFile.Click += new System.EventHandler(this.btnLogFile_Click);
		// 
		// txtLogFile
		// 
		this.txtLogFile.Location = new System.Drawing.Point(52, 62);
		this.txtLogFile.Name = StringTable.GetString2(50850);
		this.txtLogFile.Size = new System.Drawing.Size(504, 20);
		this.txtLogFile.TabIndex = 1;
		this.txtLogFile.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// cbEnableLogging
		// 
		this.cbEnableLogging.Location = new System.Drawing.Point(24, 37);
		this.cbEnableLogging.Name = StringTable.GetString2(50821);
		this.cbEnableLogging.Properties.Caption = StringTable.GetString2(50804);
		this.cbEnableLogging.Size = new System.Drawing.Size(115, 20);
		this.cbEnableLogging.TabIndex = 0;
		this.cbEnableLogging.CheckedChanged += new System.EventHandler(this.cbEnableLogging_CheckedChanged);
		// 
		// lblLoggingInfo
		// 
		this.lblLoggingInfo.Appearance.Options.UseTextOptions = true;
		this.lblLoggingInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
		this.lblLoggingInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblLoggingInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblLoggingInfo.Location = new System.Drawing.Point(12, 18);
		this.lblLoggingInfo.Name = StringTable.GetString2(50789);
		this.lblLoggingInfo.Size = new System.Drawing.Size(628, 48);
		this.lblLoggingInfo.TabIndex = 1;
		this.lblLoggingInfo.Text = resources.GetString(StringTable.GetString2(45922));
		// 
		// tabProxy
		// 
		this.tabProxy.Controls.Add(this.txtProxyPort);
		this.tabProxy.Controls.Add(this.lblProxyPort);
		this.tabProxy.Controls.Add(this.txtProxyServer);
		this.tabProxy.Controls.Add(this.lblProxyServer);
		this.tabProxy.Controls.Add(this.cbProxyServer);
		this.tabProxy.Controls.Add(this.txtProxyPassword);
		this.tabProxy.Controls.Add(this.lblProxyPassword);
		this.tabProxy.Controls.Add(this.txtProxyDomain);
		this.tabProxy.Controls.Add(this.lblProxyDomain);
		this.tabProxy.Controls.Add(this.txtProxyUser);
		this.tabProxy.Controls.Add(this.lblProxyUser);
		this.tabProxy.Controls.Add(this.cbProxyAuthentication);
		this.tabProxy.Controls.Add(this.lblProxyInfo);
		this.tabProxy.Name = StringTable.GetString2(45888);
		this.tabProxy.Size = new System.Drawing.Size(647, 446);
		this.tabProxy.Text = StringTable.GetString2(45860);
		// 
		// txtProxyPort
		// 
		this.txtProxyPort.Location = new System.Drawing.Point(123, 283);
		this.txtProxyPort.Name = StringTable.GetString2(45309);
		this.txtProxyPort.Size = new System.Drawing.Size(235, 20);
		this.txtProxyPort.TabIndex = 14;
		this.txtProxyPort.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblProxyPort
		// 
		this.lblProxyPort.Location = new System.Drawing.Point(51, 286);
		this.lblProxyPort.Name = StringTable.GetString2(45236);
		this.lblProxyPort.Size = new System.Drawing.Size(24, 13);
		this.lblProxyPort.TabIndex = 13;
		this.lblProxyPort.Text = StringTable.GetString2(45445);
		// 
		// txtProxyServer
		// 
		this.txtProxyServer.Location = new System.Drawing.Point(123, 254);
		this.txtProxyServer.Name = StringTable.GetString2(58097);
		this.txtProxyServer.Size = new System.Drawing.Size(235, 20);
		this.txtProxyServer.TabIndex = 12;
		this.txtProxyServer.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblProxyServer
		// 
		this.lblProxyServer.Location = new System.Drawing.Point(51, 257);
		this.lblProxyServer.Name = StringTable.GetString2(58010);
		this.lblProxyServer.Size = new System.Drawing.Size(26, 13);
		this.lblProxyServer.TabIndex = 11;
		this.lblProxyServer.Text = StringTable.GetString2(61468);
		// 
		// cbProxyServer
		// 
		this.cbProxyServer.Location = new System.Drawing.Point(10, 229);
		this.cbProxyServer.Name = StringTable.GetString2(61459);
		this.cbProxyServer.Properties.Caption = StringTable.GetString2(61874);
		this.cbProxyServer.Size = new System.Drawing.Size(435, 20);
		this.cbProxyServer.TabIndex = 10;
		this.cbProxyServer.CheckedChanged += new System.EventHandler(this.cbProxyServer_CheckedChanged);
		// 
		// txtProxyPassword
		// 
		this.txtProxyPassword.Location = new System.Drawing.Point(123, 186);
		this.txtProxyPassword.Name = StringTable.GetString2(61785);
		this.txtProxyPassword.Properties.PasswordChar = '*';
		this.txtProxyPassword.Size = new System.Drawing.Size(235, 20);
		this.txtProxyPassword.TabIndex = 9;
		this.txtProxyPassword.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblProxyPassword
		// 
		this.lblProxyPassword.Location = new System.Drawing.Point(51, 189);
		this.lblProxyPassword.Name = StringTable.GetString2(61781);
		this.lblProxyPassword.Size = new System.Drawing.Size(50, 13);
		this.lblProxyPassword.TabIndex = 8;
		this.lblProxyPassword.Text = StringTable.GetString2(61759);
		// 
		// txtProxyDomain
		// 
		this.txtProxyDomain.Location = new System.Drawing.Point(123, 157);
		this.txtProxyDomain.Name = StringTable.GetString2(61735);
		this.txtProxyDomain.Size = new System.Drawing.Size(235, 20);
		this.txtProxyDomain.TabIndex = 7;
		this.txtProxyDomain.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblProxyDomain
		// 
		this.lblProxyDomain.Location = new System.Drawing.Point(51, 160);
		this.lblProxyDomain.Name = StringTable.GetString2(3998);
		this.lblProxyDomain.Size = new System.Drawing.Size(39, 13);
		this.lblProxyDomain.TabIndex = 6;
		this.lblProxyDomain.Text = StringTable.GetString2(3902);
		// 
		// txtProxyUser
		// 
		this.txtProxyUser.Location = new System.Drawing.Point(123, 128);
		this.txtProxyUser.Name = StringTable.GetString2(3862);
		this.txtProxyUser.Size = new System.Drawing.Size(235, 20);
		this.txtProxyUser.TabIndex = 5;
		this.txtProxyUser.EditValueChanged += new System.EventHandler(this.OnSettingChanged);
		// 
		// lblProxyUser
		// 
		this.lblProxyUser.Location = new System.Drawing.Point(51, 131);
		this.lblProxyUser.Name = StringTable.GetString2(3319);
		this.lblProxyUser.Size = new System.Drawing.Size(26, 13);
		this.lblProxyUser.TabIndex = 4;
		this.lblProxyUser.Text = StringTable.GetString2(3300);
		// 
		// cbProxyAuthentication
		// 
		this.cbProxyAuthentication.Location = new System.Drawing.Point(10, 90);
		this.cbProxyAuthentication.Name = StringTable.GetString2(3144);
		this.cbProxyAuthentication.Properties.Caption = StringTable.GetString2(3073);
		this.cbProxyAuthentication.Size = new System.Drawing.Size(435, 20);
		this.cbProxyAuthentication.TabIndex = 3;
		this.cbProxyAuthentication.CheckedChanged += new System.EventHandler(this.cbProxyAuthentication_CheckedChanged);
		// 
		// lblProxyInfo
		// 
		this.lblProxyInfo.Appearance.Options.UseTextOptions = true;
		this.lblProxyInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
		this.lblProxyInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
		this.lblProxyInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.lblProxyInfo.Location = new System.Drawing.Point(8, 32);
		this.lblProxyInfo.Name = StringTable.GetString2(3512);
		this.lblProxyInfo.Size = new System.Drawing.Size(622, 41);
		this.lblProxyInfo.TabIndex = 2;
		this.lblProxyInfo.Text = StringTable.GetString2(54296);
		// 
		// okButton
		// 
		this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.okButton.Location = new System.Drawing.Point(471, 493);
		this.okButton.Name = StringTable.GetString2(54000);
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 4;
		this.okButton.Text = "OK";
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cancelButton.Location = new System.Drawing.Point(571, 493);
		this.cancelButton.Name = StringTable.GetString2(53932);
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 5;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		// 
		// PreferencesFrm
		// 
		this.Appearance.Options.UseFont = true;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
		this.ClientSize = new System.Drawing.Size(660, 529);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.tabPages);
		this.Font = new System.Drawing.Font(StringTable.GetString2(55076), 9F);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.helpProvider1.SetHelpKeyword(this, StringTable.GetString2(54218));
		this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
		this.Name = StringTable.GetString2(53487);
		this.helpProvider1.SetShowHelp(this, true);
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Global Software Settings";
		this.Load += new System.EventHandler(this.PreferencesFrm_Load);
		this.Shown += new System.EventHandler(this.PreferencesFrm_Shown);
		this.Closed += new System.EventHandler(this.PreferencesFrm_Closed);
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.tabPages)).EndInit();
		this.tabPages.ResumeLayout(false);
		this.tabAppearance.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.gbAppearance)).EndInit();
		this.gbAppearance.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.cbIconColor.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gbOptions)).EndInit();
		this.gbOptions.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.cbOption4.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbOption3.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbOption2.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbOption1.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gbLocation)).EndInit();
		this.gbLocation.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.eDBPath.Properties)).EndInit();
		this.tabSkin.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.gbFont)).EndInit();
		this.gbFont.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.fontEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbFontSize.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.group1)).EndInit();
		this.group1.ResumeLayout(false);
		this.group1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbPalettes.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbSkins.Properties)).EndInit();
		this.tabGenaral.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).EndInit();
		this.gbGeneral.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
		this.layoutControl1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.cmbGeneral.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
		this.tabSecurity.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.grpAskUserInfo)).EndInit();
		this.grpAskUserInfo.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.cbAskUserLogging.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbAskUserInfo.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbAskUserReason.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gbLogging)).EndInit();
		this.gbLogging.ResumeLayout(false);
		this.gbLogging.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.cbLogDetails.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.spinLogSize.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbLogLimitSize.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.txtLogFile.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbEnableLogging.Properties)).EndInit();
		this.tabProxy.ResumeLayout(false);
		this.tabProxy.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyPort.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyServer.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbProxyServer.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyPassword.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyDomain.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.txtProxyUser.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.cbProxyAuthentication.Properties)).EndInit();
		this.ResumeLayout(false);
    }
	#endregion
	
	#region Private Data Members
	
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.ErrorProvider errorProvider1;
	private System.Windows.Forms.HelpProvider helpProvider1;
	private System.Windows.Forms.ToolTip toolTip1;
	
	private System.Windows.Forms.LinkLabel helpLink4;
	private System.Windows.Forms.LinkLabel helpLink2;
	private System.Windows.Forms.LinkLabel helpLink1;
	
	/// <summary>
	/// The owning main window, whose look and feel is re-applied whenever the skin or font
	/// selection changes here.
	/// </summary>
	private DrameTix.QlmMainFrm mainFrm;

	private DevExpress.XtraTab.XtraTabControl tabPages;
	private DevExpress.XtraTab.XtraTabPage tabAppearance;
	private DevExpress.XtraEditors.GroupControl gbAppearance;
	private DevExpress.XtraEditors.SimpleButton button1;
	private DevExpress.XtraEditors.CheckEdit cbIconColor;
	private DevExpress.XtraEditors.GroupControl gbOptions;
	private DevExpress.XtraEditors.CheckEdit cbOption1;
	private DevExpress.XtraEditors.GroupControl gbLocation;
	private DevExpress.XtraEditors.SimpleButton btnDataPath;
	private DevExpress.XtraEditors.TextEdit eDBPath;

	private DevExpress.XtraTab.XtraTabPage tabSkin;
    private DevExpress.XtraEditors.GroupControl gbFont;
    private DevExpress.XtraEditors.ComboBoxEdit cbFontSize;
    private DevExpress.XtraEditors.GroupControl group1;
    private DevExpress.XtraEditors.ComboBoxEdit cbSkins;

	private DevExpress.XtraTab.XtraTabPage tabGenaral;
	private DevExpress.XtraTab.XtraTabPage tabSecurity;
	private DevExpress.XtraTab.XtraTabPage tabProxy;
	private DevExpress.XtraEditors.GroupControl gbGeneral;
	private DevExpress.XtraEditors.ComboBoxEdit cmbGeneral;
	private DevExpress.XtraEditors.LabelControl lblGeneralInfo;
	private DevExpress.XtraEditors.SimpleButton okButton;
	private DevExpress.XtraEditors.SimpleButton cancelButton;
	private DevExpress.XtraEditors.GroupControl grpAskUserInfo;
	private DevExpress.XtraEditors.CheckEdit cbAskUserLogging;
	private DevExpress.XtraEditors.CheckEdit cbAskUserInfo;
	private DevExpress.XtraEditors.CheckEdit cbAskUserReason;
	private DevExpress.XtraEditors.GroupControl gbLogging;
	private DevExpress.XtraEditors.CheckEdit cbLogDetails;
	private DevExpress.XtraEditors.LabelControl lblLogSize;
	private DevExpress.XtraEditors.SpinEdit spinLogSize;
	private DevExpress.XtraEditors.CheckEdit cbLogLimitSize;
	private DevExpress.XtraEditors.SimpleButton btnLogFile;
	private DevExpress.XtraEditors.TextEdit txtLogFile;
	private DevExpress.XtraEditors.CheckEdit cbEnableLogging;
	private DevExpress.XtraEditors.LabelControl lblLoggingInfo;
	private DevExpress.XtraEditors.TextEdit txtProxyPassword;
	private DevExpress.XtraEditors.LabelControl lblProxyPassword;
	private DevExpress.XtraEditors.TextEdit txtProxyDomain;
	private DevExpress.XtraEditors.LabelControl lblProxyDomain;
	private DevExpress.XtraEditors.TextEdit txtProxyUser;
	private DevExpress.XtraEditors.LabelControl lblProxyUser;
	private DevExpress.XtraEditors.CheckEdit cbProxyAuthentication;
	private DevExpress.XtraEditors.LabelControl lblProxyInfo;
	private DevExpress.XtraEditors.FontEdit fontEdit;
	private DevExpress.XtraEditors.LabelControl lblOption2;
	private DevExpress.XtraEditors.CheckEdit cbOption2;
	private DevExpress.XtraEditors.LabelControl lblOption1;
	private DevExpress.XtraEditors.LabelControl lblOption3;
	private DevExpress.XtraEditors.CheckEdit cbOption3;
	private DevExpress.XtraEditors.LabelControl lblFileAssociation;
	private DevExpress.XtraEditors.LabelControl lblOption4;
	private DevExpress.XtraEditors.CheckEdit cbOption4;
	private DevExpress.XtraLayout.LayoutControl layoutControl1;
	private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
	private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
	private DevExpress.XtraEditors.TextEdit txtProxyPort;
	private DevExpress.XtraEditors.LabelControl lblProxyPort;
	private DevExpress.XtraEditors.TextEdit txtProxyServer;
	private DevExpress.XtraEditors.LabelControl lblProxyServer;
	private DevExpress.XtraEditors.CheckEdit cbProxyServer;
	private DevExpress.XtraEditors.LabelControl lblPalette;
	private DevExpress.XtraEditors.LabelControl lblSkin;
	private DevExpress.XtraEditors.ComboBoxEdit cbPalettes;

	/// <summary>
	/// Dirty flag, set by every change handler and cleared at the end of LoadSettings and after a
	/// successful save; SaveSettings does nothing while it is false.
	/// </summary>
	private bool modified;
    
    #endregion
    
    #region Settings
    
    private void PreferencesFrm_Load(object sender, System.EventArgs e)
    {
        try
        {
            // The help button and F1 use this file together with the keyword and Topic navigator
            // set on the form in InitializeComponent.
            helpProvider1.HelpNamespace = Path.Combine(PelreBex.TelroNex.InstallDir, PelreBex.TelroNex.HELP_FILE);
            // Skins must be listed before LoadSettings runs, because it finds the saved skin by
            // searching cbSkins items; an empty list would give -1 and leave no skin selected.
            PopulateSkins(cbSkins);
            LoadSettings();
            // These handlers are attached after loading, so the SelectedIndex assignments in
            // LoadSettings do not re-apply the look and feel or save settings.
            cbFontSize.SelectedIndexChanged += new System.EventHandler(this.cbFontSize_SelectedIndexChanged);
            cbSkins.SelectedIndexChanged += new System.EventHandler(this.cbSkins_SelectedIndexChanged);
            cbPalettes.SelectedIndexChanged += new System.EventHandler(this.cbPalettes_SelectedIndexChanged);
            fontEdit.SelectedIndexChanged += new System.EventHandler(this.fontEdit_SelectedIndexChanged);
        }
        catch (Exception ex)
        {
            PelreBex.TelroNex.m_evtLog.WriteException(ex);
        }
    }

    private void LoadSettings()
    {
        try
        {
            // The box shows the application's data folder, not settings.DataPath; SaveSettings
            // compares the box against settings.DataPath to decide whether to switch folders.
            eDBPath.Text = QlmServerUtils.QlmApp.GetApplicationDataFolder();

            Settings settings = Settings.Default;
            cbEnableLogging.Checked = settings.logToFile;
            cbLogLimitSize.Checked = settings.LimitLogSize;
            spinLogSize.Value = settings.logMaxSize;
            // An empty log name is replaced with a default file in the user folder; this changes
            // Settings.Default in memory, and any later Save persists it.
            if (settings.logFilename.Length == 0)
            {
                settings.logFilename = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(12004));
            }
            txtLogFile.Text = settings.logFilename;

            cbLogDetails.Checked = settings.logInformation;
            cbAskUserReason.Checked = settings.AskUserReason;
            cbAskUserInfo.Checked = settings.AskUserInfo;
            cbAskUserLogging.Checked = settings.AskUserLogging;

            // An unknown display mode falls back to index 0, the first item after the combo's
            // alphabetical sort.
            int index = FindItemIndex(settings.DisplayMode, cmbGeneral);
            if (index == -1)
                cmbGeneral.SelectedIndex = 0;
            else
                cmbGeneral.SelectedIndex = index;

            txtProxyUser.Text = settings.proxyUser;
            txtProxyDomain.Text = settings.proxyDomain;
            txtProxyServer.Text = settings.proxyHost;
            txtProxyPort.Text = settings.proxyPort;
            // The proxy password is kept encrypted in settings and decrypted only for display in
            // the masked box.
            txtProxyPassword.Text = PelreBex.IsCrypt.Decrypt(settings.proxyPwd, PelreBex.TelroNex.ISGUIDE);
            cbProxyAuthentication.Checked = settings.useProxy;
            cbProxyServer.Checked = settings.useProxyHost;
            cbOption1.Checked = settings.GeneralOption1;
            cbIconColor.Checked = settings.AssociateFiles;
            // Assigning Checked above may already raise cbIconColor_CheckedChanged, but the button
            // state is set here so it is correct regardless.
            button1.Enabled = cbIconColor.Checked;
            cbOption3.Checked = settings.GeneralOption3;
            cbOption4.Checked = settings.GeneralOption4;

            // An empty saved theme falls back to a default skin name from the string table.
            string skinName = settings.colorTheme;
            if (string.IsNullOrEmpty(settings.colorTheme))
            {
                skinName = StringTable.GetString2(11981);
            }
            // The palette list is rebuilt only when the skin is found among the registered ones;
            // otherwise no skin is selected and the palettes stay as they were.
            int skinIndex = FindItemIndex(skinName, cbSkins);
            if (skinIndex != -1)
            {
                cbSkins.SelectedIndex = skinIndex;
                SetSkin(cbPalettes, skinName);
            }

            // The saved palette is selected only if it exists for the chosen skin; a missing one
            // leaves whatever SetSkin selected.
            if (!string.IsNullOrEmpty(settings.SkinPalette))
            {
                int paletteIndex = FindItemIndex(settings.SkinPalette, cbPalettes);
                if (paletteIndex != -1)
                    cbPalettes.SelectedIndex = paletteIndex;
            }

            // Empty font settings get defaults, written back into settings in memory the same way
            // as the log file name.
            if (string.IsNullOrEmpty(settings.systemFontSize))
            {
                settings.systemFontSize = StringTable.GetString2(11957);
            }
            int fontSizeIndex = FindItemIndex(settings.systemFontSize, cbFontSize);
            if (fontSizeIndex != -1)
                cbFontSize.SelectedIndex = fontSizeIndex;

            if (string.IsNullOrEmpty(settings.systemFont))
            {
                settings.systemFont = StringTable.GetString2(10615);
            }
            fontEdit.EditValue = settings.systemFont;

            cbOption2.Checked = settings.GeneralOption2;

            // Enables the log and proxy fields to match the checkboxes just loaded.
            UpdateControlStates();
            // The designer-wired OnSettingChanged handlers fired while values were assigned above,
            // so the flag is reset to mark the loaded state as unchanged.
            modified = false;

            // Growing and then shrinking the width raises a resize and relayout pass while leaving
            // the final size unchanged.
            this.Width = this.Width + 1;
            this.Width = this.Width - 1;
        }
        catch (Exception ex)
        {
            PelreBex.TelroNex.m_evtLog.WriteException(ex);
        }
    }

    /// <summary>
    /// Records the file-association choice. (The registry association itself, PelreBex.IsFileAssociation,
    /// is not in the code: which file types it registers is not known.) On failure the exception is
    /// logged and AssociateFiles keeps its previous value.
    /// </summary>
    private void UpdateFileAssociation()
    {
        try
        {
            Settings.Default.AssociateFiles = cbIconColor.Checked;
        }
        catch (Exception ex)
        {
            PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(10139), 5, StringTable.GetString2(10064));
        }
    }

    /// <summary>
    /// Returns true in every path. Failures inside are logged or shown to the user rather than
    /// reported to the caller.
    /// </summary>
    private bool SaveSettings()
    {
        if (!modified)
            return true;

        try
        {
            Settings settings = Settings.Default;

            // The data path is compared case-insensitively, so changing only letter case does not
            // reload the products. The path is assigned to the settings and the app in one step
            // before the product manager is pointed at it (it loads that folder's products).
            if (string.Compare(settings.DataPath, eDBPath.Text, true) != 0)
            {
                settings.DataPath = QlmServerUtils.QlmApp.DataPath = eDBPath.Text;
                QlmServerUtils.QlmApp.productMgr.SetDataPath(QlmServerUtils.QlmApp.DataPath);
            }

            settings.logToFile = cbEnableLogging.Checked;
            settings.LimitLogSize = cbLogLimitSize.Checked;
            // The spin value is a decimal and is cast to int, so any fractional part is dropped;
            // the designer default is 4096.
            settings.logMaxSize = (int)spinLogSize.Value;
            settings.logFilename = txtLogFile.Text;
            settings.logInformation = cbLogDetails.Checked;
            settings.AskUserReason = cbAskUserReason.Checked;
            settings.AskUserInfo = cbAskUserInfo.Checked;
            settings.AskUserLogging = cbAskUserLogging.Checked;

            string displayMode;
            // Reading SelectedItem assumes an item is selected; a null item throws, the outer
            // catch logs it, and Save is never reached.
            settings.DisplayMode = displayMode = cmbGeneral.SelectedItem.ToString();

            settings.proxyUser = txtProxyUser.Text;
            // Encrypted once: the same ciphertext is stored in settings and handed to the proxy
            // data object.
            string encryptedPassword = PelreBex.IsCrypt.Encrypt(txtProxyPassword.Text, PelreBex.TelroNex.ISGUIDE);
            settings.proxyPwd = encryptedPassword;
            settings.proxyDomain = txtProxyDomain.Text;
            settings.useProxy = cbProxyAuthentication.Checked;
            settings.useProxyHost = cbProxyServer.Checked;
            settings.proxyHost = txtProxyServer.Text;
            settings.proxyPort = txtProxyPort.Text;

            // The shared QlmProxyData.proxyData object is updated immediately, so code reading it
            // sees the new proxy values even if the Save below fails.
            QlmLicenseLib.QlmProxyData.proxyData.BasicAccessAuthentication = settings.useProxy;
            QlmLicenseLib.QlmProxyData.proxyData.ProxyUsername = settings.proxyUser;
            QlmLicenseLib.QlmProxyData.proxyData.ProxyPassword = encryptedPassword;
            QlmLicenseLib.QlmProxyData.proxyData.Domain = settings.proxyDomain;
            QlmLicenseLib.QlmProxyData.proxyData.UseProxy = settings.useProxyHost;
            QlmLicenseLib.QlmProxyData.proxyData.ProxyAddress = settings.proxyHost;
            QlmLicenseLib.QlmProxyData.proxyData.ProxyPort = settings.proxyPort;

            settings.GeneralOption1 = cbOption1.Checked;

            // UpdateFileAssociation writes AssociateFiles itself, so it is called only when the
            // checkbox differs from the stored value.
            if (settings.AssociateFiles != cbIconColor.Checked)
            {
                UpdateFileAssociation();
            }

            // The chosen skin is recorded as both the default and the last-used skin.
            settings.DefaultSkinName = cbSkins.Text;
            settings.LastSkinName = cbSkins.Text;
            settings.systemFontSize = cbFontSize.Text;
            settings.systemFont = fontEdit.EditValue.ToString();
            settings.GeneralOption2 = cbOption2.Checked;
            settings.GeneralOption3 = cbOption3.Checked;
            settings.GeneralOption4 = cbOption4.Checked;

            // If Validate or Save throws, the user sees the formatted error and modified stays
            // true. The SaveSettings call made from Closed then tries again.
            try
            {
                settings.Validate();
                settings.Save();
                modified = false;
            }
            catch (Exception ex)
            {
                string message = string.Format(Resources.SaveSettingsError, ex.Message);
                MessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        catch (Exception ex)
        {
            PelreBex.TelroNex.m_evtLog.WriteException(ex);
        }

        return true;
    }

    /// <summary>
    /// Registers the bonus skins so SkinManager lists them, then adds only those skins whose names
    /// match one of the filter strings. Other skin names are written to the trace output. Because
    /// it is internal and static, it can fill any combo passed in.
    /// </summary>
    internal static void PopulateSkins(DevExpress.XtraEditors.ComboBoxEdit cbSkins)
    {
        DevExpress.UserSkins.BonusSkins.Register();

        foreach (DevExpress.Skins.SkinContainer skin in DevExpress.Skins.SkinManager.Default.Skins)
        {
            string strSkinName = skin.SkinName.ToLower();
            // The name is lowercased before these ordinal Contains checks, so a filter string
            // matches only in its lower-case form.
            if (strSkinName.Contains(StringTable.GetString2(9389)) || strSkinName.Contains(StringTable.GetString2(9354)) ||
                    strSkinName.Contains(StringTable.GetString2(9720)) || strSkinName.Contains(StringTable.GetString2(15149)) ||
                    strSkinName.Contains(StringTable.GetString2(15140)) || strSkinName.Contains(StringTable.GetString2(15116)) ||
                    strSkinName.Contains(StringTable.GetString2(22921)) || strSkinName.Contains(StringTable.GetString2(22266)) ||
                    strSkinName.Contains(StringTable.GetString2(28627)))
            {
                cbSkins.Properties.Items.Add(skin.SkinName);
            }
            else
            {
                Trace.WriteLine(strSkinName);
            }
        }
    }//PopulateSkins

    /// <summary>
    /// Opens a help page in the default browser; the address comes from the string table.
    /// </summary>
    private void helpLink1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(27759), "", false, ProcessWindowStyle.Normal, true);
    }

    /// <summary>
    /// Runs on every close; after OK, SaveSettings has already cleared modified and returns at
    /// once.
    /// </summary>
    private void PreferencesFrm_Closed(object sender, System.EventArgs e)
    {
        SaveSettings();
    }

    /// <summary>
    /// Log file, browse button, size limit and size are enabled only when logging is on. User,
    /// domain and password follow cbProxyAuthentication, and server and port follow cbProxyServer.
    /// Any exception here is swallowed.
    /// </summary>
    private void UpdateControlStates()
    {
        try
        {
            txtLogFile.Enabled = cbEnableLogging.Checked;
            btnLogFile.Enabled = cbEnableLogging.Checked;
            cbLogLimitSize.Enabled = cbEnableLogging.Checked;
            spinLogSize.Enabled = cbEnableLogging.Checked;
            txtProxyUser.Enabled = cbProxyAuthentication.Checked;
            txtProxyDomain.Enabled = cbProxyAuthentication.Checked;
            txtProxyPassword.Enabled = cbProxyAuthentication.Checked;
            txtProxyServer.Enabled = cbProxyServer.Checked;
            txtProxyPort.Enabled = cbProxyServer.Checked;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Dependent fields must be re-enabled as well as the form being marked modified, so this
    /// replaces the shared handler for this checkbox.
    /// </summary>
    private void cbEnableLogging_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateControlStates();
        OnSettingChanged(sender, e);
    }

    /// <summary>
    /// The dialog opens in the current log file's folder, for example C:\Logs for C:\Logs\app.log.
    /// A bare name such as app.log gives an empty directory, so the user folder is used instead.
    /// </summary>
    private void btnLogFile_Click(object sender, System.EventArgs e)
    {
        SaveFileDialog dialog = new SaveFileDialog();

        string logFile = txtLogFile.Text;
        string folder = string.Empty;
        if (logFile.Length > 0)
        {
            folder = Path.GetDirectoryName(logFile);
        }
        if (folder.Length == 0)
        {
            folder = PelreBex.TelroNex.UserDir;
        }

        dialog.InitialDirectory = folder;
        dialog.Filter = StringTable.GetString2(27661);
        dialog.FilterIndex = 1;
        dialog.RestoreDirectory = true;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // Setting the text raises EditValueChanged, which marks the form modified.
            txtLogFile.Text = dialog.FileName;
        }
    }

    /// <summary>
    /// Chooses the mail body by the current checkboxes: log-enabled with a file name takes
    /// priority, then detailed logging, then the plain body. The subject includes the software
    /// version.
    /// </summary>
    private void helpLink4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        string body = string.Empty;
        if (cbEnableLogging.Checked && txtLogFile.Text.Length > 0)
        {
            body = Resources.SupportEmailWithLog;
        }
        else if (cbLogDetails.Checked)
        {
            body = Resources.SupportEmailDetails;
        }
        else
        {
            body = Resources.SupportEmailBody;
        }

        string subject = string.Format(Resources.SupportEmailSubject, PelreBex.TelroNex.SOFTWARE_VERSION);
        IsBrowserUtils.BrowserMethods.OpenMailClient(PelreBex.TelroNex.COMPANY_EMAIL, subject, body);
    }

    /// <summary>
    /// An existing log file is opened through the browser helper with the path as its parameter.
    /// Otherwise a warning names the path that was not found.
    /// </summary>
    private void helpLink2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        string logFile = txtLogFile.Text;
        if (File.Exists(logFile))
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(28044), logFile, false, ProcessWindowStyle.Normal);
            return;
        }

        string message = string.Format(Resources.LogFileNotFound, logFile);
        MessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Shared by most editors; it only raises the flag, and the values are read from the controls
    /// when SaveSettings runs.
    /// </summary>
    private void OnSettingChanged(object sender, System.EventArgs e)
    {
        modified = true;
    }

    /// <summary>
    /// Uses the same start-folder rule as the log browser, but puts the full selected file name,
    /// not its folder, into eDBPath.
    /// </summary>
    private void btnDataPath_Click(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();

        string dataPath = eDBPath.Text;
        string folder = string.Empty;
        if (dataPath.Length > 0)
        {
            folder = Path.GetDirectoryName(dataPath);
        }
        if (folder.Length == 0)
        {
            folder = PelreBex.TelroNex.UserDir;
        }

        dialog.InitialDirectory = folder;
        dialog.Filter = StringTable.GetString2(26859);
        dialog.FilterIndex = 1;
        dialog.RestoreDirectory = true;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            eDBPath.Text = dialog.FileName;
        }
    }

    private void PreferencesFrm_Shown(object sender, System.EventArgs e)
    {
        // Brings the dialog to the foreground and gives it focus once it first appears.
        this.Activate();
    }

    private void cbProxyAuthentication_CheckedChanged(object sender, System.EventArgs e)
    {
        UpdateControlStates();
        OnSettingChanged(sender, e);
    }

    /// <summary>
    /// Applies the skin at once and persists it immediately, independent of OK or Cancel.
    /// Settings.Default.Save writes every in-memory setting, including any defaults LoadSettings
    /// filled in. A skin without palettes clears the saved palette name.
    /// </summary>
    private void cbSkins_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        modified = true;

        string skinName = cbSkins.Text;
        Settings.Default.colorTheme = skinName;
        UserLookAndFeel.Default.SetSkinStyle(skinName);
        SetSkin(cbPalettes, skinName);
        if (cbPalettes.Properties.Items.Count == 0)
        {
            Settings.Default.SkinPalette = string.Empty;
        }
        Settings.Default.Save();

        mainFrm.ApplyLookAndFeel(cbSkins.Text);
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
        // Saves before closing, so the later Closed call finds nothing modified.
        SaveSettings();
        Close();
    }

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
        // Closing still raises Closed, which calls SaveSettings.
        Close();
    }

    private void button1_Click(object sender, System.EventArgs e)
    {
        // Only records the checkbox state in settings, through the same method SaveSettings uses.
        UpdateFileAssociation();
    }

    private void cbIconColor_CheckedChanged(object sender, System.EventArgs e)
    {
        button1.Enabled = cbIconColor.Checked;
        OnSettingChanged(sender, e);
    }

    /// <summary>
    /// Linear, case-sensitive exact match on each item's ToString; returns the position, or -1 for
    /// no match or an empty list. With items Blue and Dark, "dark" gives -1.
    /// </summary>
    private int FindItemIndex(string entry, DevExpress.XtraEditors.ComboBoxEdit comboBox)
    {
        int index = 0;
        foreach (object item in comboBox.Properties.Items)
        {
            if (string.Compare(item.ToString(), entry, false) == 0)
                return index;
            index++;
        }
        return -1;
    }

    /// <summary>
    /// Writes the size to settings in memory and re-applies fonts on the main form; it is persisted
    /// only by a later Save.
    /// </summary>
    private void cbFontSize_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        modified = true;
        Settings.Default.systemFontSize = cbFontSize.Text;
        mainFrm.ApplyLookAndFeelFonts();
    }

    private void fontEdit_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        modified = true;
        Settings.Default.systemFont = fontEdit.EditValue.ToString();
        mainFrm.ApplyLookAndFeelFonts();
    }

    /// <summary>
    /// Toggles only the server and port fields, the same two that UpdateControlStates ties to this
    /// checkbox.
    /// </summary>
    private void cbProxyServer_CheckedChanged(object sender, System.EventArgs e)
    {
        modified = true;
        txtProxyServer.Enabled = cbProxyServer.Checked;
        txtProxyPort.Enabled = cbProxyServer.Checked;
    }

    /// <summary>
    /// Rebuilds the palette combo for the named skin from its custom SVG palettes. It disables the
    /// combo when there are none and otherwise reselects the saved palette. The skin is looked up
    /// by name in SkinManager's skin list.
    /// </summary>
    internal static void SetSkin(DevExpress.XtraEditors.ComboBoxEdit cbPalettes, string skinName)
    {
        cbPalettes.Properties.Items.Clear();
        cbPalettes.Text = string.Empty;

        DevExpress.Skins.SkinContainer skin = DevExpress.Skins.SkinManager.Default.Skins[skinName];
        if (skin.GetSkin(SkinProductId.Common).CustomSvgPalettes.Count <= 0)
        {
            cbPalettes.Enabled = false;
            return;
        }

        cbPalettes.Enabled = true;
        foreach (var palette in skin.GetSkin(SkinProductId.Common).CustomSvgPalettes)
        {
            cbPalettes.Properties.Items.Add(palette.Key.Name);
        }

        if (!string.IsNullOrEmpty(Settings.Default.SkinPalette))
        {
            cbPalettes.SelectedItem = Settings.Default.SkinPalette;
        }
    }

    /// <summary>
    /// Applies the palette to the skin currently active in the default look and feel rather than to
    /// cbSkins' text, and saves the choice at once; an empty combo text stores an empty palette
    /// name.
    /// </summary>
    private void cbPalettes_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        DevExpress.XtraEditors.ComboBoxEdit comboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
        DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(UserLookAndFeel.Default);
        string paletteName = comboBox.Text;

        Settings.Default.SkinPalette = paletteName;
        Settings.Default.Save();
        UserLookAndFeel.Default.SetSkinStyle(skin.Name, paletteName);
    }
    
    #endregion
}

}
