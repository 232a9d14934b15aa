/*
 * Shows a fixed-size, topmost modal dialog with a caption from the caller above the console and
 * server version numbers, and reports the user's choice through DialogResult. The constructor
 * builds the controls first and only then replaces the design-time label texts with its arguments.
 * Enter and Escape trigger the OK and Cancel buttons through AcceptButton and CancelButton.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using QlmControls;
using QlmServerUtils;
using System.Windows.Forms;
using QlmLicenseLib;
using DevExpress.XtraEditors;
using PelreBex;

namespace QlmWeb
{
  public class ServerUpgradeFrm : XtraForm
  {
    private System.ComponentModel.IContainer components;
    private PictureBox pictureBox;
    private LabelControl captionLabel;
    private ToolTipController toolTipController;
    private SimpleButton okButton;
    private SimpleButton cancelButton;
    private LayoutControl layoutControl;
    private LayoutControlGroup layoutRoot;
    private LayoutControlItem pictureItem;
    private LayoutControlItem captionItem;
    private LayoutControlItem okButtonItem;
    private LayoutControlItem cancelButtonItem;
    private EmptySpaceItem buttonSpaceItem;
    private EmptySpaceItem captionSpaceItem;
    private Label serverVersionLabel;
    private Label serverVersionCaptionLabel;
    private Label consoleVersionLabel;
    private Label consoleVersionCaptionLabel;
    private LayoutControlItem consoleVersionCaptionItem;
    private LayoutControlItem consoleVersionItem;
    private LayoutControlItem serverVersionCaptionItem;
    private LayoutControlItem serverVersionItem;
    private DefaultLookAndFeel defaultLookAndFeel;

    /// <summary>
    /// Both versions are shown with Version.ToString, so version 4.1 appears as "4.1". A null
    /// version throws before the dialog is shown.
    /// </summary>
    public ServerUpgradeFrm(System.Version consoleVersion, System.Version serverVersion, string caption)
    {
      this.InitializeComponent();
      this.captionLabel.Text = caption;
      this.consoleVersionLabel.Text = consoleVersion.ToString();
      this.serverVersionLabel.Text = serverVersion.ToString();
    }

    /// <summary>
    /// Setting DialogResult before Close makes ShowDialog return OK to the caller.
    /// </summary>
    private void okButton_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// components owns the tooltip controller and the look-and-feel component, so disposing the
    /// form releases them too.
    /// </summary>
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (ServerUpgradeFrm));
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.captionLabel = new DevExpress.XtraEditors.LabelControl();
      this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.consoleVersionCaptionLabel = new System.Windows.Forms.Label();
      this.serverVersionCaptionLabel = new System.Windows.Forms.Label();
      this.consoleVersionLabel = new System.Windows.Forms.Label();
      this.serverVersionLabel = new System.Windows.Forms.Label();
      this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
      this.okButton = new DevExpress.XtraEditors.SimpleButton();
      this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
      this.pictureItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.captionItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.okButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.cancelButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.buttonSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
      this.consoleVersionCaptionItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.consoleVersionItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.serverVersionCaptionItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.serverVersionItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.captionSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
      this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
      this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
      ((System.ComponentModel.ISupportInitialize) (this.pictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.layoutControl)).BeginInit();
      this.layoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) (this.layoutRoot)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pictureItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.captionItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.okButtonItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.cancelButtonItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.buttonSpaceItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.consoleVersionCaptionItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.consoleVersionItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.serverVersionCaptionItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.serverVersionItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.captionSpaceItem)).BeginInit();
      this.SuspendLayout();
      this.pictureBox.ErrorImage = null;
      this.pictureBox.Location = new System.Drawing.Point(12, 12);
      this.pictureBox.Name = "ZeroX";
      this.pictureBox.Size = new System.Drawing.Size(60, 148);
      this.pictureBox.TabIndex = 7;
      this.pictureBox.TabStop = false;
      this.captionLabel.AllowHtmlString = true;
      this.captionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.captionLabel.Appearance.Options.UseTextOptions = true;
      this.captionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.captionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.captionLabel.Location = new System.Drawing.Point(76, 12);
      this.captionLabel.Name = "ZeroX";
      this.captionLabel.Size = new System.Drawing.Size(469, 76);
      this.captionLabel.StyleController = this.layoutControl;
      this.captionLabel.TabIndex = 0;
      this.captionLabel.Text = "ZeroX";
      this.layoutControl.Controls.Add(this.serverVersionLabel);
      this.layoutControl.Controls.Add(this.serverVersionCaptionLabel);
      this.layoutControl.Controls.Add(this.consoleVersionLabel);
      this.layoutControl.Controls.Add(this.consoleVersionCaptionLabel);
      this.layoutControl.Controls.Add(this.cancelButton);
      this.layoutControl.Controls.Add(this.okButton);
      this.layoutControl.Controls.Add(this.pictureBox);
      this.layoutControl.Controls.Add(this.captionLabel);
      this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl.Location = new System.Drawing.Point(0, 0);
      this.layoutControl.Name = "ZeroX";
      this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 605, 988, 529);
      this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
      this.layoutControl.Root = this.layoutRoot;
      this.layoutControl.Size = new System.Drawing.Size(557, 198);
      this.layoutControl.TabIndex = 69;
      this.layoutControl.Text = "ZeroX";
      this.serverVersionLabel.Font = new System.Drawing.Font("ZeroX", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.serverVersionLabel.Location = new System.Drawing.Point(240, 131);
      this.serverVersionLabel.Name = "ZeroX";
      this.serverVersionLabel.Size = new System.Drawing.Size(305, 29);
      this.serverVersionLabel.TabIndex = 70;
      this.serverVersionLabel.Text = "The client console version is more recent than the server's installation.";
      this.serverVersionCaptionLabel.Font = new System.Drawing.Font("ZeroX", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.serverVersionCaptionLabel.Location = new System.Drawing.Point(76, 131);
      this.serverVersionCaptionLabel.Name = "ZeroX";
      this.serverVersionCaptionLabel.Size = new System.Drawing.Size(160, 29);
      this.serverVersionCaptionLabel.TabIndex = 69;
      this.serverVersionCaptionLabel.Text = "Server version: ";
      this.consoleVersionLabel.Font = new System.Drawing.Font("ZeroX", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.consoleVersionLabel.Location = new System.Drawing.Point(240, 107);
      this.consoleVersionLabel.Name = "ZeroX";
      this.consoleVersionLabel.Size = new System.Drawing.Size(305, 20);
      this.consoleVersionLabel.TabIndex = 68;
      this.consoleVersionLabel.Text = "Console version: ";
      this.consoleVersionCaptionLabel.Font = new System.Drawing.Font("ZeroX", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.consoleVersionCaptionLabel.Location = new System.Drawing.Point(76, 107);
      this.consoleVersionCaptionLabel.Name = "ZeroX";
      this.consoleVersionCaptionLabel.Size = new System.Drawing.Size(160, 20);
      this.consoleVersionCaptionLabel.TabIndex = 67;
      this.consoleVersionCaptionLabel.Text = "ZeroX";
      this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(434, 164);
      this.cancelButton.Name = "ZeroX";
      this.cancelButton.Size = new System.Drawing.Size(111, 22);
      this.cancelButton.StyleController = this.layoutControl;
      this.cancelButton.TabIndex = 66;
      this.cancelButton.Text = "ZeroX";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.okButton.Location = new System.Drawing.Point(297, 164);
      this.okButton.Name = "ZeroX";
      this.okButton.Size = new System.Drawing.Size(133, 22);
      this.okButton.StyleController = this.layoutControl;
      this.okButton.TabIndex = 65;
      this.okButton.Text = "ZeroX";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutRoot.GroupBordersVisible = false;
      this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.pictureItem, this.captionItem, this.okButtonItem, this.cancelButtonItem, this.buttonSpaceItem, this.consoleVersionCaptionItem, this.consoleVersionItem, this.serverVersionCaptionItem, this.serverVersionItem, this.captionSpaceItem });
      this.layoutRoot.Name = "Root";
      this.layoutRoot.Size = new System.Drawing.Size(557, 198);
      this.layoutRoot.TextVisible = false;
      this.pictureItem.Control = this.pictureBox;
      this.pictureItem.CustomizationFormText = "Pixel1";
      this.pictureItem.Location = new System.Drawing.Point(0, 0);
      this.pictureItem.MaxSize = new System.Drawing.Size(64, 0);
      this.pictureItem.MinSize = new System.Drawing.Size(64, 24);
      this.pictureItem.Name = "ZeroX";
      this.pictureItem.Size = new System.Drawing.Size(64, 152);
      this.pictureItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.pictureItem.Text = "Pixel1";
      this.pictureItem.TextSize = new System.Drawing.Size(0, 0);
      this.pictureItem.TextVisible = false;
      this.captionItem.Control = this.captionLabel;
      this.captionItem.CustomizationFormText = "Pixel3";
      this.captionItem.Location = new System.Drawing.Point(64, 0);
      this.captionItem.MinSize = new System.Drawing.Size(24, 80);
      this.captionItem.Name = "ZeroX";
      this.captionItem.Size = new System.Drawing.Size(473, 80);
      this.captionItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.captionItem.Text = "Pixel3";
      this.captionItem.TextSize = new System.Drawing.Size(0, 0);
      this.captionItem.TextVisible = false;
      this.okButtonItem.Control = this.okButton;
      this.okButtonItem.CustomizationFormText = "Pixel11";
      this.okButtonItem.Location = new System.Drawing.Point(285, 152);
      this.okButtonItem.Name = "ZeroX";
      this.okButtonItem.Size = new System.Drawing.Size(137, 26);
      this.okButtonItem.Text = "Pixel11";
      this.okButtonItem.TextSize = new System.Drawing.Size(0, 0);
      this.okButtonItem.TextVisible = false;
      this.cancelButtonItem.Control = this.cancelButton;
      this.cancelButtonItem.CustomizationFormText = "Pixel12";
      this.cancelButtonItem.Location = new System.Drawing.Point(422, 152);
      this.cancelButtonItem.Name = "ZeroX";
      this.cancelButtonItem.Size = new System.Drawing.Size(115, 26);
      this.cancelButtonItem.Text = "Pixel12";
      this.cancelButtonItem.TextSize = new System.Drawing.Size(0, 0);
      this.cancelButtonItem.TextVisible = false;
      this.buttonSpaceItem.AllowHotTrack = false;
      this.buttonSpaceItem.Location = new System.Drawing.Point(0, 152);
      this.buttonSpaceItem.Name = "ZeroX";
      this.buttonSpaceItem.Size = new System.Drawing.Size(285, 26);
      this.buttonSpaceItem.TextSize = new System.Drawing.Size(0, 0);
      this.consoleVersionCaptionItem.Control = this.consoleVersionCaptionLabel;
      this.consoleVersionCaptionItem.CustomizationFormText = "Pixel6";
      this.consoleVersionCaptionItem.Location = new System.Drawing.Point(64, 95);
      this.consoleVersionCaptionItem.Name = "ZeroX";
      this.consoleVersionCaptionItem.Size = new System.Drawing.Size(164, 24);
      this.consoleVersionCaptionItem.Text = "Pixel6";
      this.consoleVersionCaptionItem.TextSize = new System.Drawing.Size(0, 0);
      this.consoleVersionCaptionItem.TextVisible = false;
      this.consoleVersionItem.Control = this.consoleVersionLabel;
      this.consoleVersionItem.CustomizationFormText = "Pixel8";
      this.consoleVersionItem.Location = new System.Drawing.Point(228, 95);
      this.consoleVersionItem.Name = "ZeroX";
      this.consoleVersionItem.Size = new System.Drawing.Size(309, 24);
      this.consoleVersionItem.Text = "Pixel8";
      this.consoleVersionItem.TextSize = new System.Drawing.Size(0, 0);
      this.consoleVersionItem.TextVisible = false;
      this.serverVersionCaptionItem.Control = this.serverVersionCaptionLabel;
      this.serverVersionCaptionItem.CustomizationFormText = "Pixel9";
      this.serverVersionCaptionItem.Location = new System.Drawing.Point(64, 119);
      this.serverVersionCaptionItem.Name = "ZeroX";
      this.serverVersionCaptionItem.Size = new System.Drawing.Size(164, 33);
      this.serverVersionCaptionItem.Text = "Pixel9";
      this.serverVersionCaptionItem.TextSize = new System.Drawing.Size(0, 0);
      this.serverVersionCaptionItem.TextVisible = false;
      this.serverVersionItem.Control = this.serverVersionLabel;
      this.serverVersionItem.CustomizationFormText = "Pixel10";
      this.serverVersionItem.Location = new System.Drawing.Point(228, 119);
      this.serverVersionItem.Name = "ZeroX";
      this.serverVersionItem.Size = new System.Drawing.Size(309, 33);
      this.serverVersionItem.Text = "Pixel10";
      this.serverVersionItem.TextSize = new System.Drawing.Size(0, 0);
      this.serverVersionItem.TextVisible = false;
      this.captionSpaceItem.AllowHotTrack = false;
      this.captionSpaceItem.Location = new System.Drawing.Point(64, 80);
      this.captionSpaceItem.MaxSize = new System.Drawing.Size(0, 33);
      this.captionSpaceItem.MinSize = new System.Drawing.Size(104, 15);
      this.captionSpaceItem.Name = "ZeroX";
      this.captionSpaceItem.Size = new System.Drawing.Size(473, 15);
      this.captionSpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.captionSpaceItem.TextSize = new System.Drawing.Size(0, 0);
      this.toolTipController.AllowHtmlText = true;
      this.toolTipController.Appearance.BackColor = System.Drawing.Color.White;
      this.toolTipController.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (64)))), ((int) (((byte) (64)))), ((int) (((byte) (64)))));
      this.toolTipController.Appearance.Options.UseForeColor = true;
      this.toolTipController.AppearanceTitle.BackColor = System.Drawing.Color.White;
      this.toolTipController.AppearanceTitle.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (64)))), ((int) (((byte) (64)))), ((int) (((byte) (64)))));
      this.toolTipController.AppearanceTitle.Options.UseForeColor = true;
      this.toolTipController.AutoPopDelay = 30000;
      this.toolTipController.Rounded = true;
      this.toolTipController.ShowBeak = true;
      this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      this.AcceptButton = this.okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(557, 250);
      this.Controls.Add(this.layoutControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.IconOptions.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "ZeroX";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "ZeroX";
      this.TopMost = true;
      ((System.ComponentModel.ISupportInitialize) (this.pictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.layoutControl)).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) (this.layoutRoot)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pictureItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.captionItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.okButtonItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.cancelButtonItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.buttonSpaceItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.consoleVersionCaptionItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.consoleVersionItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.serverVersionCaptionItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.serverVersionItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.captionSpaceItem)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
