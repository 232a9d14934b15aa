/*
 * A modal dialog that asks for a user name and password. The constructor builds the controls,
 * fills the user box with the given name, and swaps the designer texts for resource strings. It
 * then hands the header, button and content panels to the base class's InitControls. OK, Cancel
 * and the close icon each set DialogResult and close the form, after which callers read User and
 * Password. The theme overrides are write-only setters that push colors, fonts and radii onto
 * specific labels, boxes and buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    public class QlmUserPwdFrm : wizardPopupForm
    {
        private IContainer components;
        private QlmButton button2;
        private QlmButton button1;
        internal Label label5;
        private Label label6;
        private QlmButton picturebox;
        private Panel panel;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        internal Panel panel2;
        private Label label2;
        internal ActivationTextBox textBox2;
        internal ActivationTextBox textBox1;
        private Label label1;

        public QlmUserPwdFrm(string user) : base()
        {
            // Must run first, because every control field below is null until it has built the
            // controls.
            InitializeComponent();
            // textBox2 is the user box in the table's second row, so the name passed in appears
            // there and can still be edited.
            textBox2.Text = user;
            label6.Text = Properties.Resources.UserPwdTitle;
            label5.Text = Properties.Resources.UserPwdCaseSensitive;
            label2.Text = Properties.Resources.UserPwdUser;
            label1.Text = Properties.Resources.UserPwdPassword;
            button1.Text = Properties.Resources.ButtonOK;
            button2.Text = Properties.Resources.ButtonCancel;
            // Arguments in order are the header panel, null, the bottom button panel, the content
            // panel and the title label.
            InitControls(panel, null, panel1, panel2, label6);
        }

        /// <summary>
        /// Wired to the close icon in the header, and has the same effect as ButtonCancel_Click.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// button1 is the form's AcceptButton, so pressing Enter also goes through here and returns
        /// DialogResult.OK.
        /// </summary>
        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public string User
        {
            get
            {
                return textBox2.Text;
            }
        }

        /// <summary>
        /// A new SecureString is built from the password box's text on every read. The plain text
        /// stays in textBox1 for as long as the form exists.
        /// </summary>
        public System.Security.SecureString Password
        {
            get
            {
                return PelreBex.LicenseUtils.StringToSecureString(textBox1.Text);
            }
        }


        private void QlmUserPwdFrm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns both the password box and the user box on or off together.
        /// </summary>
        private void EnableTexts(bool enable)
        {
            textBox1.Enabled = enable;
            textBox2.Enabled = enable;
        }

        /// <summary>
        /// Hidden keeps the designer from writing these into generated code; having no getter, they
        /// can only be assigned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorControls { set { label5.ForeColor = value; label2.ForeColor = value; label1.ForeColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorText { set { textBox2.ForeColor = value; textBox1.ForeColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColorButtons { set { button1.Normalcolor = value; button1.Normalcolor = value; button2.Normalcolor = value; button2.Normalcolor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color FormBackColor { set { base.BackColor = value; picturebox.BorderColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColorText { set { textBox1.InnerBackColor = value; textBox2.InnerBackColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorText { set { textBox1.NormalColor = value; textBox2.NormalColor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorButtons { set { borderColorButtons = value; button1.BorderColor = value; button2.BorderColor = value; } }
        /// <summary>
        /// The same value is applied to both buttons, and 20 is the extra argument for each call,
        /// matching the designer's BorderRadius.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int ButtonBorderRadius { set { SetButtonBorderRadius(button1, value, 20); SetButtonBorderRadius(button2, value, 20); } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int TextFieldBorderRadius { set { textBox2.CornerRadius = textBox1.CornerRadius = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorButtons { set { button1.Textcolor = value; button2.Textcolor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverBackColorButtons { set { button1.OnHovercolor = button2.OnHovercolor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverForeColorButtons { set { button1.OnHoverTextColor = button2.OnHoverTextColor = value; } }
        /// <summary>
        /// This overlaps HoverBackColorButtons on the buttons' OnHovercolor, so whichever of the
        /// two is set last wins.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverColor { set { textBox1.HighlightColor = value; textBox2.HighlightColor = value; button1.OnHovercolor = value; button2.OnHovercolor = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font ButtonsFont { set { button1.Font = button2.Font = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font LabelsFont { set { label5.Font = value; label2.Font = value; label1.Font = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font TextFont
        {
            set
            {
                textBox1.Font = value;
                textBox2.Font = value;
            }
        }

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
        /// Builds a 436x224 borderless form with a header strip docked at the top and the button
        /// strip docked at the bottom. panel2 fills the middle with a four-column table at
        /// 10/26/54/10 percent. Its rows hold the case-sensitivity note across all four columns,
        /// then the user row, then the password row. panel2 is added to Controls before the docked
        /// strips, so docking lays out the strips first and panel2 fills only the space left
        /// between them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            button1 = new QlmButton();
            button2 = new QlmButton();
            label5 = new Label();
            label6 = new Label();
            picturebox = new QlmButton();
            panel = new Panel();
            panel1 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            label2 = new Label();
            textBox2 = new ActivationTextBox();
            textBox1 = new ActivationTextBox();
            label1 = new Label();
            panel2 = new Panel();
            ((ISupportInitialize)button1).BeginInit();
            ((ISupportInitialize)button2).BeginInit();
            ((ISupportInitialize)picturebox).BeginInit();
            panel.SuspendLayout();
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // button1
            // 
            button1.IsToggle = false;
            button1.Normalcolor = Color.Black;
            button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button1.AutoValidate = AutoValidate.Disable;
            button1.BackColor = Color.Black;
            button1.BackgroundImageLayout = ImageLayout.Stretch;
            button1.BorderColor = Color.DimGray;
            button1.BorderRadius = 20;
            button1.ButtonText = "OK";
            button1.Cursor = Cursors.Hand;
            button1.Activecolor = Color.DimGray;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Font = new Font("Arial", 11F);
            button1.ForeColor = Color.White;
            button1.GradientColor = Color.Transparent;
            button1.Iconimage_Selected = null;
            button1.Iconimage = null;
            button1.Iconimage_Selected = null;
            button1.Iconimage_Selected = null;
            button1.IconTextGap = 0;
            button1.IconSize = 0;
            button1.AnimateHover = true;
            button1.ButtonClickedOffsetPercent = 0D;
            button1.AnimateClick = true;
            button1.ButtonHoveredOffsetPercent = 50D;
            button1.Iconimage = null;
            button1.ImageAlign = ContentAlignment.MiddleLeft;
            button1.ImeMode = ImeMode.Off;
            button1.KeepPressed = false;
            button1.Location = new Point(227, 2);
            button1.Margin = new Padding(4, 5, 4, 5);
            button1.Name = "button1";
            button1.Normalcolor = Color.Black;
            button1.OnHovercolor = Color.RoyalBlue;
            button1.OnHoverTextColor = Color.White;
            button1.ShowFocusBorder = false;
            button1.Size = new Size(94, 28);
            button1.SizeMode = PictureBoxSizeMode.Normal;
            button1.TabIndex = 0;
            button1.Text = "OK";
            button1.Textcolor = Color.White;
            button1.TextFont = new Font("Arial", 11F);
            button1.TextImageRelation = TextImageRelation.ImageBeforeText;
            button1.UseVisualStyleBackColor = false;
            button1.ButtonPadding = 0;
            button1.Click += ButtonOK_Click;
            // 
            // button2
            // 
            button2.IsToggle = false;
            button2.Normalcolor = Color.Black;
            button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button2.AutoValidate = AutoValidate.Disable;
            button2.BackColor = Color.Black;
            button2.BackgroundImageLayout = ImageLayout.Stretch;
            button2.BorderColor = Color.DimGray;
            button2.BorderRadius = 20;
            button2.ButtonText = "Cancel";
            button2.Cursor = Cursors.Hand;
            button2.DialogResult = DialogResult.Cancel;
            button2.Activecolor = Color.DimGray;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Font = new Font("Arial", 11F);
            button2.ForeColor = Color.White;
            button2.GradientColor = Color.Transparent;
            button2.Iconimage_Selected = null;
            button2.Iconimage = null;
            button2.Iconimage_Selected = null;
            button2.Iconimage_Selected = null;
            button2.IconTextGap = 0;
            button2.IconSize = 0;
            button2.AnimateHover = true;
            button2.ButtonClickedOffsetPercent = 0D;
            button2.AnimateClick = true;
            button2.ButtonHoveredOffsetPercent = 50D;
            button2.Iconimage = null;
            button2.ImageAlign = ContentAlignment.MiddleLeft;
            button2.ImeMode = ImeMode.Off;
            button2.KeepPressed = false;
            button2.Location = new Point(329, 2);
            button2.Margin = new Padding(4, 5, 4, 5);
            button2.Name = "button2";
            button2.Normalcolor = Color.Black;
            button2.OnHovercolor = Color.RoyalBlue;
            button2.OnHoverTextColor = Color.White;
            button2.ShowFocusBorder = false;
            button2.Size = new Size(94, 28);
            button2.SizeMode = PictureBoxSizeMode.Normal;
            button2.TabIndex = 1;
            button2.Text = "Cancel";
            button2.Textcolor = Color.White;
            button2.TextFont = new Font("Arial", 11F);
            button2.TextImageRelation = TextImageRelation.ImageBeforeText;
            button2.UseVisualStyleBackColor = false;
            button2.ButtonPadding = 0;
            button2.Click += ButtonCancel_Click;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.BackColor = Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(label5, 4);
            label5.Font = new Font("Arial", 11F);
            label5.ForeColor = Color.White;
            label5.Location = new Point(3, 10);
            label5.Margin = new Padding(3, 10, 3, 20);
            label5.Name = "label5";
            label5.Size = new Size(430, 36);
            label5.TabIndex = 1;
            label5.Text = "User and password are case sensitive!";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = Color.Transparent;
            label6.Font = new Font("Arial", 12F);
            label6.ForeColor = Color.White;
            label6.Location = new Point(6, 9);
            label6.Name = "label6";
            label6.Size = new Size(176, 19);
            label6.TabIndex = 58;
            label6.Text = "Access Denied";
            // 
            // picturebox
            // 
            picturebox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picturebox.BackColor = Color.Transparent;
            picturebox.BackgroundImage = Properties.Resources.CloseIcon;
            picturebox.Iconimage = null;
            picturebox.Location = new Point(400, 4);
            picturebox.Name = "picturebox";
            picturebox.Size = new Size(32, 32);
            picturebox.SizeMode = PictureBoxSizeMode.Zoom;
            picturebox.TabIndex = 75;
            picturebox.TabStop = false;
            picturebox.ButtonPadding = 10;
            picturebox.Click += Cancel_Click;
            // 
            // panel
            // 
            panel.BackColor = Color.FromArgb(255, 255, 224);
            panel.Controls.Add(picturebox);
            panel.Controls.Add(label6);
            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Size = new Size(436, 33);
            panel.TabIndex = 76;
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(255, 255, 224);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(button2);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 191);
            panel1.Name = "panel1";
            panel1.Size = new Size(436, 33);
            panel1.TabIndex = 78;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 54F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tableLayoutPanel1.Controls.Add(label5, 0, 0);
            tableLayoutPanel1.Controls.Add(label2, 1, 1);
            tableLayoutPanel1.Controls.Add(textBox2, 2, 1);
            tableLayoutPanel1.Controls.Add(textBox1, 2, 2);
            tableLayoutPanel1.Controls.Add(label1, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Font = new Font("Arial", 12F);
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(436, 158);
            tableLayoutPanel1.TabIndex = 80;
            // 
            // label2
            // 
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Arial", 11F);
            label2.ForeColor = Color.White;
            label2.Location = new Point(43, 72);
            label2.Margin = new Padding(3, 6, 3, 3);
            label2.Name = "label2";
            label2.Size = new Size(86, 20);
            label2.TabIndex = 4;
            label2.Text = "User:";
            // 
            // textBox2
            // 
            textBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox2.BackColor = Color.Black;
            textBox2.HighlightColor = Color.RoyalBlue;
            textBox2.NormalColor = Color.Black;
            textBox2.HighlightColor = Color.RoyalBlue;
            textBox2.BorderWidth = 1;
            textBox2.Cursor = Cursors.IBeam;
            textBox2.EnableValidation = false;
            textBox2.Multiline = false;
            textBox2.IsPassword = false;
            textBox2.Location = new Point(147, 68);
            textBox2.Margin = new Padding(2);
            textBox2.PlaceholderText = "";
            textBox2.Name = "textBox2";
            textBox2.Padding = new Padding(2);
            textBox2.ReadOnly = false;
            textBox2.Size = new Size(245, 32);
            textBox2.TabIndex = 5;
            textBox2.TextAlign = HorizontalAlignment.Left;
            textBox2.InnerBackColor = Color.White;
            textBox2.InnerBorderStyle = BorderStyle.None;
            textBox2.ControlHeight = 32;
            textBox2.ControlSize = new Size(245, 32);
            // 
            // textBox1
            // 
            textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox1.BackColor = Color.Black;
            textBox1.HighlightColor = Color.RoyalBlue;
            textBox1.NormalColor = Color.Black;
            textBox1.HighlightColor = Color.RoyalBlue;
            textBox1.BorderWidth = 1;
            textBox1.Cursor = Cursors.IBeam;
            textBox1.EnableValidation = false;
            textBox1.Multiline = false;
            textBox1.IsPassword = true;
            textBox1.Location = new Point(147, 104);
            textBox1.Margin = new Padding(2);
            textBox1.PlaceholderText = "";
            textBox1.Name = "textBox1";
            textBox1.Padding = new Padding(2);
            textBox1.ReadOnly = false;
            textBox1.Size = new Size(245, 32);
            textBox1.TabIndex = 9;
            textBox1.TextAlign = HorizontalAlignment.Left;
            textBox1.InnerBackColor = Color.White;
            textBox1.InnerBorderStyle = BorderStyle.None;
            textBox1.ControlHeight = 32;
            textBox1.ControlSize = new Size(245, 32);
            // 
            // label1
            // 
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Arial", 11F);
            label1.ForeColor = Color.White;
            label1.Location = new Point(43, 108);
            label1.Margin = new Padding(3, 6, 3, 3);
            label1.Name = "label1";
            label1.Size = new Size(86, 20);
            label1.TabIndex = 8;
            label1.Text = "Password:";
            // 
            // panel2
            // 
            panel2.Controls.Add(tableLayoutPanel1);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 33);
            panel2.Name = "panel2";
            panel2.Size = new Size(436, 158);
            panel2.TabIndex = 81;
            // 
            // QlmUserPwdFrm
            // 
            AcceptButton = button1;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = button2;
            ClientSize = new Size(436, 224);
            Controls.Add(panel2);
            Controls.Add(panel);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "QlmUserPwdFrm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Access Denied";
            Load += QlmUserPwdFrm_Load;
            ((ISupportInitialize)button1).EndInit();
            ((ISupportInitialize)button2).EndInit();
            ((ISupportInitialize)picturebox).EndInit();
            panel.ResumeLayout(false);
            panel.PerformLayout();
            panel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
