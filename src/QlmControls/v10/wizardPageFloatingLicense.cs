/*
 * Builds and drives a wizard page where the user picks a floating-license database type (XML, MS
 * Access or MS SQL) and location, then checks that database for a valid license. The constructor
 * fills the type drop-down, and PostInitialize reads the stored location and preselects a matching
 * type. BrowseButton_Click fills the name box through a folder, file or server dialog, depending
 * on the selected type. The check handler, wired to Help_Button's Click, creates a missing XML
 * file, runs the license check and reports the result to the wizard. NextPage and SetFinishButton
 * then choose which page's data is collected and whether the button reads Next or Finish.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QlmLicenseLib;

namespace QlmControls.v10
{
[ToolboxItem(false)]
public partial class wizardPageFloatingLicense : QlmWizardPage, IDisposable
{
    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.PictureBox picValid;
    internal System.Windows.Forms.Label _dbNameErrorLabel;
    internal ActivationTextBox _dbNameLabel;
    internal System.Windows.Forms.Label _lblTitle;
    internal System.Windows.Forms.PictureBox picError;
    internal System.Windows.Forms.Label _pnlInstructions;
    internal System.Windows.Forms.Label _pBrowseForDatabase;
    internal System.Windows.Forms.Label ServerLabel;
    internal QlmButton Help_Button;
    internal QlmButton BrowseButton;
    private System.Windows.Forms.FolderBrowserDialog _fbxBrowseDialog;
    private System.Windows.Forms.OpenFileDialog _odbcBrowseDialog;
    internal QlmDropDown _dbTypeComboBox;
    internal System.Windows.Forms.Label _panelLocateMsg;
    internal System.Windows.Forms.PictureBox picMainIcon;
    private System.Windows.Forms.TableLayoutPanel _tlpMainPanel;
    private QlmSeparator _qlmSeparatorHorizPanel;
    // Controls the wizard styles on this page; the page's layout has no place for them.
    internal DevExpress.XtraEditors.GroupControl captionGroup = new DevExpress.XtraEditors.GroupControl();
    internal QlmButton btnCheckLicense = new QlmButton();
    internal QlmButton btnServerSettings = new QlmButton();

    /// <summary>
    /// Pairs a display name with a database format. ToString returns the name, so the drop-down
    /// shows it and BrowseButton_Click can branch on that exact text ("XML", "MS Access").
    /// </summary>
    public class ItemData
    {
        public string name;
        public FloatingDbFormat dbType;
        public ItemData(string name, FloatingDbFormat dbt)
        {
            this.name = name;
            this.dbType = dbt;
        }
        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Hands the table layout panel to the base page as the content it hosts.
    /// </summary>
    protected override Control CardContentControl => _tlpMainPanel;

    /// <summary>
    /// Items are added in the order XML, MS Access, MS SQL, giving indexes 0, 1 and 2;
    /// IndexOfDbFormat relies on that order, so a reorder here must be mirrored there.
    /// </summary>
    public wizardPageFloatingLicense()
    {
        InitializeComponent();
        ItemData item = new ItemData("XML", QlmLicenseLib.FloatingDbFormat.Xml);
        _dbTypeComboBox.Items.Add(item);
        item = new ItemData("MS Access", QlmLicenseLib.FloatingDbFormat.MS_Access);
        _dbTypeComboBox.Items.Add(item);
        item = new ItemData("MS SQL", QlmLicenseLib.FloatingDbFormat.MS_SQL);
        _dbTypeComboBox.Items.Add(item);
        _dbTypeComboBox.SelectionLength = 0;
    }

    /// <summary>
    /// Disposes the designer container only on an explicit dispose, then lets the base page release
    /// its own resources.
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
    /// InitializeComponent gives picValid an arrow image; clearing it and the error text on load
    /// starts the page with no pass or fail shown.
    /// </summary>
    private void this_Load(object sender, EventArgs e)
    {
        _dbNameErrorLabel.Text = "";
        picValid.Image = null;
        PositionControls();
    }

    /// <summary>
    /// Runs only for floating licenses. The stored location comes back through the ref argument,
    /// and the drop-down index is set from the type guessed from that name. For example, a name
    /// guessed as DbMsAccess selects index 1.
    /// </summary>
    public override void PostInitialize()
    {
        if (programInfo.IsFloatingLicense)
        {
            QlmFloatingLicenseMgr floatMgr = FloatingDB.InitFloatingDbMgr(string.Empty, programInfo.license);
            string dbName = string.Empty;
            floatMgr.ReadFloatingLicenseLocation(ref dbName);
            _dbNameLabel.Text = dbName;
            picMainIcon.Image = programInfo.GetImageAsWellSized(picMainIcon.Image);
            picValid.Image = programInfo.GetImageAsWellSized(picValid.Image);
            picError.Image = programInfo.GetImageAsWellSized(picError.Image);
            FloatingDbType dbType = floatMgr.GuessFloatingDbType(dbName);
            _dbTypeComboBox.SelectedIndex = IndexOfDbFormat(dbType);
            _dbTypeComboBox.SelectionLength = 0;
        }
    }

    /// <summary>
    /// A null selection is treated as XML. For XML, a name that is not an existing file is resolved
    /// against AppDataProgramDirectory if relative (so "lic.xml" becomes a path under that folder)
    /// and created empty if still missing. A failure there is shown in a message box, and the check
    /// still runs. The resolved path is only passed to the check; the name box keeps the text the
    /// user typed. Other types pass the text unchanged.
    /// </summary>
    private void _dbTnameTextBox_TextChanged(object sender, EventArgs e)
    {
        var dbName = _dbNameLabel.Text;
        var dbItem = (ItemData)_dbTypeComboBox.SelectedItem;
        if (dbItem == null)
        {
            dbItem = new ItemData("XML", QlmLicenseLib.FloatingDbFormat.Xml);
        }
        if (dbItem.dbType == QlmLicenseLib.FloatingDbFormat.Xml)
        {
            if (!File.Exists(dbName))
            {
                try
                {
                    if (FloatingDB.IsRelativePath(dbName))
                        dbName = FileUtils.FormatAsAbsolutePath(dbName, programInfo.AppDataProgramDirectory);

                    if (!File.Exists(dbName))
                    {
                        FileUtils.Instance.TouchFile(dbName);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(this, ex.Message, MsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        string errorMsgOut = string.Empty;
        // On failure the wizard recomputes its status and marks the nav button as an error. On
        // success this page's data is collected and the chosen format is stored on the wizard, so
        // FloatingDbFormat changes only after a passing check.
        if (!QlmActivationLicense.CheckCurrentDbForValidLicense(programInfo, dbName, ref errorMsgOut))
        {
            wizardParent.CalcReturnStatus(this);
            wizardParent.NavColorUpdateBtn(this, NavigateButton.ElevationLevel.Error, true);
            _dbNameErrorLabel.Text = errorMsgOut;
            picError.Image = programInfo.ErrorImage;
        }
        else
        {
            OnCollectDoD(this);
            // errorMsgOut is written even on success, which replaces any earlier failure text with
            // whatever the check returned.
            _dbNameErrorLabel.Text = errorMsgOut;
            picError.Image = programInfo.ValidImage;
            wizardParent.FloatingDbFormat = dbItem.dbType;
        }
    }

    /// <summary>
    /// Earlier tests take priority. uactrl4 alone, or uactrlAll together with uactrl1 and uactrl0,
    /// collects page 4. Otherwise the highest of uactrl3, 2, 1 or 0 that is set decides, and with
    /// none set this page is collected.
    /// </summary>
    public override void NextPage()
    {
        if (wizardParent.evalAgain || wizardParent.showReasonForEvaluation)
        {
            wizardParent.fillBackground = true;
        }
        if ((wizardParent.uactrlAll && wizardParent.uactrl1 && wizardParent.uactrl0) || wizardParent.uactrl4)
        {
            OnCollectDoD(wizardParent.GetPage(programInfo.ControlTitle4));
        }
        else if (wizardParent.uactrl3)
        {
            OnCollectDoD(wizardParent.GetPage(programInfo.ControlTitle3));
        }
        else if (wizardParent.uactrl2)
        {
            OnCollectDoD(wizardParent.GetPage(programInfo.ControlTitle2));
        }
        else if (wizardParent.uactrl1)
        {
            OnCollectDoD(wizardParent.GetPage(programInfo.ControlTitle1));
        }
        else if (wizardParent.uactrl0)
        {
            OnCollectDoD(wizardParent.GetPage(programInfo.ControlTitle0));
        }
        else
        {
            OnCollectDoD(this);
        }
    }


    /// <summary>
    /// CalcReturnStatus decides the action. False flags the nav button as needing input and keeps
    /// Next; true clears the flag and switches to Finish.
    /// </summary>
    public override void SetFinishButton()
    {
        if (!wizardParent.CalcReturnStatus(this))
        {
            wizardParent.NavColorUpdateBtn(this, NavigateButton.ElevationLevel.RequiresUserInput, wizardParent.highlightNavButtons);
            wizardPage_NavActions(this, QlmWizardPage.EFinishButtonAction.Next);
        }
        else
        {
            wizardParent.NavColorUpdateBtn(this, NavigateButton.ElevationLevel.None, wizardParent.highlightNavButtons);
            wizardPage_NavActions(this, QlmWizardPage.EFinishButtonAction.Finish);
        }
    }

    /// <summary>
    /// Called on load and on every resize, and it only pins Help_Button to the right edge.
    /// </summary>
    public override void PositionControls()
    {
        Help_Button.Anchor = AnchorStyles.Right;
    }

    private void this_VisibleChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The trimmed display text of the selection picks the dialog, with no selection treated as
    /// XML. Any text other than "XML" or "MS Access" falls through to the server connection form.
    /// Browsing only fills the name box and does not run the license check.
    /// </summary>
    private void BrowseButton_Click(object sender, EventArgs e)
    {
        string csConnectStr = "XML";
        if (_dbTypeComboBox.SelectedItem != null)
        {
            csConnectStr = _dbTypeComboBox.SelectedItem.ToString().Trim();
        }
        if (csConnectStr == "XML")
        {
            // The default folder stays in place when the name box is empty, or when converting its
            // text to an absolute path throws, because the exception is ignored.
            _fbxBrowseDialog.SelectedPath = QlmWizardPage.FNAME_DEFAULT_FLOATING_LIC;
            try
            {
                if (!string.IsNullOrEmpty(_dbNameLabel.Text))
                {
                    _fbxBrowseDialog.SelectedPath = PathUtils.GetPath_AsAbsolute(_dbNameLabel.Text);
                }
            }
            catch
            {
            }
            if (_fbxBrowseDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The default file name in the chosen folder is made absolute against
                // AppDataProgramDirectory, and a missing file is created empty.
                string initialDir = FileUtils.FormatAsAbsolutePath(Path.Combine(_fbxBrowseDialog.SelectedPath, Path.GetFileName(wizardParent.QlmFloatingLicenseFilename)), programInfo.AppDataProgramDirectory);
                _dbNameLabel.Text = initialDir;
                if (!File.Exists(initialDir))
                {
                    try
                    {
                        FileUtils.Instance.TouchFile(initialDir);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, MsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return;
        }
        else if (csConnectStr == "MS Access")
        {
            // The file name is cleared so the dialog does not reopen on the previous choice.
            _odbcBrowseDialog.Filter = "Access Database (*.mdb)|*.mdb|Sql Dialect Files (*.sql)|*.sql";
            _odbcBrowseDialog.FileName = "";
            if (_odbcBrowseDialog.ShowDialog(this) == DialogResult.OK)
            {
                _dbNameLabel.Text = _odbcBrowseDialog.FileName;
            }
            return;
        }
        // The connection form is seeded with the current text and every stored server setting. On
        // OK the name box holds the server and database joined by one space, such as "srv01 licdb"
        // for server srv01 and database licdb.
        QlmConnectToDbFrm2 form = QlmConnectToDbFrm2.New(_dbNameLabel.Text);
        form.InitConnection(programInfo.hSubAccount,
                            programInfo.hIpAddress,
                            programInfo.hPortNumber,
                            programInfo.hDatabaseName,
                            programInfo.hUserName,
                            programInfo.mFloatingPassword,
                            programInfo.mFloatingSiteID,
                            programInfo.mFloatingvendorname,
                            programInfo.hTcpTimeout,
                            programInfo.hUseSSL,
                            programInfo.hSslType,
                            programInfo.hSslProtocol,
                            programInfo.hTransactionalDb,
                            programInfo.hDisableTransactions,
                            programInfo.hDisableOptimisticLock,
                            programInfo.floatLicSqlSvrConnectStr,
                            programInfo.hAPIKey,
                            programInfo.hDbProvider,
                            programInfo.hThemeColor,
                            programInfo.hconnectTimeout,
                            programInfo.hreadWriteTimeout);
        if (form.ShowDialog() == DialogResult.OK)
        {
            _dbNameLabel.Text = String.Format("{0} {1}", form.ServerName, form.DatabaseName);
        }
    }

    private void this_Resize(object sender, EventArgs e)
    {
        PositionControls();
    }

    /// <summary>
    /// Maps a guessed database type to a drop-down index built by the constructor. DbMsAccess gives
    /// 1, DbSql gives 2, and DbXml or any unlisted value gives 0, which is XML.
    /// </summary>
    private int IndexOfDbFormat(FloatingDbType dbFormat)
    {
        int retVal = 0;
        switch (dbFormat)
        {
            case FloatingDbType.DbMsAccess:
                retVal = 1;
                break;
            case FloatingDbType.DbSql:
                retVal = 2;
                break;
            case FloatingDbType.DbXml:
                retVal = 0;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Builds a 5-column, 9-row table in which the last row takes all remaining height. It places
    /// each control in its cell and hooks Load, Resize and VisibleChanged. Help_Button's Click runs
    /// the license check handler.
    /// </summary>
    private void InitializeComponent()
    {
        _fbxBrowseDialog = new System.Windows.Forms.FolderBrowserDialog();
        _odbcBrowseDialog = new System.Windows.Forms.OpenFileDialog();
        BrowseButton = new QlmButton();
        Help_Button = new QlmButton();
        _dbTypeComboBox = new QlmDropDown();
        ServerLabel = new System.Windows.Forms.Label();
        _pBrowseForDatabase = new System.Windows.Forms.Label();
        _panelLocateMsg = new System.Windows.Forms.Label();
        _dbNameLabel = new ActivationTextBox();
        picValid = new System.Windows.Forms.PictureBox();
        picError = new System.Windows.Forms.PictureBox();
        _dbNameErrorLabel = new System.Windows.Forms.Label();
        _lblTitle = new System.Windows.Forms.Label();
        _pnlInstructions = new System.Windows.Forms.Label();
        picMainIcon = new System.Windows.Forms.PictureBox();
        _tlpMainPanel = new System.Windows.Forms.TableLayoutPanel();
        _qlmSeparatorHorizPanel = new QlmSeparator();
        ((System.ComponentModel.ISupportInitialize)BrowseButton).BeginInit();
        ((System.ComponentModel.ISupportInitialize)Help_Button).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_dbTypeComboBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)picValid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)picError).BeginInit();
        ((System.ComponentModel.ISupportInitialize)picMainIcon).BeginInit();
        _tlpMainPanel.SuspendLayout();
        SuspendLayout();
        // 
        // _odbcBrowseDialog
        // 
        _odbcBrowseDialog.FileName = "";
        // 
        // BrowseButton
        // 
        BrowseButton.Active = false;
        BrowseButton.Activecolor = System.Drawing.Color.Gainsboro;
        BrowseButton.AutoSize = true;
        BrowseButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        BrowseButton.BackColor = System.Drawing.Color.Gainsboro;
        BrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        BrowseButton.BorderColor = System.Drawing.Color.Black;
        BrowseButton.BorderRadius = 16;
        BrowseButton.ButtonText = "Browse";
        BrowseButton.Cursor = System.Windows.Forms.Cursors.Hand;
        BrowseButton.DisabledBorderColor = System.Drawing.Color.Black;
        BrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        BrowseButton.Font = new System.Drawing.Font("Arial", 11F);
        BrowseButton.ForeColor = System.Drawing.Color.White;
        BrowseButton.OnHovercolor = System.Drawing.Color.DarkGray;
        BrowseButton.Iconimage_Selected = null;
        BrowseButton.Image = null;
        BrowseButton.ImageDisabled = null;
        BrowseButton.Iconimage_Selected = null;
        BrowseButton.ImageOffsetX = 0;
        BrowseButton.ImageOffsetY = 0;
        BrowseButton.ImageResize = true;
        BrowseButton.ImageRotation = 0D;
        BrowseButton.ImageScaling = true;
        BrowseButton.ImageSizePercent = 50D;
        BrowseButton.ImageSource = null;
        BrowseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        BrowseButton.ImeMode = System.Windows.Forms.ImeMode.Off;
        BrowseButton.IsDefault = false;
        BrowseButton.Location = new System.Drawing.Point(541, 241);
        BrowseButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        BrowseButton.MaximumSize = new System.Drawing.Size(32, 32);
        BrowseButton.MinimumSize = new System.Drawing.Size(32, 32);
        BrowseButton.Name = "BrowseButton";
        BrowseButton.Normalcolor = System.Drawing.Color.Gainsboro;
        BrowseButton.BorderColor = System.Drawing.Color.Transparent;
        BrowseButton.Activecolor = System.Drawing.Color.White;
        BrowseButton.ShowFocusBorder = false;
        BrowseButton.Size = new System.Drawing.Size(32, 32);
        BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
        BrowseButton.TabIndex = 7;
        BrowseButton.Text = "Browse";
        BrowseButton.Textcolor = System.Drawing.Color.White;
        BrowseButton.TextFont = new System.Drawing.Font("Arial", 11F);
        BrowseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        BrowseButton.UseVisualStyleBackColor = false;
        BrowseButton.Value = 0;
        BrowseButton.Click += BrowseButton_Click;
        // 
        // Help_Button
        // 
        Help_Button.Active = false;
        Help_Button.Activecolor = System.Drawing.Color.Gainsboro;
        Help_Button.AutoSize = true;
        Help_Button.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        Help_Button.BackColor = System.Drawing.Color.Gainsboro;
        Help_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        Help_Button.BorderColor = System.Drawing.Color.Black;
        Help_Button.BorderRadius = 25;
        Help_Button.ButtonText = "License help";
        _tlpMainPanel.SetColumnSpan(Help_Button, 2);
        Help_Button.Cursor = System.Windows.Forms.Cursors.Hand;
        Help_Button.DisabledBorderColor = System.Drawing.Color.Black;
        Help_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        Help_Button.Font = new System.Drawing.Font("Arial", 12F);
        Help_Button.ForeColor = System.Drawing.Color.White;
        Help_Button.OnHovercolor = System.Drawing.Color.DarkGray;
        Help_Button.Iconimage_Selected = null;
        Help_Button.Image = null;
        Help_Button.ImageDisabled = null;
        Help_Button.Iconimage_Selected = null;
        Help_Button.ImageOffsetX = 0;
        Help_Button.ImageOffsetY = 0;
        Help_Button.ImageResize = true;
        Help_Button.ImageRotation = 0D;
        Help_Button.ImageScaling = true;
        Help_Button.ImageSizePercent = 50D;
        Help_Button.ImageSource = null;
        Help_Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Help_Button.ImeMode = System.Windows.Forms.ImeMode.Off;
        Help_Button.IsDefault = false;
        Help_Button.Location = new System.Drawing.Point(57, 283);
        Help_Button.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        Help_Button.MaximumSize = new System.Drawing.Size(0, 31);
        Help_Button.MinimumSize = new System.Drawing.Size(140, 31);
        Help_Button.Name = "Help_Button";
        Help_Button.Normalcolor = System.Drawing.Color.Gainsboro;
        Help_Button.BorderColor = System.Drawing.Color.Transparent;
        Help_Button.Activecolor = System.Drawing.Color.White;
        Help_Button.ShowFocusBorder = false;
        Help_Button.Size = new System.Drawing.Size(140, 31);
        Help_Button.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
        Help_Button.TabIndex = 8;
        Help_Button.Text = "License help";
        Help_Button.Textcolor = System.Drawing.Color.White;
        Help_Button.TextFont = new System.Drawing.Font("Arial", 12F);
        Help_Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        Help_Button.UseVisualStyleBackColor = false;
        Help_Button.Value = 0;
        Help_Button.Click += _dbTnameTextBox_TextChanged;
        // 
        // _dbTypeComboBox
        // 
        _dbTypeComboBox.AllowTyping = false;
        _dbTypeComboBox.ArrowColor = System.Drawing.Color.White;
        _dbTypeComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        _dbTypeComboBox.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        _dbTypeComboBox.BackColor = System.Drawing.Color.White;
        _dbTypeComboBox.BorderRadius = 6;
        _dbTypeComboBox.BorderColor = System.Drawing.Color.Black;
        _dbTypeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        _dbTypeComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _dbTypeComboBox.ForeColor = System.Drawing.Color.White;
        _dbTypeComboBox.ButtonBackColor = System.Drawing.Color.Transparent;
        _dbTypeComboBox.ButtonBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
        _dbTypeComboBox.ButtonStyle = QlmCustomComboBox.QlmComboBoxButtonState.Flat;
        _dbTypeComboBox.DrawFocus = false;
        _dbTypeComboBox.DropDownItemHeight = 13;
        _dbTypeComboBox.Location = new System.Drawing.Point(390, 192);
        _dbTypeComboBox.FocusColor = System.Drawing.Color.Black;
        _dbTypeComboBox.ListBorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
        _dbTypeComboBox.HoverButtonStyle = QlmCustomComboBox.QlmComboBoxButtonState.Flat;
        _dbTypeComboBox.Margin = new System.Windows.Forms.Padding(4);
        _dbTypeComboBox.Name = "_dbTypeComboBox";
        _dbTypeComboBox.PopupBackColor = System.Drawing.Color.White;
        _dbTypeComboBox.PopupBorderColor = System.Drawing.Color.Transparent;
        _dbTypeComboBox.SelectedBorderColor = System.Drawing.Color.Transparent;
        _dbTypeComboBox.SelectedForeColor = System.Drawing.Color.Empty;
        _dbTypeComboBox.SelectOnFocus = false;
        _dbTypeComboBox.SelectedIndex = -1;
        _dbTypeComboBox.Size = new System.Drawing.Size(143, 21);
        _dbTypeComboBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
        _dbTypeComboBox.TabIndex = 4;
        _dbTypeComboBox.TextBackColor = System.Drawing.Color.White;
        _dbTypeComboBox.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        _dbTypeComboBox.UseCustomColors = true;
        _dbTypeComboBox.UseCustomFont = true;
        _dbTypeComboBox.Value1 = 0;
        // 
        // ServerLabel
        // 
        ServerLabel.AutoSize = true;
        _tlpMainPanel.SetColumnSpan(ServerLabel, 2);
        ServerLabel.Font = new System.Drawing.Font("Arial", 12F);
        ServerLabel.ForeColor = System.Drawing.Color.Black;
        ServerLabel.Location = new System.Drawing.Point(8, 217);
        ServerLabel.Name = "ServerLabel";
        ServerLabel.Size = new System.Drawing.Size(177, 19);
        ServerLabel.TabIndex = 5;
        ServerLabel.Text = "Database Type:";
        // 
        // _pBrowseForDatabase
        // 
        _pBrowseForDatabase.AutoSize = true;
        _tlpMainPanel.SetColumnSpan(_pBrowseForDatabase, 2);
        _pBrowseForDatabase.Font = new System.Drawing.Font("Arial", 12F);
        _pBrowseForDatabase.ForeColor = System.Drawing.Color.Black;
        _pBrowseForDatabase.Location = new System.Drawing.Point(8, 188);
        _pBrowseForDatabase.Name = "_pBrowseForDatabase";
        _pBrowseForDatabase.Size = new System.Drawing.Size(218, 19);
        _pBrowseForDatabase.TabIndex = 3;
        _pBrowseForDatabase.Text = "Browse to Locate Database:";
        // 
        // _panelLocateMsg
        // 
        _panelLocateMsg.AutoSize = true;
        _tlpMainPanel.SetColumnSpan(_panelLocateMsg, 5);
        _panelLocateMsg.Font = new System.Drawing.Font("Arial", 9F);
        _panelLocateMsg.ForeColor = System.Drawing.Color.Black;
        _panelLocateMsg.Location = new System.Drawing.Point(8, 106);
        _panelLocateMsg.Name = "_panelLocateMsg";
        _panelLocateMsg.Size = new System.Drawing.Size(391, 42);
        _panelLocateMsg.TabIndex = 2;
        _panelLocateMsg.Text = "Floating License Database Name";
        // 
        // _dbNameLabel
        // 
        _dbNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        _dbNameLabel.BackColor = System.Drawing.Color.Gainsboro;
        _dbNameLabel.NormalColor = System.Drawing.Color.Transparent;
        _dbNameLabel.HighlightColor = System.Drawing.Color.Gainsboro;
        _dbNameLabel.HighlightColor = System.Drawing.Color.Transparent;
        _dbNameLabel.BorderWidth = 1;
        _tlpMainPanel.SetColumnSpan(_dbNameLabel, 3);
        _dbNameLabel.Cursor = System.Windows.Forms.Cursors.IBeam;
        _dbNameLabel.IsPassword = false;
        _dbNameLabel.Multiline = false;
        _dbNameLabel.Location = new System.Drawing.Point(8, 239);
        _dbNameLabel.PlaceholderText = "";
        _dbNameLabel.Name = "_dbNameLabel";
        _dbNameLabel.Padding = new System.Windows.Forms.Padding(6);
        _dbNameLabel.ReadOnly = false;
        _dbNameLabel.Size = new System.Drawing.Size(526, 32);
        _dbNameLabel.TabIndex = 6;
        _dbNameLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
        _dbNameLabel.ForeColor = System.Drawing.Color.Black;
        _dbNameLabel.InnerBorderStyle = System.Windows.Forms.BorderStyle.None;
        _dbNameLabel.ControlHeight = 32;
        _dbNameLabel.ControlSize = new System.Drawing.Size(526, 32);
        // 
        // picValid
        // 
        picValid.Enabled = false;
        picValid.Image = Properties.Resources.ArrowRight_32x32;
        picValid.Location = new System.Drawing.Point(569, 244);
        picValid.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
        picValid.MinimumSize = new System.Drawing.Size(24, 24);
        picValid.Name = "picValid";
        picValid.Size = new System.Drawing.Size(26, 24);
        picValid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        picValid.TabIndex = 53;
        picValid.TabStop = false;
        // 
        // picError
        // 
        picError.Enabled = false;
        picError.Location = new System.Drawing.Point(5, 339);
        picError.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
        picError.Name = "picError";
        picError.Size = new System.Drawing.Size(48, 48);
        picError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        picError.TabIndex = 52;
        picError.TabStop = false;
        // 
        // _dbNameErrorLabel
        // 
        _dbNameErrorLabel.AutoSize = true;
        _tlpMainPanel.SetColumnSpan(_dbNameErrorLabel, 3);
        _dbNameErrorLabel.Font = new System.Drawing.Font("Arial", 12F);
        _dbNameErrorLabel.ForeColor = System.Drawing.Color.Black;
        _dbNameErrorLabel.Location = new System.Drawing.Point(56, 344);
        _dbNameErrorLabel.Margin = new System.Windows.Forms.Padding(3, 25, 3, 0);
        _dbNameErrorLabel.Name = "_dbNameErrorLabel";
        _dbNameErrorLabel.Size = new System.Drawing.Size(119, 19);
        _dbNameErrorLabel.TabIndex = 9;
        _dbNameErrorLabel.Text = "";
        // 
        // _lblTitle
        // 
        _lblTitle.AutoSize = true;
        _tlpMainPanel.SetColumnSpan(_lblTitle, 5);
        _lblTitle.Font = new System.Drawing.Font("Arial", 12F);
        _lblTitle.ForeColor = System.Drawing.Color.Black;
        _lblTitle.Location = new System.Drawing.Point(8, 60);
        _lblTitle.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
        _lblTitle.Name = "_lblTitle";
        _lblTitle.Size = new System.Drawing.Size(465, 38);
        _lblTitle.TabIndex = 1;
        _lblTitle.Text = "Locate Your Floating License Database";
        // 
        // _pnlInstructions
        // 
        _pnlInstructions.AutoSize = true;
        _tlpMainPanel.SetColumnSpan(_pnlInstructions, 4);
        _pnlInstructions.Font = new System.Drawing.Font("Arial", 20F);
        _pnlInstructions.ForeColor = System.Drawing.Color.Black;
        _pnlInstructions.Location = new System.Drawing.Point(61, 8);
        _pnlInstructions.Margin = new System.Windows.Forms.Padding(8);
        _pnlInstructions.Name = "_pnlInstructions";
        _pnlInstructions.Size = new System.Drawing.Size(324, 33);
        _pnlInstructions.TabIndex = 0;
        _pnlInstructions.Text = "To validate your license you must locate a Floating License Database Name.";
        // 
        // picMainIcon
        // 
        picMainIcon.Enabled = false;
        picMainIcon.Image = Properties.Resources.Handshake_256x256;
        picMainIcon.Location = new System.Drawing.Point(13, 12);
        picMainIcon.Margin = new System.Windows.Forms.Padding(8, 12, 8, 8);
        picMainIcon.MinimumSize = new System.Drawing.Size(32, 32);
        picMainIcon.Name = "picMainIcon";
        picMainIcon.Size = new System.Drawing.Size(32, 32);
        picMainIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        picMainIcon.TabIndex = 62;
        picMainIcon.TabStop = false;
        // 
        // _tlpMainPanel
        // 
        _tlpMainPanel.ColumnCount = 5;
        _tlpMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
        _tlpMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.19125F));
        _tlpMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.8142F));
        _tlpMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.497275F));
        _tlpMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.497275F));
        _tlpMainPanel.Controls.Add(picMainIcon, 0, 0);
        _tlpMainPanel.Controls.Add(_dbNameErrorLabel, 1, 8);
        _tlpMainPanel.Controls.Add(picError, 0, 8);
        _tlpMainPanel.Controls.Add(BrowseButton, 3, 6);
        _tlpMainPanel.Controls.Add(picValid, 4, 6);
        _tlpMainPanel.Controls.Add(_pnlInstructions, 1, 0);
        _tlpMainPanel.Controls.Add(_lblTitle, 0, 1);
        _tlpMainPanel.Controls.Add(_dbNameLabel, 0, 6);
        _tlpMainPanel.Controls.Add(ServerLabel, 0, 5);
        _tlpMainPanel.Controls.Add(_panelLocateMsg, 0, 2);
        _tlpMainPanel.Controls.Add(_pBrowseForDatabase, 0, 4);
        _tlpMainPanel.Controls.Add(_dbTypeComboBox, 2, 4);
        _tlpMainPanel.Controls.Add(Help_Button, 1, 7);
        _tlpMainPanel.Controls.Add(_qlmSeparatorHorizPanel, 1, 3);
        _tlpMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        _tlpMainPanel.Location = new System.Drawing.Point(0, 0);
        _tlpMainPanel.Name = "_tlpMainPanel";
        _tlpMainPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        _tlpMainPanel.RowCount = 9;
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tlpMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        _tlpMainPanel.Size = new System.Drawing.Size(598, 452);
        _tlpMainPanel.TabIndex = 63;
        // 
        // _qlmSeparatorHorizPanel
        // 
        _tlpMainPanel.SetColumnSpan(_qlmSeparatorHorizPanel, 3);
        _qlmSeparatorHorizPanel.AutoSize = false;
        _qlmSeparatorHorizPanel.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))));
        _qlmSeparatorHorizPanel.LineThickness = 1;
        _qlmSeparatorHorizPanel.Location = new System.Drawing.Point(56, 151);
        _qlmSeparatorHorizPanel.Name = "_qlmSeparatorHorizPanel";
        _qlmSeparatorHorizPanel.Size = new System.Drawing.Size(507, 2);
        _qlmSeparatorHorizPanel.TabIndex = 63;
        // 
        // wizardPageFloatingLicense
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        BackColor = System.Drawing.Color.White;
        Controls.Add(_tlpMainPanel);
        Name = "wizardPageFloatingLicense";
        Padding = new System.Windows.Forms.Padding(24, 20, 24, 56);
        Size = new System.Drawing.Size(598, 452);
        Load += this_Load;
        Resize += this_Resize;
        VisibleChanged += this_VisibleChanged;
        ((System.ComponentModel.ISupportInitialize)BrowseButton).EndInit();
        ((System.ComponentModel.ISupportInitialize)Help_Button).EndInit();
        ((System.ComponentModel.ISupportInitialize)_dbTypeComboBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)picValid).EndInit();
        ((System.ComponentModel.ISupportInitialize)picError).EndInit();
        ((System.ComponentModel.ISupportInitialize)picMainIcon).EndInit();
        _tlpMainPanel.ResumeLayout(false);
        _tlpMainPanel.PerformLayout();
        ResumeLayout(false);
    }

}
}
