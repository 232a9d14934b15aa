/*
 * Shows the welcome page of the license wizard: the running product's version, an optional check
 * for a newer release, and the routing of Next to the page that fits the license state. Initialize
 * fills in the current version string and the button captions. PostInitialize then asks the
 * license for the latest version, trims its notes and passes the result to CheckForUpdates, which
 * fills the version labels and the release-notes link. The version, URL and notes it keeps in
 * fields are what the release-notes click later hands to the update dialog. The wizard's shared
 * picture is moved onto this page and kept near its top-right corner.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Qlmsvc;

namespace QlmControls.v10 {

  [ToolboxItem(false)]
  public partial class wizardPageWelcome : QlmWizardPage {
    /// <summary>
    /// Text that separates the notes: everything after it is kept as the HTML notes, everything
    /// before it is dropped.
    /// </summary>
    private const string GenericUnknownHtmlVersionMarker = "*** HTML VERSION ***";

    /// <summary>
    /// Latest version string, download URL and notes as returned by the license in PostInitialize;
    /// empty until that call runs.
    /// </summary>
    private string latestVersion = string.Empty;
    private string latestVersionUrl = string.Empty;
    private string latestVersionNotes = string.Empty;
    /// <summary>
    /// Parsed forms of the current and latest version strings, set in CheckForUpdates so the two
    /// can be compared numerically.
    /// </summary>
    private Version currentVersion;
    private Version latestVersionValue;
    private System.ComponentModel.IContainer components;
    internal QlmProgressBar progressBar;
    internal Label lblCheckForUpdates;
    internal Label lblNewVersionAvailable;
    internal PictureBox picCheckForUpdates;
    internal Label labelStepTitle;
    internal Label lblNewVersion;
    internal QlmButton butCheckForUpdates;
    internal QlmButton butNewVersion;
    internal PictureBox picUpToDate;
    internal Label lblCurrentVersion;
    internal Label lbUpdateStatus;
    internal Label lblCurrentVersionValue;
    internal Label lblLatestVersionValue;
    private TableLayoutPanel tableLayoutPanel1;
    internal ProxyCheckBox notesBox;
    // Controls the wizard styles and writes on this page; the check-for-updates layout has no place for them.
    internal Label text = new Label();
    internal Label lblWizardTitle = new Label();
    internal Label lblWizardDetails = new Label();
    internal Label lblCompanyName = new Label();
    internal Label lblProductName = new Label();
    internal Label lblRequestKey = new Label();
    internal QlmButton btnProductFeatures = new QlmButton();
    internal QlmButton btnUpgradeKeyToSubscription = new QlmButton();
    internal QlmButton btnActivate = new QlmButton();
    internal QlmButton btnDeactivate = new QlmButton();
    internal QlmButton primaryButton = new QlmButton();
    internal QlmButton secondaryButton = new QlmButton();
    internal CheckBox checkLicenseOptions = new CheckBox();
    internal CheckBox chkFloatingLicense = new CheckBox();
    internal PictureBox pictureTitle = new PictureBox();

    /// <summary>
    /// Passes straight through to the check-for-updates button's visibility.
    /// </summary>
    internal bool ShowCheckForUpdates
    {
      get { return butCheckForUpdates.Visible; }
      set { butCheckForUpdates.Visible = value; }
    }
    /// <summary>
    /// Hands the table to the base page as the content of its card, rather than the page itself.
    /// </summary>
    protected override Control CardContentControl
    {
      get
      {
        return tableLayoutPanel1;
      }
    }

    /// <summary>
    /// Runs after the base page sets the card colour so the hosted wizard picture can take on the
    /// same background.
    /// </summary>
    protected override void OnCardBackColorApplied() {
      base.OnCardBackColorApplied();
      RefreshPictureAnchor();
    }

    public wizardPageWelcome() {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// When the wizard has no version string yet, falls back from the entry assembly to the calling
    /// one and then the executing one, and stores the first one's version. Any exception on that
    /// path is swallowed, so the string may stay empty and CheckForUpdates will then clear the
    /// version labels. The check-for-updates button is shown only for a deactivated or expired
    /// license.
    /// </summary>
    public override void Initialize(QlmWizardControl parent) {
      AssemblyName callingAssemblyName = default;

      base.Initialize(parent);
      if (wizardParent != null) {
        if (string.IsNullOrEmpty(wizardParent.CurrentAssemblyString)) {
          // If we were unable to get the assembly from the package, try to get it another way
          try {
            var currentAssembly = Assembly.GetEntryAssembly();
            if (currentAssembly == null) {
              currentAssembly = Assembly.GetCallingAssembly();
              if (currentAssembly == null) {
                currentAssembly = Assembly.GetExecutingAssembly();
              }
            }
            if (currentAssembly != null) {
              callingAssemblyName = currentAssembly.GetName();
              wizardParent.CurrentAssemblyString = callingAssemblyName.Version.ToString();
            }
          } catch (Exception) {}
        }
      }
      lbUpdateStatus.Text = Properties.Resources.ReleaseNotesLinkText;
      butCheckForUpdates.Text = Properties.Resources.CheckForUpdatesButtonText;
      butNewVersion.Text = Properties.Resources.DownloadButtonText;

      butCheckForUpdates.Visible = wizardParent.IsDeactivated || wizardParent.IsExpired;
      butNewVersion.Visible = wizardParent.ShowNewVersionButton;
    }

    /// <summary>
    /// The latest version is fetched only when a license exists and CheckForUpdatesOnStart is set;
    /// otherwise the version labels are cleared. If the notes are null, IsMarkDown throws, and the
    /// catch resets the update labels instead of failing the page. ShowPage runs last in every
    /// case, even without a wizard parent.
    /// </summary>
    public override void PostInitialize() {
      string htmlNotes;
      string htmlNotes2;

      if (wizardParent != null) {
        if (wizardParent.license != null && wizardParent.CheckForUpdatesOnStart) {
          latestVersion = wizardParent.license.GetLatestVersion(string.Empty, wizardParent.QlmProductID, wizardParent.QlmMajorVersion, wizardParent.QlmMinorVersion, out latestVersionUrl, out latestVersionNotes, out htmlNotes);
          try {
            if (IsMarkDown(latestVersionNotes, out htmlNotes2)) {
              latestVersionNotes = htmlNotes2;
            }
            CheckForUpdates(latestVersion, latestVersionUrl);
          } catch (Exception) {
            ResetUpdateLabels();
          }
        } else {
          ClearVersionStatus();
        }

        picUpToDate.Image = wizardParent.GetThemedImage(picUpToDate.Image);
        picCheckForUpdates.Image = wizardParent.GetThemedImage(picCheckForUpdates.Image);

        // Only when the license is neither expired, deactivated nor activated, and the table has 7
        // rows, is RemoveTableRow called twice at index 3.
        if (wizardParent.IsExpired == false
          && wizardParent.IsDeactivated == false
          && wizardParent.IsActivated() == false) {
          if (tableLayoutPanel1.RowCount == 7) {
            RemoveTableRow(tableLayoutPanel1, 3);
            RemoveTableRow(tableLayoutPanel1, 3);
          }
        }

        // notesBox is the floating-license choice that NextPage reads, so it is only offered when
        // the license is floating and the choice is allowed.
        notesBox.Visible = wizardParent.IsFloating && wizardParent.AllowFloatingChoice;

        AdjustPictureContainerControl();
      }
      ShowPage();
    }

    /// <summary>
    /// Moves the wizard's shared picture onto this page by taking it out of its previous parent
    /// first. BringToFront keeps it above the table, which fills the page. It is then given its
    /// colour and position.
    /// </summary>
    private void AdjustPictureContainerControl() {
      PictureBox picControl = wizardParent.picWizardImage;
      if (picControl == null) {
        return;
      }

      if (picControl.Parent != this) {
        Control picControlParent = picControl.Parent;
        if (picControlParent != null) {
          picControlParent.Controls.Remove(picControl);
        }
        this.Controls.Add(picControl);
        picControl.BringToFront();
      }
      picControl.Anchor = AnchorStyles.Right | AnchorStyles.Top;

      RefreshPictureAnchor();
      PositionPictureContainerControl();
    }

    /// <summary>
    /// Does nothing unless the picture is currently hosted here. Otherwise it copies the background
    /// of this page's parent, or of the page itself when there is no parent, so the picture blends
    /// in.
    /// </summary>
    internal void RefreshPictureAnchor() {
      QlmWizardControl wizard = wizardParent;
      PictureBox picControl = wizard == null ? null : wizard.picWizardImage;
      if (picControl == null || picControl.Parent != this) {
        return;
      }

      Control parentControl = this.Parent;
      picControl.BackColor = parentControl != null ? parentControl.BackColor : this.BackColor;
    }

    /// <summary>
    /// Positions the picture container control (the picture being used on the wizard) to to
    /// the right of this control .
    /// </summary>
    private void PositionPictureContainerControl() {
      QlmWizardControl wizard = wizardParent;
      PictureBox picControl = wizard == null ? null : wizard.picWizardImage;

      // Do not need to position the picture control, as it is not hosted by this control.
      if (picControl == null || picControl.Parent != this) {
        return;
      }

      // With the designer padding of 24 on the right, a 598-wide page and a 100-wide picture give
      // Left = 598 - 24 - 100 - 10 = 464, and Top = 20 + 10 = 30.
      picControl.Left = Size.Width - Padding.Right - picControl.Width - 10;
      picControl.Top = Padding.Top + 10;
    }

    /// <summary>
    /// Returns the part of the notes that follows the HTML version marker, or the whole notes.
    /// </summary>
    [SuppressMessage("Usage", "CA1859:Use concrete types when possible for improved performance", Justification = "<Pending>")]
    private bool IsMarkDown(string latestVersionNotes, out string htmlNotes) {
      // Always returns true. For example, notes "intro*** HTML VERSION ***<p>x</p>" become
      // "<p>x</p>". Notes without the marker are returned whole.
      int indexOfChar = -1;
      htmlNotes = string.Empty;
      indexOfChar = latestVersionNotes.IndexOf(GenericUnknownHtmlVersionMarker);
      if (indexOfChar != -1) {
        htmlNotes = latestVersionNotes.Substring(indexOfChar + GenericUnknownHtmlVersionMarker.Length);
      } else {
        htmlNotes = latestVersionNotes;
      }
      return true;
    }

    [SuppressMessage("Usage", "CA1859:Use concrete types when possible for improved performance", Justification = "<Pending>")]
    private bool IsRTF(string latestVersionNotes, out string htmlNotes) {
      // Keeps the text before the first "}" or, if there is none, the whole string; always returns
      // true.
      int indexOfChar = -1;
      htmlNotes = string.Empty;
      indexOfChar = latestVersionNotes.IndexOf("}");
      if (indexOfChar != -1) {
        htmlNotes = latestVersionNotes.Substring(0, indexOfChar);
      } else {
        htmlNotes = latestVersionNotes;
      }
      return true;
    }

    /// <summary>
    /// Blanks the current-version caption and value and hides the release-notes link together with
    /// the latest value text.
    /// </summary>
    internal void ClearVersionStatus() {
      lblCurrentVersion.Text = "";
      lblCurrentVersionValue.Text = "";
      ResetUpdateLabels();
    }

    internal void SetVersionVisible(bool show) {
      lblCurrentVersion.Visible = show;
      lblCurrentVersionValue.Visible = show;
      SetUpdateLabelsVisible(show);
    }

    internal void ResetUpdateLabels() {
      lblLatestVersionValue.Text = "";
      lbUpdateStatus.Visible = false;
    }

    internal void SetUpdateLabelsVisible(bool show) {
      lblLatestVersionValue.Visible = show;
      lbUpdateStatus.Visible = show;
    }

    /// <summary>
    /// Checks for updates
    /// </summary>
    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "<Pending>")]
    private void CheckForUpdates(string latestVersion, string latestVersionUrl) {
      if (string.IsNullOrEmpty(wizardParent.CurrentAssemblyString) == false) {
        try {
          // The Version constructor throws on a string such as "1" or "abc". The outer catch then
          // clears all version labels, so a bad version string never leaves half-filled labels.
          currentVersion = new Version(wizardParent.CurrentAssemblyString);

          lblCurrentVersion.Text = Properties.Resources.CurrentVersionCaption;
          lblCurrentVersionValue.Text = wizardParent.CurrentAssemblyString;

          // Specified an empty latest version.
          if (string.IsNullOrEmpty(latestVersion)) {
            ResetUpdateLabels();
            return;
          }

          latestVersionValue = new Version(latestVersion);

          SetUpdateLabelsVisible(true);
          lblLatestVersionValue.Text = latestVersion;

          // With AlwaysShowReleaseNotes set, the link keeps its existing text and is underlined
          // whenever a URL exists, whatever the version comparison says.
          if (wizardParent.AlwaysShowReleaseNotes) {
            if (string.IsNullOrEmpty(latestVersionUrl)) {
              lbUpdateStatus.Text = Properties.Resources.NoUpdateAvailableText;
              lbUpdateStatus.Font = new Font(StringTable.GetString2(91819), 12f, FontStyle.Regular);
            } else {
              lbUpdateStatus.Visible = true;
              lbUpdateStatus.Font = new Font(StringTable.GetString2(91819), 12f, FontStyle.Underline);
            }
          } else if (latestVersionValue > currentVersion && string.IsNullOrEmpty(latestVersionUrl) == false) {
            // NEW version
            lbUpdateStatus.Text = Properties.Resources.ReleaseNotesLinkText;
            lbUpdateStatus.Font = new Font(StringTable.GetString2(91819), 12f, FontStyle.Underline);
          } else {
            // No new version available
            lbUpdateStatus.Text = Properties.Resources.NoUpdateAvailableText;
            lbUpdateStatus.Font = new Font(StringTable.GetString2(91819), 12f, FontStyle.Regular);
          }
        } catch {
          ClearVersionStatus();
        }
      } else {
        ClearVersionStatus();
      }
    }

    /// <summary>
    /// The branches are tried in order and the first match wins. The first floating branch takes
    /// the floating page when the checkbox is checked or hidden. The later IsFloating branch is
    /// reached only for an unchecked visible box, after the evaluation, subscription, deactivated
    /// and expired checks. If nothing matches, this page is shown again.
    /// </summary>
    public override void NextPage() {
      if (wizardParent.IsValidated) {
        wizardParent.GetPage(wizardParent.StatusValidated).ShowPage();
      } else if (wizardParent.IsFloating
        && ((wizardParent.floatingLicenseCheckBoxVisible && notesBox.Checked) || wizardParent.floatingLicenseCheckBoxVisible == false)) {
        // Go straight into the Floating License wizard when the checkbox is checked or not shown
        wizardParent.GetPage(wizardParent.StatusFloating).ShowPage();
      } else if (wizardParent.RequiresOnlineActivation && wizardParent.IsDeactivated && wizardParent.IsExpired
        && wizardParent.HasLicenseKey == false) {
        // Jump straight to the online form, and dont allow them to enter any information.
        wizardParent.GetPage(wizardParent.StatusOnlineActivation).ShowPage();
      } else if (wizardParent.IsEvaluation) {
        // Demo product...
        wizardParent.GetPage(wizardParent.StatusEvaluation).ShowPage();
      } else if (wizardParent.IsSubscription) {
        // Subscription product, send the user to the subscription form...
        wizardParent.GetPage(wizardParent.StatusSubscription).ShowPage();
      } else if (wizardParent.IsDeactivated) {
        wizardParent.GetPage(wizardParent.StatusDeactivated).ShowPage();
      } else if (wizardParent.IsExpired) {
        wizardParent.GetPage(wizardParent.StatusExpired).ShowPage();
      } else if (wizardParent.IsFloating) {
        // Is this a Floating license product?
        wizardParent.GetPage(wizardParent.StatusFloating).ShowPage();
      } else {
        ShowPage();
      }
    }

    public override void SetFinishButton() {
      // Shows Finish on the final page, or when printing is suppressed for a non-floating license;
      // every other case shows Cancel.
      if (wizardParent.IsFinalPage(this)
          || (wizardParent.supressPrintButton == true && wizardParent.IsFloating == false)) {
        wizardParent.SetFinishButtonText(this, Properties.Resources.FinishButtonText, true);
        FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
      } else {
        wizardParent.SetFinishButtonText(this, Properties.Resources.CancelButtonText, true);
        FinishButtonAction = QlmWizardPage.EFinishButtonAction.Cancel;
      }
    }

    /// <summary>
    /// Clears any pending confirmation before starting the check so it does not carry over.
    /// </summary>
    private void checkForUpdates1_Click(object sender, EventArgs e) {
      if (wizardParent.ConfirmationPending) {
        wizardParent.ConfirmationPending = false;
      }

      RunUpdateCheck();
    }

    private void butNewVersion_Click(object sender, EventArgs e) {
      if (wizardParent.ConfirmationPending) {
        wizardParent.ConfirmationPending = false;
      }

      wizardParent.GetPage(wizardParent.StatusUpdate).ShowPage();
    }

    /// <summary>
    /// Viewing the Release Notes for a product...
    /// </summary>
    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "<Pending>")]
    private void UpdateProjectProperties_Click(object sender, EventArgs e)
    {
      // Without a download URL the click does nothing. Otherwise the fetched version, URL and
      // notes plus the wizard's update and promotion settings are handed to the dialog, which is
      // shown modally over this page.
      if (string.IsNullOrEmpty(latestVersionUrl) == false)
      {
        QlmCheckForUpdatesFrm frmCfu;
        frmCfu = new QlmCheckForUpdatesFrm(wizardParent.license, latestVersion, latestVersionUrl, latestVersionNotes, wizardParent.QlmExitProcessAfterInstall, wizardParent.QlmCheckForUpdatesVerifyTrust, wizardParent.QlmCheckForUpdatesPinnedPublisher);
        frmCfu.AutoRunReleaseNotes = wizardParent.AutoRunUpdateReleaseNotes;
        frmCfu.SupressReleaseNotes = wizardParent.SupressUpdateReleaseNotes;
        frmCfu.SetPromotionSettings(
          wizardParent.PromotionPluralResultsTitle,
          wizardParent.PromotionPluralResultsReleaseNoteText,
          wizardParent.PromotionSpecificResultTitle,
          wizardParent.PromotionPluralResultsSupportRenewalText,
          wizardParent.PromotionPluralResultsNewProductText,
          wizardParent.PromotionPluralResultPromotinalText,
          wizardParent.PromotionSpecificResultCongratulationsText,
          wizardParent.PromotionSpecificResultPromotionalText,
          wizardParent.PromotionSpecificResultPriceText,
          wizardParent.PromotionSpecificResultBuyAtText,
          wizardParent.PromotionNoneResultsTitle,
          wizardParent.PromotionNoneResultsPromotionalText,
          wizardParent.PromotionNoneResultsPriceText,
          wizardParent.PromotionNoneResultsBuyAtText,
          wizardParent.PromotionSuccessMessageFont,
          wizardParent.PromotionSpecificResultTitleFont,
          wizardParent.PromotionSpecificResultDetailFont,
          wizardParent.PromotionNoneResultsTitleFont,
          wizardParent.PromotionAccentColor,
          wizardParent.PromotionFontSize,
          wizardParent.PromotionDetailFontSize);
        frmCfu.ShowInTaskbar = false;
        frmCfu.ShowDialog(this);
      }
    }

    private void t_Tick(object sender, System.EventArgs e) {
      this.Invalidate();
      this.Update();
    }

    [SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "<Pending>")]
    private void UpdateProgressBar(int val) {
      try {
        progressBar.Value = val;
      } catch {
        ; //ignore any errors...
      }
    }

    /// <summary>
    /// Re-applies the picture position after the base layout, since the picture is placed by hand
    /// rather than by anchoring alone.
    /// </summary>
    public override void PositionControls() {
      base.PositionControls();
      PositionPictureContainerControl();
    }

    private void btnMoreInfo_Click(object sender, EventArgs e) {
      wizardParent.ShowMoreInfo();
    }

    /// <summary>
    /// Designer layout. The table has a fixed 48-pixel icon column and two columns sharing the
    /// remaining width equally. Its first and last rows are a fixed 52 pixels, and the rows between
    /// size to their content. Clicking the update-status label opens the release notes, and
    /// clicking the info picture asks the wizard to show more information.
    /// </summary>
    private void InitializeComponent() {
      this.butNewVersion = new QlmButton();
      this.butCheckForUpdates = new QlmButton();
      this.lbUpdateStatus = new Label();
      this.lblCurrentVersion = new Label();
      this.lblCheckForUpdates = new Label();
      this.lblNewVersionAvailable = new Label();
      this.lblNewVersion = new Label();
      this.progressBar = new QlmProgressBar();
      this.labelStepTitle = new Label();
      this.picCheckForUpdates = new PictureBox();
      this.picUpToDate = new PictureBox();
      this.lblCurrentVersionValue = new Label();
      this.lblLatestVersionValue = new Label();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.notesBox = new ProxyCheckBox();
      ((ISupportInitialize)this.butNewVersion).BeginInit();
      ((ISupportInitialize)this.butCheckForUpdates).BeginInit();
      ((ISupportInitialize)this.picCheckForUpdates).BeginInit();
      ((ISupportInitialize)this.picUpToDate).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();

      // 
      // butNewVersion
      // 
      this.butNewVersion.IsToggle = false;
      this.butNewVersion.BorderColor = Color.Transparent;
      this.butNewVersion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.butNewVersion.AutoSize = false;
      this.butNewVersion.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.butNewVersion.AutoValidate = AutoValidate.Disable;
      this.butNewVersion.BackColor = Color.Transparent;
      this.butNewVersion.BackgroundImageLayout = ImageLayout.Stretch;
      this.butNewVersion.HoverBorderColor = SystemColors.ControlText;
      this.butNewVersion.BorderRadius = 35;
      this.butNewVersion.ToolTipText = StringTable.GetString2(166939);
      this.butNewVersion.Cursor = Cursors.Hand;
      this.butNewVersion.OnHoverTextColor = SystemColors.ControlText;
      this.butNewVersion.FlatStyle = FlatStyle.Flat;
      this.butNewVersion.Font = new Font(StringTable.GetString2(167636), 12F);
      this.butNewVersion.ForeColor = Color.White;
      this.butNewVersion.OnHovercolor = Color.Empty;
      this.butNewVersion.Image = Properties.Resources.DownloadImage;
      this.butNewVersion.Iconimage_Selected = null;
      this.butNewVersion.Iconimage_Selected = null;
      this.butNewVersion.DisabledImage = null;
      this.butNewVersion.ImageOffsetX = 0;
      this.butNewVersion.ImageOffsetY = 0;
      this.butNewVersion.UseGradient = false;
      this.butNewVersion.GradientAngle = 0d;
      this.butNewVersion.UseAnimation = true;
      this.butNewVersion.AnimationSpeed = 50d;
      this.butNewVersion.Iconimage = Properties.Resources.DownloadImage;
      this.butNewVersion.Iconimage_Selected = null;
      this.butNewVersion.IconVisible = true;
      this.butNewVersion.ImageAlign = ContentAlignment.MiddleLeft;
      this.butNewVersion.ShowText = true;
      this.butNewVersion.Location = new Point(309, 284);
      this.butNewVersion.Margin = new Padding(4, 16, 4, 16);
      this.butNewVersion.Name = StringTable.GetString2(164596);
      this.butNewVersion.PressedBorderColor = Color.Transparent;
      this.butNewVersion.Activecolor = SystemColors.HotTrack;
      this.butNewVersion.PressedForeColor = SystemColors.Window;
      this.butNewVersion.Padding = new Padding(5);
      this.butNewVersion.ShowFocusBorder = false;
      this.butNewVersion.Size = new Size(245, 63);
      this.butNewVersion.ImageSizeMode = PictureBoxSizeMode.Normal;
      this.butNewVersion.TabIndex = 6;
      this.butNewVersion.Text = StringTable.GetString2(166939);
      this.butNewVersion.DisabledColor = Color.White;
      this.butNewVersion.HoverFont = new Font(StringTable.GetString2(167636), 12F);
      this.butNewVersion.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.butNewVersion.UseVisualStyleBackColor = false;
      this.butNewVersion.BorderSize = 0;
      this.butNewVersion.Click += new EventHandler(this.butNewVersion_Click);

      // 
      // butCheckForUpdates
      // 
      this.butCheckForUpdates.IsToggle = false;
      this.butCheckForUpdates.BorderColor = Color.Transparent;
      this.butCheckForUpdates.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.butCheckForUpdates.AutoSize = false;
      this.butCheckForUpdates.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.butCheckForUpdates.AutoValidate = AutoValidate.Disable;
      this.butCheckForUpdates.BackColor = Color.Transparent;
      this.butCheckForUpdates.BackgroundImageLayout = ImageLayout.Stretch;
      this.butCheckForUpdates.HoverBorderColor = SystemColors.ControlText;
      this.butCheckForUpdates.BorderRadius = 35;
      this.butCheckForUpdates.ToolTipText = StringTable.GetString2(92110);
      this.butCheckForUpdates.Cursor = Cursors.Hand;
      this.butCheckForUpdates.OnHoverTextColor = SystemColors.ControlText;
      this.butCheckForUpdates.FlatStyle = FlatStyle.Flat;
      this.butCheckForUpdates.Font = new Font(StringTable.GetString2(167636), 12F);
      this.butCheckForUpdates.ForeColor = Color.White;
      this.butCheckForUpdates.OnHovercolor = Color.Empty;
      this.butCheckForUpdates.Image = Properties.Resources.CheckForUpdatesImage;
      this.butCheckForUpdates.Iconimage_Selected = null;
      this.butCheckForUpdates.Iconimage_Selected = null;
      this.butCheckForUpdates.DisabledImage = null;
      this.butCheckForUpdates.ImageOffsetX = 0;
      this.butCheckForUpdates.ImageOffsetY = 0;
      this.butCheckForUpdates.UseGradient = false;
      this.butCheckForUpdates.GradientAngle = 0d;
      this.butCheckForUpdates.UseAnimation = true;
      this.butCheckForUpdates.AnimationSpeed = 50d;
      this.butCheckForUpdates.Iconimage = Properties.Resources.CheckForUpdatesImage;
      this.butCheckForUpdates.Iconimage_Selected = null;
      this.butCheckForUpdates.IconVisible = true;
      this.butCheckForUpdates.ImageAlign = ContentAlignment.MiddleLeft;
      this.butCheckForUpdates.ShowText = true;
      this.butCheckForUpdates.Location = new Point(57, 284);
      this.butCheckForUpdates.Margin = new Padding(4, 16, 4, 16);
      this.butCheckForUpdates.Name = StringTable.GetString2(164510);
      this.butCheckForUpdates.PressedBorderColor = Color.Transparent;
      this.butCheckForUpdates.Activecolor = SystemColors.HotTrack;
      this.butCheckForUpdates.PressedForeColor = SystemColors.Window;
      this.butCheckForUpdates.Padding = new Padding(5);
      this.butCheckForUpdates.ShowFocusBorder = false;
      this.butCheckForUpdates.Size = new Size(244, 63);
      this.butCheckForUpdates.ImageSizeMode = PictureBoxSizeMode.Normal;
      this.butCheckForUpdates.TabIndex = 5;
      this.butCheckForUpdates.Text = StringTable.GetString2(92110);
      this.butCheckForUpdates.DisabledColor = Color.White;
      this.butCheckForUpdates.HoverFont = new Font(StringTable.GetString2(167636), 12F);
      this.butCheckForUpdates.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.butCheckForUpdates.UseVisualStyleBackColor = false;
      this.butCheckForUpdates.BorderSize = 0;
      this.butCheckForUpdates.Click += new EventHandler(this.checkForUpdates1_Click);

      // 
      // lbUpdateStatus
      // 
      this.lbUpdateStatus.AutoSize = true;
      this.lbUpdateStatus.Font = new Font(StringTable.GetString2(167636), 12F, FontStyle.Underline);
      this.lbUpdateStatus.ForeColor = Color.DimGray;
      this.lbUpdateStatus.Location = new Point(56, 241);
      this.lbUpdateStatus.Margin = new Padding(3, 8, 3, 8);
      this.lbUpdateStatus.Name = StringTable.GetString2(164789);
      this.lbUpdateStatus.Size = new Size(190, 19);
      this.lbUpdateStatus.TabIndex = 11;
      this.lbUpdateStatus.Text = StringTable.GetString2(164751);
      this.lbUpdateStatus.Click += new EventHandler(this.UpdateProjectProperties_Click);

      // 
      // lblCurrentVersion
      // 
      this.lblCurrentVersion.AutoSize = true;
      this.lblCurrentVersion.Font = new Font(StringTable.GetString2(167636), 12F);
      this.lblCurrentVersion.ForeColor = Color.DimGray;
      this.lblCurrentVersion.Location = new Point(56, 206);
      this.lblCurrentVersion.Margin = new Padding(3, 16, 3, 8);
      this.lblCurrentVersion.Name = StringTable.GetString2(167588);
      this.lblCurrentVersion.Size = new Size(165, 19);
      this.lblCurrentVersion.TabIndex = 7;
      this.lblCurrentVersion.Text = StringTable.GetString2(167484);

      // 
      // lblCheckForUpdates
      // 
      this.lblCheckForUpdates.AutoSize = true;
      this.lblCheckForUpdates.Font = new Font(StringTable.GetString2(167636), 12F);
      this.lblCheckForUpdates.ForeColor = Color.DimGray;
      this.lblCheckForUpdates.Location = new Point(56, 159);
      this.lblCheckForUpdates.Margin = new Padding(3, 16, 3, 8);
      this.lblCheckForUpdates.Name = StringTable.GetString2(165039);
      this.lblCheckForUpdates.Size = new Size(208, 19);
      this.lblCheckForUpdates.TabIndex = 3;
      this.lblCheckForUpdates.Text = StringTable.GetString2(164942);
      this.lblCheckForUpdates.Visible = false;

      // 
      // lblNewVersionAvailable
      // 
      this.lblNewVersionAvailable.AutoSize = true;
      this.tableLayoutPanel1.SetColumnSpan(this.lblNewVersionAvailable, 2);
      this.lblNewVersionAvailable.Font = new Font(StringTable.GetString2(167636), 12F);
      this.lblNewVersionAvailable.ForeColor = Color.DimGray;
      this.lblNewVersionAvailable.Location = new Point(56, 103);
      this.lblNewVersionAvailable.Margin = new Padding(3, 16, 3, 0);
      this.lblNewVersionAvailable.MinimumSize = new Size(0, 69);
      this.lblNewVersionAvailable.Name = StringTable.GetString2(164880);
      this.lblNewVersionAvailable.Size = new Size(141, 19);
      this.lblNewVersionAvailable.TabIndex = 2;
      this.lblNewVersionAvailable.Text = StringTable.GetString2(165297);

      // 
      // lblNewVersion
      // 
      this.lblNewVersion.AutoSize = true;
      this.tableLayoutPanel1.SetColumnSpan(this.lblNewVersion, 3);
      this.lblNewVersion.Font = new Font(StringTable.GetString2(167636), 12F);
      this.lblNewVersion.ForeColor = Color.DimGray;
      this.lblNewVersion.Location = new Point(8, 60);
      this.lblNewVersion.Margin = new Padding(3, 8, 3, 8);
      this.lblNewVersion.Name = StringTable.GetString2(165190);
      this.lblNewVersion.Size = new Size(491, 19);
      this.lblNewVersion.TabIndex = 1;
      this.lblNewVersion.Text = StringTable.GetString2(167389);

      //
      // progressBar
      //
      this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.progressBar.BackColor = SystemColors.Highlight;
      this.progressBar.Location = new Point(309, 159);
      this.progressBar.Margin = new Padding(4, 16, 4, 8);
      this.progressBar.Maximum = 100;
      this.progressBar.Name = StringTable.GetString2(167305);
      this.progressBar.BarColor = SystemColors.HotTrack;
      this.progressBar.Size = new Size(245, 15);
      this.progressBar.TabIndex = 4;
      this.progressBar.Value = 44;
      this.progressBar.Visible = false;

      // 
      // labelStepTitle
      // 
      this.labelStepTitle.AutoSize = true;
      this.tableLayoutPanel1.SetColumnSpan(this.labelStepTitle, 2);
      this.labelStepTitle.Font = new Font(StringTable.GetString2(167636), 20F);
      this.labelStepTitle.ForeColor = SystemColors.ControlText;
      this.labelStepTitle.Location = new Point(61, 8);
      this.labelStepTitle.Margin = new Padding(8);
      this.labelStepTitle.Name = StringTable.GetString2(167190);
      this.labelStepTitle.Size = new Size(171, 33);
      this.labelStepTitle.TabIndex = 0;
      this.labelStepTitle.Text = StringTable.GetString2(165115);

      // 
      // picCheckForUpdates
      // 
      this.picCheckForUpdates.BackColor = Color.Empty;
      this.picCheckForUpdates.Image = Properties.Resources.InfoImage;
      this.picCheckForUpdates.ImeMode = ImeMode.NoControl;
      this.picCheckForUpdates.Location = new Point(5, 95);
      this.picCheckForUpdates.Margin = new Padding(0, 8, 0, 3);
      this.picCheckForUpdates.MaximumSize = new Size(45, 45);
      this.picCheckForUpdates.Name = StringTable.GetString2(164910);
      this.picCheckForUpdates.Size = new Size(45, 45);
      this.picCheckForUpdates.SizeMode = PictureBoxSizeMode.StretchImage;
      this.picCheckForUpdates.TabIndex = 19;
      this.picCheckForUpdates.TabStop = false;
      this.picCheckForUpdates.Click += new EventHandler(this.btnMoreInfo_Click);

      // 
      // picUpToDate
      // 
      this.picUpToDate.Enabled = false;
      this.picUpToDate.Image = Properties.Resources.UpToDateImage;
      this.picUpToDate.Location = new Point(13, 12);
      this.picUpToDate.Margin = new Padding(8, 12, 8, 8);
      this.picUpToDate.MaximumSize = new Size(32, 32);
      this.picUpToDate.Name = StringTable.GetString2(167934);
      this.picUpToDate.Size = new Size(32, 32);
      this.picUpToDate.SizeMode = PictureBoxSizeMode.StretchImage;
      this.picUpToDate.TabIndex = 54;
      this.picUpToDate.TabStop = false;

      // 
      // lblCurrentVersionValue
      // 
      this.lblCurrentVersionValue.AutoSize = true;
      this.lblCurrentVersionValue.Font = new Font(StringTable.GetString2(167636), 12F);
      this.lblCurrentVersionValue.ForeColor = Color.DimGray;
      this.lblCurrentVersionValue.Location = new Point(308, 206);
      this.lblCurrentVersionValue.Margin = new Padding(3, 16, 3, 8);
      this.lblCurrentVersionValue.Name = StringTable.GetString2(92074);
      this.lblCurrentVersionValue.Size = new Size(53, 19);
      this.lblCurrentVersionValue.TabIndex = 8;
      this.lblCurrentVersionValue.Text = StringTable.GetString2(167644);

      // 
      // lblLatestVersionValue
      // 
      this.lblLatestVersionValue.AutoSize = true;
      this.lblLatestVersionValue.Font = new Font(StringTable.GetString2(167636), 12F);
      this.lblLatestVersionValue.ForeColor = Color.DimGray;
      this.lblLatestVersionValue.Location = new Point(308, 241);
      this.lblLatestVersionValue.Margin = new Padding(3, 8, 3, 8);
      this.lblLatestVersionValue.Name = StringTable.GetString2(167631);
      this.lblLatestVersionValue.Size = new Size(53, 19);
      this.lblLatestVersionValue.TabIndex = 10;
      this.lblLatestVersionValue.Text = StringTable.GetString2(167432);

      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
      this.tableLayoutPanel1.Controls.Add(this.notesBox, 1, 7);
      this.tableLayoutPanel1.Controls.Add(this.picUpToDate, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.lblLatestVersionValue, 2, 5);
      this.tableLayoutPanel1.Controls.Add(this.labelStepTitle, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.picCheckForUpdates, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblCurrentVersion, 1, 4);
      this.tableLayoutPanel1.Controls.Add(this.lblNewVersionAvailable, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblCheckForUpdates, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblNewVersion, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.progressBar, 2, 3);
      this.tableLayoutPanel1.Controls.Add(this.lbUpdateStatus, 1, 5);
      this.tableLayoutPanel1.Controls.Add(this.butCheckForUpdates, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.butNewVersion, 2, 6);
      this.tableLayoutPanel1.Controls.Add(this.lblCurrentVersionValue, 2, 4);
      this.tableLayoutPanel1.BackColor = SystemColors.Window;
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = StringTable.GetString2(164854);
      this.tableLayoutPanel1.Padding = new Padding(20, 10, 40, 10);
      this.tableLayoutPanel1.RowCount = 8;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
      this.tableLayoutPanel1.Size = new Size(598, 452);
      this.tableLayoutPanel1.TabIndex = 55;

      // 
      // notesBox
      // 
      this.notesBox.AutoSize = true;
      this.notesBox.BackColor = this.BackColor;
      this.notesBox.BackgroundImageLayout = ImageLayout.None;
      this.notesBox.Cursor = Cursors.Hand;
      this.notesBox.Dock = DockStyle.Fill;
      this.notesBox.ForeColor = SystemColors.Window;
      this.notesBox.Location = new Point(63, 366);
      this.notesBox.Margin = new Padding(10, 3, 3, 3);
      this.notesBox.Name = StringTable.GetString2(165067);
      this.notesBox.Visible = false;
      this.notesBox.BorderColor = SystemColors.ControlText;
      this.notesBox.CheckedColor = SystemColors.HotTrack;
      this.notesBox.Padding = new Padding(8);
      this.notesBox.Size = new Size(239, 50);
      this.notesBox.TabIndex = 55;

      // 
      // wizardPageWelcome
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = Color.FromArgb(240, 240, 243);
      this.Padding = new Padding(24, 20, 24, 56);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Text = StringTable.GetString2(165089);
      this.Size = new Size(598, 452);
      this.Disposed += new EventHandler(this.t_Tick);

      ((ISupportInitialize)this.butNewVersion).EndInit();
      ((ISupportInitialize)this.butCheckForUpdates).EndInit();
      ((ISupportInitialize)this.picCheckForUpdates).EndInit();
      ((ISupportInitialize)this.picUpToDate).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
