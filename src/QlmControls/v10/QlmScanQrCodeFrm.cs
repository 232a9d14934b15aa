/*
 * Shows a borderless popup with a QR code that encodes a web link built from the wizard's
 * activation fields. The constructor builds that link once and stores it in qrCodeLinkedText. It
 * draws on the password, email, customer fields, user limit, a freshly generated activation code
 * and the machine name, plus optional download flags and customer details. When the form loads,
 * ShowQrCode picks a pixel size from the zoom factor and the monitor's scaled working area,
 * renders the stored link as a bitmap and shows it in the picture box. The overridable color and
 * font setters let the hosting wizard restyle the title label, the close button and the popup
 * frame.
 */
namespace QlmControls.v10;

using PelreBex;
using QlmLicenseLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

public class QlmScanQrCodeFrm : wizardPopupForm
{
    #region Private Members:Fields
    const string moduleName = nameof(QlmScanQrCodeFrm);
    /// <summary>
    /// Built once in the constructor and read only by ShowQrCode, so changing the wizard fields
    /// after construction does not change the image.
    /// </summary>
    string qrCodeLinkedText;
    /// <summary>
    /// The owning wizard, kept so ShowQrCode can read its QrCodeZoomFactor when rendering.
    /// </summary>
    QlmWizardControl wizardControl;
    private System.ComponentModel.IContainer components = null;
    QlmButton wzbtnClose;
    internal System.Windows.Forms.Label titleLabel;
    private QlmControls.QlmButton wzbtnHelp;
    private System.Windows.Forms.Label qlmlblQrCodeTitle;
    private System.Windows.Forms.Panel qlmpanQrCodeHeader;
    private System.Windows.Forms.Panel qlmpanFormBottom;
    private System.Windows.Forms.PictureBox picReactivateQrCode;
    private System.Windows.Forms.Panel qlmpanQrCodeBody;
    #endregion Private Members:Fields

    #region Constructor/Initialize
    public QlmScanQrCodeFrm(QlmWizardControl parent, string caption, string baseUrl, string webPage, bool downloadLicenseFile, bool downloadProductProperties)
    {
        // The controls must exist before the caption and button texts below are written to them.
        this.InitializeComponent();
        this.wizardControl = parent;

        // A null or empty caption keeps the title text loaded from resources in
        // InitializeComponent.
        if (!string.IsNullOrEmpty(caption))
        {
            this.titleLabel.Text = caption;
        }

        // The code depends on DateTime.Now, so two forms opened at different times can carry
        // different codes for the same fields.
        string activationCode = QwCodes.GenerateCode(
            wizardControl.PasswordField
            , wizardControl.IssuedToEmailField
            , parent.license.ProductID
            , DateTime.Now
            );

        // The table's format string receives nine arguments in this order; reordering them here
        // changes which placeholder each field lands in.
        this.qrCodeLinkedText = string.Format(StringTable.GetString2(79345),
            baseUrl, webPage
            , wizardControl.PasswordField
            , wizardControl.IssuedToEmailField
            , wizardControl.CustomerIDField
            , wizardControl.CustomerCodeField
            , wizardControl.UserLimitField
            , activationCode
            , Environment.MachineName
            );

        // Only one flag is appended: if both are true, the license file request wins and
        // prop=download is left out.
        if (downloadLicenseFile)
        {
            this.qrCodeLinkedText += "&lic=download";
        }
        else if (downloadProductProperties)
        {
            this.qrCodeLinkedText += "&prop=download";
        }

        // Each non-empty customer field adds its own formatted piece; empty fields add nothing,
        // and if all are empty the link stays unchanged.
        if (parent.IsCustomerInfo())
        {
            // 1. Build info
            StringBuilder customerInfo = new();

            if (!string.IsNullOrEmpty(parent.CustomerInformation.CustomerName.Text))
                customerInfo.AppendFormat(StringTable.GetString2(94204), parent.CustomerInformation.CustomerName.Text);

            if (!string.IsNullOrEmpty(parent.CustomerInformation.CustomerAddress.Text))
                customerInfo.AppendFormat(StringTable.GetString2(94144), parent.CustomerInformation.CustomerAddress.Text);

            if (!string.IsNullOrEmpty(parent.CustomerInformation.CustomerPhone.Text))
                customerInfo.AppendFormat(StringTable.GetString2(94058), parent.CustomerInformation.CustomerPhone.Text);

            if (!string.IsNullOrEmpty(parent.CustomerInformation.CustomerFax.Text))
                customerInfo.AppendFormat(StringTable.GetString2(93358), parent.CustomerInformation.CustomerFax.Text);

            if (!string.IsNullOrEmpty(parent.CustomerInformation.CustomerEmail.Text))
                customerInfo.AppendFormat(StringTable.GetString2(93326), parent.CustomerInformation.CustomerEmail.Text);

            // 2. Assign build info to link
            if (customerInfo.Length > 0)
            {
                this.qrCodeLinkedText += customerInfo.ToString();
            }
        }

        this.qlmlblQrCodeTitle.Text = CaptionResources.QrCodeTitle;
        this.wzbtnClose.Text = CaptionResources.CloseButtonText;
        this.InitControls(this.qlmpanQrCodeHeader, null, this.qlmpanFormBottom, this.qlmpanQrCodeBody, this.qlmlblQrCodeTitle);
    }

    /// <summary>
    /// Returns the desktop's physical vertical resolution divided by the one this process sees,
    /// e.g. DESKTOPVERTRES 2160 over VERTRES 1440 gives 1.5. If VERTRES comes back 0 the float
    /// division yields infinity (NaN when both are 0) instead of throwing.
    /// </summary>
    private float GetScaleFactor(string deviceName)
    {
        IntPtr hDC = CreateDC(null, deviceName, null, IntPtr.Zero);
        int vRes = GetDeviceCaps(hDC, (int)DeviceCap.VERTRES);
        int LogicalScreenVerticalResolution = GetDeviceCaps(hDC, (int)DeviceCap.DESKTOPVERTRES);
        float ScalingFactorVertical = (float)LogicalScreenVerticalResolution / (float)vRes;
        return ScalingFactorVertical;
    }

    /// <summary>
    /// The GetDeviceCaps indices GetScaleFactor passes.
    /// </summary>
    public enum DeviceCap : int
    {
        VERTRES = 10,
        DESKTOPVERTRES = 117,
    }

    [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
    static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

    [DllImport("gdi32.dll", EntryPoint = "CreateDC")]
    static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

    /// <summary>
    /// Multiplies the working area by the scale factor to estimate the monitor's real size, then
    /// uses a 160-pixel code at 4K or larger and 128 pixels below. Example: a 2560 x 1400 working
    /// area at scale 1.5 gives 3840 x 2100, and the 3840 width alone selects 160 x 160. A NaN scale
    /// fails both comparisons and takes the 128 branch; infinity takes the 160 branch.
    /// </summary>
    private void SetQrCodeFormSize(ref int width, ref int height)
    {
        var screen = Screen.FromControl(this);
        string deviceName = screen.DeviceName;

        var rec = screen.WorkingArea;

        double scale = this.GetScaleFactor(deviceName);

        // Diagnostic output only; it has no effect on the chosen size.
        string formSize = string.Format(StringTable.GetString2(93118),
            screen.DeviceName, screen.Primary, screen.Bounds, screen.BitsPerPixel, scale, rec.Width, rec.Height);

        QlmConsole.WriteLine(ConsoleColor.DarkMagenta, StringTable.GetString2(92975), formSize);

        double scaleWidth = rec.Width * scale;
        double scaleHeight = rec.Height * scale;

        if (scaleWidth >= 3840 || scaleHeight >= 2160)
        {
            width = 160;
            height = 160;

            this.picReactivateQrCode.Size = new Size(width, height);
            formSize = string.Format(StringTable.GetString2(92928), width, height);
        }
        else
        {
            // This branch leaves width and height as passed in, so the bitmap keeps its zoom-based
            // size and StretchImage fits it into the 128 x 128 box.
            this.picReactivateQrCode.Size = new Size(128, 128);
            formSize = string.Format(StringTable.GetString2(92360), 128, 128);
        }

        QlmConsole.WriteLine(ConsoleColor.Green, StringTable.GetString2(92975), formSize);
    }
    #endregion Constructor/Initialize

    #region Public Methods
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color ForeColorControls { set { this.titleLabel.ForeColor = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color BackColorButtons { set { this.wzbtnClose.Normalcolor = this.wzbtnClose.Activecolor = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color FormBackColor { set { this.PopupBackColor = value; 
            this.wzbtnHelp.BorderColor = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color BackColorText { set { } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color ForeColorButtons { set { this.wzbtnClose.Textcolor = value; } }

    /// <summary>
    /// HoverBackColorButtons and HoverColor both write OnHovercolor, so whichever the host sets
    /// last takes effect.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color HoverBackColorButtons { set { this.wzbtnClose.OnHovercolor = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color HoverForeColorButtons { set { this.wzbtnClose.OnHoverTextColor = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color HoverColor { set { this.wzbtnClose.OnHovercolor = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color BorderColorText { set { } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override System.Drawing.Color BorderColorButtons
    {
        set
        {
            // One color drives both the popup border and the close button border.
            this.PopupBorderColor = value;
            this.wzbtnClose.BorderColor = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override int ButtonBorderRadius { set { this.wzbtnClose.BorderRadius = 20; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Font LabelsFont { set { this.titleLabel.Font = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Font TextFont { set { } }
    #endregion Public Methods

    #region Event handlers
    /// <summary>
    /// Rendering happens on Load, after the constructor has finished building qrCodeLinkedText.
    /// </summary>
    private void qlmScanQrCodeFrm_Load(object sender, EventArgs e)
    {
        this.ShowQrCode();
    }

    private void ShowQrCode()
    {
        QrCode qrCode = new QrCode();

        // The base size is 128 pixels times the wizard's zoom factor, e.g. 1.5 gives 192 x 192;
        // Convert.ToInt32 rounds halves to the nearest even number.
        int width = Convert.ToInt32(this.wizardControl.QrCodeZoomFactor * 128);
        int height = Convert.ToInt32(this.wizardControl.QrCodeZoomFactor * 128);

        // May replace both values with 160 and also resizes the picture box, so it must run before
        // the bitmap is generated.
        this.SetQrCodeFormSize(ref width, ref height);

        var qrCodeImage = qrCode.GenerateAsBitmap(qrCodeLinkedText, Color.Black, width, height);

        // StretchImage scales the bitmap to whatever size SetQrCodeFormSize gave the picture box.
        this.picReactivateQrCode.SizeMode = PictureBoxSizeMode.StretchImage;
        this.picReactivateQrCode.Padding = new Padding(0);
        this.picReactivateQrCode.Image = qrCodeImage;
    }

    private void wzbtnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }
    #endregion Event handlers

    #region Windows Form Designer generated code
    /// <summary>
    /// Disposes the designer container's components before the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a 520 x 448 client area: a 38-pixel header docked at the top with the title and
    /// help button, a 38-pixel bottom bar with the close button, and a body between them. The body
    /// holds the title label and the QR picture box, whose 160 x 160 designer size is replaced at
    /// load time.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmScanQrCodeFrm));
        this.wzbtnClose = new QlmControls.QlmButton();
        this.titleLabel = new System.Windows.Forms.Label();
        this.wzbtnHelp = new QlmControls.QlmButton();
        this.qlmlblQrCodeTitle = new System.Windows.Forms.Label();
        this.qlmpanQrCodeHeader = new System.Windows.Forms.Panel();
        this.qlmpanFormBottom = new System.Windows.Forms.Panel();
        this.picReactivateQrCode = new System.Windows.Forms.PictureBox();
        this.qlmpanQrCodeBody = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.wzbtnClose)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.wzbtnHelp)).BeginInit();
        this.qlmpanQrCodeHeader.SuspendLayout();
        this.qlmpanFormBottom.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picReactivateQrCode)).BeginInit();
        this.qlmpanQrCodeBody.SuspendLayout();
        this.SuspendLayout();
        // 
        // wzbtnClose
        // 
        this.wzbtnClose.Active = false;
        this.wzbtnClose.Activecolor = System.Drawing.Color.SteelBlue;
        this.wzbtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.wzbtnClose.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        this.wzbtnClose.BackColor = System.Drawing.Color.SteelBlue;
        this.wzbtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.wzbtnClose.BorderColor = System.Drawing.Color.Gray;
        this.wzbtnClose.BorderRadius = 20;
        this.wzbtnClose.ButtonText = StringTable.GetString2(97366);
        this.wzbtnClose.Cursor = System.Windows.Forms.Cursors.Hand;
        this.wzbtnClose.DisabledColor = System.Drawing.Color.Gray;
        this.wzbtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.wzbtnClose.Font = new System.Drawing.Font(StringTable.GetString2(90871), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.wzbtnClose.ForeColor = System.Drawing.Color.White;
        this.wzbtnClose.Iconcolor = System.Drawing.Color.Transparent;
        this.wzbtnClose.Iconimage = null;
        this.wzbtnClose.Iconimage_right = null;
        this.wzbtnClose.Iconimage_right_Selected = null;
        this.wzbtnClose.Iconimage_Selected = null;
        this.wzbtnClose.IconMarginLeft = 0;
        this.wzbtnClose.IconMarginRight = 0;
        this.wzbtnClose.IconRightVisible = true;
        this.wzbtnClose.IconRightZoom = 0D;
        this.wzbtnClose.IconVisible = true;
        this.wzbtnClose.IconZoom = 50D;
        this.wzbtnClose.Image = null;
        this.wzbtnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.wzbtnClose.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.wzbtnClose.IsTab = false;
        this.wzbtnClose.Location = new System.Drawing.Point(415, 5);
        this.wzbtnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.wzbtnClose.Name = StringTable.GetString2(91418);
        this.wzbtnClose.Normalcolor = System.Drawing.Color.SteelBlue;
        this.wzbtnClose.OnHovercolor = System.Drawing.Color.RoyalBlue;
        this.wzbtnClose.OnHoverTextColor = System.Drawing.Color.White;
        this.wzbtnClose.selected = false;
        this.wzbtnClose.Size = new System.Drawing.Size(94, 28);
        this.wzbtnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
        this.wzbtnClose.TabIndex = 56;
        this.wzbtnClose.Text = StringTable.GetString2(97366);
        this.wzbtnClose.Textcolor = System.Drawing.Color.White;
        this.wzbtnClose.TextFont = new System.Drawing.Font(StringTable.GetString2(90871), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.wzbtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.wzbtnClose.UseVisualStyleBackColor = false;
        this.wzbtnClose.Zoom = 0;
        this.wzbtnClose.Click += new System.EventHandler(this.wzbtnClose_Click);
        // 
        // titleLabel
        // 
        this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.titleLabel.Font = new System.Drawing.Font(StringTable.GetString2(90871), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.titleLabel.ForeColor = System.Drawing.Color.Black;
        this.titleLabel.Location = new System.Drawing.Point(12, 7);
        this.titleLabel.Name = StringTable.GetString2(166277);
        this.titleLabel.Size = new System.Drawing.Size(496, 178);
        this.titleLabel.TabIndex = 80;
        this.titleLabel.Text = resources.GetString(StringTable.GetString2(166255));
        // 
        // wzbtnHelp
        // 
        this.wzbtnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.wzbtnHelp.BackColor = System.Drawing.Color.Transparent;
        this.wzbtnHelp.BorderColor = System.Drawing.Color.Gray;
        this.wzbtnHelp.Iconimage = Properties.Resources.Help;
        this.wzbtnHelp.Image = null;
        this.wzbtnHelp.Location = new System.Drawing.Point(488, 4);
        this.wzbtnHelp.Name = StringTable.GetString2(90863);
        this.wzbtnHelp.Size = new System.Drawing.Size(32, 32);
        this.wzbtnHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.wzbtnHelp.TabIndex = 75;
        this.wzbtnHelp.TabStop = false;
        this.wzbtnHelp.Zoom = 10;
        this.wzbtnHelp.BorderRadius = 6;
        this.wzbtnHelp.Click += new System.EventHandler(this.wzbtnClose_Click);
        // 
        // qlmlblQrCodeTitle
        // 
        this.qlmlblQrCodeTitle.AutoSize = true;
        this.qlmlblQrCodeTitle.Font = new System.Drawing.Font(StringTable.GetString2(90871), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.qlmlblQrCodeTitle.ForeColor = System.Drawing.Color.White;
        this.qlmlblQrCodeTitle.Location = new System.Drawing.Point(6, 9);
        this.qlmlblQrCodeTitle.Name = StringTable.GetString2(164481);
        this.qlmlblQrCodeTitle.Size = new System.Drawing.Size(100, 19);
        this.qlmlblQrCodeTitle.TabIndex = 58;
        this.qlmlblQrCodeTitle.Text = StringTable.GetString2(95796);
        // 
        // qlmpanQrCodeHeader
        // 
        this.qlmpanQrCodeHeader.BackColor = System.Drawing.Color.MidnightBlue;
        this.qlmpanQrCodeHeader.Controls.Add(this.wzbtnHelp);
        this.qlmpanQrCodeHeader.Controls.Add(this.qlmlblQrCodeTitle);
        this.qlmpanQrCodeHeader.Dock = System.Windows.Forms.DockStyle.Top;
        this.qlmpanQrCodeHeader.Location = new System.Drawing.Point(0, 0);
        this.qlmpanQrCodeHeader.Name = StringTable.GetString2(166283);
        this.qlmpanQrCodeHeader.Size = new System.Drawing.Size(520, 38);
        this.qlmpanQrCodeHeader.TabIndex = 81;
        // 
        // qlmpanFormBottom
        // 
        this.qlmpanFormBottom.BackColor = System.Drawing.Color.MidnightBlue;
        this.qlmpanFormBottom.Controls.Add(this.wzbtnClose);
        this.qlmpanFormBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.qlmpanFormBottom.Location = new System.Drawing.Point(0, 410);
        this.qlmpanFormBottom.Name = StringTable.GetString2(97452);
        this.qlmpanFormBottom.Size = new System.Drawing.Size(520, 38);
        this.qlmpanFormBottom.TabIndex = 83;
        // 
        // picReactivateQrCode
        // 
        this.picReactivateQrCode.Location = new System.Drawing.Point(196, 195);
        this.picReactivateQrCode.Name = StringTable.GetString2(164469);
        this.picReactivateQrCode.Size = new System.Drawing.Size(160, 160);
        this.picReactivateQrCode.TabIndex = 85;
        this.picReactivateQrCode.TabStop = false;
        // 
        // qlmpanQrCodeBody
        // 
        this.qlmpanQrCodeBody.Controls.Add(this.titleLabel);
        this.qlmpanQrCodeBody.Controls.Add(this.picReactivateQrCode);
        this.qlmpanQrCodeBody.Location = new System.Drawing.Point(0, 38);
        this.qlmpanQrCodeBody.Name = StringTable.GetString2(90802);
        this.qlmpanQrCodeBody.Size = new System.Drawing.Size(520, 371);
        this.qlmpanQrCodeBody.TabIndex = 86;
        // 
        // QlmScanQrCodeFrm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.WhiteSmoke;
        this.ClientSize = new System.Drawing.Size(520, 448);
        this.Controls.Add(this.qlmpanQrCodeBody);
        this.Controls.Add(this.qlmpanQrCodeHeader);
        this.Controls.Add(this.qlmpanFormBottom);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = StringTable.GetString2(95416);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.GetString2(95416);
        this.Load += new System.EventHandler(this.qlmScanQrCodeFrm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.wzbtnClose)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.wzbtnHelp)).EndInit();
        this.qlmpanQrCodeHeader.ResumeLayout(false);
        this.qlmpanQrCodeHeader.PerformLayout();
        this.qlmpanFormBottom.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picReactivateQrCode)).EndInit();
        this.qlmpanQrCodeBody.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion Windows Form Designer generated code
}
