/*
 * Shows a borderless modal dialog that asks the user for a short authorization code. The
 * constructor builds the controls, caps the input length, fills the title, prompt and caption from
 * resources, and then hands the top, bottom and body panels to the base form's InitControls. The
 * OK and Cancel handlers set DialogResult and close the form, so the caller reads
 * AuthorizationCode after ShowDialog returns. The theme properties are set-only overrides that
 * push each color, font or radius onto the matching child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    public class QlmAuthorizationCodeFrm : wizardPopupForm
    {
        IContainer components;
        private QlmButton pnCancel;
        private QlmButton pnOk;
        internal Label captionLabel;
        private Label labelControl1;
        private Label lbPleaseEnter;
        /// <summary>
        /// Internal so other code in the assembly can reach the box; callers outside it read the
        /// value through AuthorizationCode.
        /// </summary>
        internal ActivationTextBox authorizationCodeBox;
        private Panel pnTop;
        private Panel pnBottom;
        private Panel panel1;
        public QlmAuthorizationCodeFrm(string caption)
        {
            InitializeComponent();
            // The code box takes at most 6 characters; keep this right after InitializeComponent so
            // the box already exists.
            authorizationCodeBox.InnerMaskedBox.MaxLength = 6;
            labelControl1.Text = Properties.Resources.AuthorizationCodeTitle;
            lbPleaseEnter.Text = Properties.Resources.AuthorizationCodePrompt;
            // A null or empty caption falls back to the resource caption, so passing "" shows the
            // default text rather than a blank label.
            this.captionLabel.Text = string.IsNullOrEmpty(caption) ? Properties.Resources.AuthorizationCodeCaption : caption;
            // Runs last, after every label text is set; the second argument is passed as null.
            InitControls(pnTop, null, pnBottom, panel1, labelControl1);
        }

        private void pnOk_Click_1(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that ShowDialog returns OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns the box text exactly as typed, with no trimming or checking here, so it may be
        /// empty.
        /// </summary>
        public string AuthorizationCode { get { return authorizationCodeBox.Text; } }

        /// <summary>
        /// Each theme property has only a setter, and Hidden keeps the designer from writing it
        /// into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorControls
        {
            set
            {
                captionLabel.ForeColor = value;
                lbPleaseEnter.ForeColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorText { set { authorizationCodeBox.ForeColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColorButtons
        {
            set
            {
                // Normal and active colors get the same value, so a button looks the same whether
                // or not it is active.
                pnOk.Normalcolor = pnOk.Activecolor = value;
                pnCancel.Normalcolor = pnCancel.Activecolor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColorText { set { authorizationCodeBox.InnerBackColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorButtons { set { pnCancel.ForeColor = pnOk.ForeColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverBackColorButtons { set { pnCancel.OnHovercolor = pnOk.OnHovercolor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverForeColorButtons { set { pnCancel.OnHoverTextColor = pnOk.OnHoverTextColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font ButtonsFont { set { pnCancel.Font = pnOk.Font = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverColor { set { authorizationCodeBox.HighlightColor = pnCancel.OnHovercolor = pnOk.OnHovercolor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorText { set { authorizationCodeBox.NormalColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorButtons { set { base.BorderColorButtons = value; pnOk.BorderColor = value; pnCancel.BorderColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int ButtonBorderRadius { set { SetButtonBorderRadius(pnOk, value, 20); SetButtonBorderRadius(pnCancel, value, 20); } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int TextFieldBorderRadius { set { authorizationCodeBox.CornerRadius = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font LabelsFont
        {
            set
            {
                captionLabel.Font = lbPleaseEnter.Font = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font TextFont { set { authorizationCodeBox.Font = value; } }

        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit Dispose, never during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 fills the space left between the docked top and bottom bars: 38 + 140 + 38 = 216,
        /// the client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnOk = new QlmButton();
            this.pnCancel = new QlmButton();
            this.captionLabel = new Label();
            this.labelControl1 = new Label();
            this.lbPleaseEnter = new Label();
            this.authorizationCodeBox = new ActivationTextBox();
            this.pnTop = new Panel();
            this.pnBottom = new Panel();
            this.panel1 = new Panel();
            ((ISupportInitialize)this.pnOk).BeginInit();
            ((ISupportInitialize)this.pnCancel).BeginInit();
            this.pnTop.SuspendLayout();
            this.pnBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.pnOk.Active = false;
            this.pnOk.Activecolor = Color.RoyalBlue;
            this.pnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnOk.BackColor = Color.DodgerBlue;
            this.pnOk.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnOk.BorderRadius = 20;
            this.pnOk.Text = StringTable.GetString2(80646);
            this.pnOk.Cursor = Cursors.Hand;
            this.pnOk.DisabledColor = Color.Gray;
            this.pnOk.Font = new Font(StringTable.GetString2(80601), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.pnOk.GradientColor = Color.White;
            this.pnOk.Iconimage_Selected = null;
            this.pnOk.Iconimage = null;
            this.pnOk.Iconimage_Selected = null;
            this.pnOk.Iconimage_Selected = null;
            this.pnOk.IconSize = 0;
            this.pnOk.IconTextGap = 0;
            this.pnOk.IconVisible = true;
            this.pnOk.IdleOpacity = 0D;
            this.pnOk.ImageStretch = true;
            this.pnOk.IconZoom = 50D;
            this.pnOk.ImeMode = ImeMode.Off;
            this.pnOk.IsToggle = false;
            this.pnOk.Location = new Point(147, 5);
            this.pnOk.Margin = new Padding(4, 5, 4, 5);
            this.pnOk.Name = StringTable.GetString2(80837);
            this.pnOk.Normalcolor = Color.DodgerBlue;
            this.pnOk.OnHovercolor = Color.RoyalBlue;
            this.pnOk.OnHoverTextColor = Color.White;
            this.pnOk.ShowFocusBorder = false;
            this.pnOk.Size = new Size(94, 28);
            this.pnOk.TabIndex = 56;
            this.pnOk.Text = StringTable.GetString2(80646);
            this.pnOk.TextAlign = ContentAlignment.MiddleCenter;
            this.pnOk.ForeColor = Color.White;
            this.pnOk.TextFont = new Font(StringTable.GetString2(80601), 11f);
            this.pnOk.Click += new EventHandler(this.pnOk_Click_1);
            this.pnCancel.Active = false;
            this.pnCancel.Activecolor = Color.RoyalBlue;
            this.pnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnCancel.BackColor = Color.DodgerBlue;
            this.pnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnCancel.BorderRadius = 20;
            this.pnCancel.Text = StringTable.GetString2(80490);
            this.pnCancel.Cursor = Cursors.Hand;
            this.pnCancel.DisabledColor = Color.Gray;
            this.pnCancel.Font = new Font(StringTable.GetString2(80601), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.pnCancel.GradientColor = Color.White;
            this.pnCancel.Iconimage_Selected = null;
            this.pnCancel.Iconimage = null;
            this.pnCancel.Iconimage_Selected = null;
            this.pnCancel.Iconimage_Selected = null;
            this.pnCancel.IconSize = 0;
            this.pnCancel.IconTextGap = 0;
            this.pnCancel.IconVisible = true;
            this.pnCancel.IdleOpacity = 0D;
            this.pnCancel.ImageStretch = true;
            this.pnCancel.IconZoom = 50D;
            this.pnCancel.ImeMode = ImeMode.Off;
            this.pnCancel.IsToggle = false;
            this.pnCancel.Location = new Point(249, 5);
            this.pnCancel.Margin = new Padding(4, 5, 4, 5);
            this.pnCancel.Name = StringTable.GetString2(80496);
            this.pnCancel.Normalcolor = Color.DodgerBlue;
            this.pnCancel.OnHovercolor = Color.RoyalBlue;
            this.pnCancel.OnHoverTextColor = Color.White;
            this.pnCancel.ShowFocusBorder = false;
            this.pnCancel.Size = new Size(94, 28);
            this.pnCancel.TabIndex = 57;
            this.pnCancel.Text = StringTable.GetString2(80490);
            this.pnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.pnCancel.ForeColor = Color.White;
            this.pnCancel.TextFont = new Font(StringTable.GetString2(80601), 11f);
            this.pnCancel.Click += new EventHandler(this.pnCancel_Click);
            this.captionLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.captionLabel.Font = new Font(StringTable.GetString2(80601), 12f);
            this.captionLabel.ForeColor = Color.FromArgb(53, 54, 59);
            this.captionLabel.Location = new Point(10, 8);
            this.captionLabel.Name = StringTable.GetString2(83695);
            this.captionLabel.Size = new Size(337, 81);
            this.captionLabel.TabIndex = 1;
            this.captionLabel.Text = StringTable.GetString2(80473);
            this.labelControl1.AutoSize = true;
            this.labelControl1.Font = new Font(StringTable.GetString2(80601), 12f);
            this.labelControl1.ForeColor = Color.White;
            this.labelControl1.Location = new Point(6, 9);
            this.labelControl1.Name = StringTable.GetString2(80399);
            this.labelControl1.Size = new Size(132, 19);
            this.labelControl1.TabIndex = 58;
            this.labelControl1.Text = StringTable.GetString2(84351);
            this.lbPleaseEnter.Font = new Font(StringTable.GetString2(80601), 12f);
            this.lbPleaseEnter.ForeColor = Color.FromArgb(53, 54, 59);
            this.lbPleaseEnter.Location = new Point(15, 102);
            this.lbPleaseEnter.Name = StringTable.GetString2(84267);
            this.lbPleaseEnter.Size = new Size(151, 20);
            this.lbPleaseEnter.TabIndex = 2;
            this.lbPleaseEnter.Text = StringTable.GetString2(84240);
            this.authorizationCodeBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.authorizationCodeBox.BackColor = Color.White;
            this.authorizationCodeBox.HighlightColor = Color.RoyalBlue;
            this.authorizationCodeBox.NormalColor = Color.DodgerBlue;
            this.authorizationCodeBox.HighlightColor = Color.RoyalBlue;
            this.authorizationCodeBox.BorderWidth = 1;
            this.authorizationCodeBox.Cursor = Cursors.IBeam;
            this.authorizationCodeBox.IsSuspended = false;
            this.authorizationCodeBox.IsHighlighted = false;
            this.authorizationCodeBox.Font = new Font(StringTable.GetString2(80601), 12f);
            this.authorizationCodeBox.ForeColor = Color.FromArgb(0, 49, 87);
            this.authorizationCodeBox.IsPassword = false;
            this.authorizationCodeBox.Location = new Point(183, 96);
            this.authorizationCodeBox.Margin = new Padding(0);
            this.authorizationCodeBox.Mask = "";
            this.authorizationCodeBox.Name = StringTable.GetString2(80872);
            this.authorizationCodeBox.ReadOnly = false;
            this.authorizationCodeBox.Size = new Size(132, 32);
            this.authorizationCodeBox.TabIndex = 3;
            this.authorizationCodeBox.TextAlign = HorizontalAlignment.Left;
            this.authorizationCodeBox.InnerBackColor = Color.White;
            this.authorizationCodeBox.InnerBorderStyle = BorderStyle.None;
            this.authorizationCodeBox.ControlHeight = 32;
            this.authorizationCodeBox.ControlSize = new Size(132, 32);
            this.pnTop.BackColor = Color.FromArgb(0, 49, 87);
            this.pnTop.Controls.Add(this.labelControl1);
            this.pnTop.Dock = DockStyle.Top;
            this.pnTop.Font = new Font(StringTable.GetString2(80601), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.pnTop.Location = new Point(0, 0);
            this.pnTop.Name = StringTable.GetString2(80518);
            this.pnTop.Size = new Size(358, 38);
            this.pnTop.TabIndex = 76;
            this.pnBottom.BackColor = Color.FromArgb(0, 49, 87);
            this.pnBottom.Controls.Add(this.pnOk);
            this.pnBottom.Controls.Add(this.pnCancel);
            this.pnBottom.Dock = DockStyle.Bottom;
            this.pnBottom.Location = new Point(0, 178);
            this.pnBottom.Name = StringTable.GetString2(78798);
            this.pnBottom.Size = new Size(358, 38);
            this.pnBottom.TabIndex = 7;
            this.panel1.Controls.Add(this.captionLabel);
            this.panel1.Controls.Add(this.lbPleaseEnter);
            this.panel1.Controls.Add(this.authorizationCodeBox);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 38);
            this.panel1.Name = StringTable.GetString2(80481);
            this.panel1.Size = new Size(358, 140);
            this.panel1.TabIndex = 77;
            this.AcceptButton = this.pnOk;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.pnCancel;
            base.ClientSize = new Size(358, 216);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.pnTop);
            base.Controls.Add(this.pnBottom);
            base.FormBorderStyle = FormBorderStyle.None;
            this.Name = StringTable.GetString2(84888);
            base.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(84861);
            ((ISupportInitialize)this.pnOk).EndInit();
            ((ISupportInitialize)this.pnCancel).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            this.pnBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
