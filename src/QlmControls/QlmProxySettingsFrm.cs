/*
 * Shows a dialog for editing proxy credentials and an optional host and port override. A caller
 * passes the current values to the parameterised constructor, shows the form, and after OK reads
 * the results back through the read-only properties. Those properties read the controls directly,
 * so they return whatever was on screen when the form closed. Each of the two checkboxes enables
 * or disables its own group of fields, both on Load and whenever it changes. ApplyAppearance and
 * the two colour setters restyle controls that already exist, so they only work after
 * construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using QlmLicenseLib;

namespace QlmControls
{
	public class QlmProxySettingsFrm : Form
	{
		IContainer components;

		private Label lblProxyUser;
		private Label lblProxyDomain;

		private Label lblProxyPassword;

		private CheckBox chkProxyEnabled;

		private TextBox txtProxyPassword;

		private TextBox txtProxyDomain;

		private TextBox txtProxyUser;

		private Label label1;

		private Button btnCancel;

		private Button btnOk;

		private PictureBox pictureBox1;

		private GradientPanel panel1;

		private GradientPanel panel2;

		private CheckBox chkProxyHostEnabled;

		private TextBox txtProxyHost;

		private Label lblProxyPort1;

		private Label label2;

		private NumericUpDown txtProxyPort;

		private Label label3;

		public QlmProxySettingsFrm()
		{
            this.InitializeComponent();
        }

		/// <summary>
		/// The constructor never sets chkProxyHostEnabled, so the host and port fields start
		/// unchecked and disabled even when proxyHost is filled. Setting Value outside the
		/// NumericUpDown's Minimum..Maximum throws ArgumentOutOfRangeException, so proxyPort must
		/// fall inside that range.
		/// </summary>
		public QlmProxySettingsFrm(bool proxyEnabled, string proxyUser, string proxyDomain, SecureString proxyPwd, string proxyHost, int proxyPort)
		{
            this.InitializeComponent();
            this.chkProxyEnabled.Checked = proxyEnabled;
            this.txtProxyUser.Text = proxyUser;
            this.txtProxyDomain.Text = proxyDomain;
            // NetworkCredential copies the SecureString into a plain string so the masked TextBox
            // can show it.
            this.txtProxyPassword.Text = new System.Net.NetworkCredential(string.Empty, proxyPwd).Password;
            this.txtProxyHost.Text = proxyHost;
            this.txtProxyPort.Value = Convert.ToDecimal(proxyPort);
        }

		private void btnOk_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		public bool ProxyEnabled
		{
			get
			{
				return this.chkProxyEnabled.Checked;
			}
		}

		public bool ProxyHostEnabled
		{
			get
			{
				return this.chkProxyHostEnabled.Checked;
			}
		}

		public string ProxyUser
		{
			get
			{
				return this.txtProxyUser.Text;
			}
		}

		/// <summary>
		/// Each read builds a new SecureString from the box's plain text, so each call returns a
		/// separate instance.
		/// </summary>
		public SecureString ProxyPwd
		{
			get
			{
				return new System.Net.NetworkCredential(string.Empty, this.txtProxyPassword.Text).SecurePassword;
			}
		}

		public string ProxyDomain
		{
			get
			{
				return this.txtProxyDomain.Text;
			}
		}

		public string ProxyHost
		{
			get
			{
				return this.txtProxyHost.Text;
			}
		}

		/// <summary>
		/// The control's Minimum and Maximum bound the value, so the conversion to int cannot
		/// overflow.
		/// </summary>
		public int ProxyPort
		{
			get
			{
				return Convert.ToInt32(this.txtProxyPort.Value);
			}
		}

		/// <summary>
		/// Load runs after the constructor has filled the fields, so the enabled state matches the
		/// values passed in rather than the designer defaults.
		/// </summary>
		private void QlmProxySettingsFrm_Load(object sender, EventArgs e)
		{
            this.UpdateProxyControls();
            this.UpdateProxyHostControls();
        }

		/// <summary>
		/// Only user, domain and password follow this checkbox. Host and port follow
		/// chkProxyHostEnabled instead.
		/// </summary>
		private void UpdateProxyControls()
		{
			this.txtProxyDomain.Enabled = this.chkProxyEnabled.Checked;
			this.txtProxyPassword.Enabled = this.chkProxyEnabled.Checked;
			this.txtProxyUser.Enabled = this.chkProxyEnabled.Checked;
		}

		private void UpdateProxyHostControls()
		{
			this.txtProxyHost.Enabled = this.chkProxyHostEnabled.Checked;
			this.txtProxyPort.Enabled = this.chkProxyHostEnabled.Checked;
		}

		private void chkProxyEnabled_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateProxyControls();
		}

		private void chkProxyHostEnabled_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateProxyHostControls();
		}

		/// <summary>
		/// This property is write-only. It sets the first gradient colour of both panels, and
		/// ProxyBackColor2 sets the second.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ProxyBackColor
		{
			set
			{
				this.panel2.BackColor = value;
				this.panel1.BackColor = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ProxyBackColor2
		{
			set
			{
				this.panel2.BackColor2 = value;
				this.panel1.BackColor2 = value;
			}
		}

		/// <summary>
		/// The host's look (the v10 wizard hands its Qlm* colours and fonts): the form, its labels, text fields, buttons,
		/// the header and body panels and the header's title; the optional border values apply only when given.
		/// The dialog shows no link, so linkColor has nothing to apply to.
		/// </summary>
		public void ApplyAppearance(Color formBackColor, Color formForeColor, Font formFont, Color labelForeColor, Font labelFont, Color textBoxBackColor,
			Color textBoxForeColor, Font textBoxFont, Color buttonBackColor, Color buttonForeColor, Color buttonHoverColor, Font buttonFont,
			Color buttonHoverBackColor, Color buttonBorderColor, Color panelBackColor, Color titleForeColor, Font titleFont, Color linkColor,
			Color? borderColor, int? borderSize, int? cornerRadius)
		{
			this.BackColor = formBackColor;
			this.ForeColor = formForeColor;
			if (formFont != null) this.Font = formFont;
			// The two checkboxes are in this list, so their text takes labelForeColor and
			// labelFont.
			foreach (Control label in new Control[] { this.lblProxyUser, this.lblProxyDomain, this.lblProxyPassword, this.label2, this.label3, this.lblProxyPort1, this.chkProxyEnabled, this.chkProxyHostEnabled })
			{
				label.ForeColor = labelForeColor;
				if (labelFont != null) label.Font = labelFont;
			}
			// txtProxyPort is a NumericUpDown, which is why this list is typed as Control and not
			// TextBox.
			foreach (Control box in new Control[] { this.txtProxyUser, this.txtProxyDomain, this.txtProxyPassword, this.txtProxyHost, this.txtProxyPort })
			{
				box.BackColor = textBoxBackColor;
				box.ForeColor = textBoxForeColor;
				if (textBoxFont != null) box.Font = textBoxFont;
			}
			foreach (Button button in new[] { this.btnOk, this.btnCancel })
			{
				button.FlatStyle = FlatStyle.Flat;
				button.BackColor = buttonBackColor;
				button.ForeColor = buttonForeColor;
				if (buttonFont != null) button.Font = buttonFont;
				button.FlatAppearance.MouseOverBackColor = buttonHoverBackColor;
				button.FlatAppearance.MouseDownBackColor = buttonHoverColor;
				button.FlatAppearance.BorderColor = buttonBorderColor;
				// A null borderSize keeps each button's current border width.
				if (borderSize.HasValue) button.FlatAppearance.BorderSize = borderSize.Value;
			}
			foreach (GradientPanel panel in new[] { this.panel1, this.panel2 })
			{
				// Both gradient stops get the same colour, so the panels paint as a flat fill.
				panel.BackColor = panel.BackColor2 = panelBackColor;
				if (borderColor.HasValue) panel.BorderColor = borderColor.Value;
				if (cornerRadius.HasValue) panel.CornerRadius = cornerRadius.Value;
			}
			this.label1.ForeColor = titleForeColor;
			if (titleFont != null) this.label1.Font = titleFont;
		}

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

		/// <summary>
		/// Builds the layout: panel2 docks at the top as a header with icon and title, and panel1
		/// fills the rest with the fields and buttons. AcceptButton maps Enter to btnOk and
		/// CancelButton maps Escape to btnCancel. The port box starts at 8080 until the
		/// parameterised constructor overwrites it.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmProxySettingsFrm));
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.panel1 = new GradientPanel();
            this.label3 = new Label();
            this.lblProxyPort1 = new Label();
            this.txtProxyPort = new NumericUpDown();
            this.chkProxyHostEnabled = new CheckBox();
            this.txtProxyHost = new TextBox();
            this.label2 = new Label();
            this.chkProxyEnabled = new CheckBox();
            this.txtProxyUser = new TextBox();
            this.txtProxyDomain = new TextBox();
            this.txtProxyPassword = new TextBox();
            this.lblProxyPassword = new Label();
            this.lblProxyUser = new Label();
            this.lblProxyDomain = new Label();
            this.panel2 = new GradientPanel();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.txtProxyPort).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.btnOk.Location = new Point(130, 260);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(211, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.panel1.BackColor = Color.White;
            this.panel1.BackColor2 = Color.LightSteelBlue;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblProxyPort1);
            this.panel1.Controls.Add(this.txtProxyPort);
            this.panel1.Controls.Add(this.chkProxyHostEnabled);
            this.panel1.Controls.Add(this.txtProxyHost);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.chkProxyEnabled);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.txtProxyUser);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.txtProxyDomain);
            this.panel1.Controls.Add(this.txtProxyPassword);
            this.panel1.Controls.Add(this.lblProxyPassword);
            this.panel1.Controls.Add(this.lblProxyUser);
            this.panel1.Controls.Add(this.lblProxyDomain);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Font = new Font("Tahoma", 9f);
            this.panel1.GradientMode = LinearGradientMode.Vertical;
            this.panel1.Location = new Point(0, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(417, 291);
            this.panel1.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9f);
            this.label3.Location = new Point(31, 167);
            this.label3.Name = "label3";
            this.label3.Size = new Size(376, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "PC to PC Proxy Settings";
            this.lblProxyPort1.AutoSize = true;
            this.lblProxyPort1.Font = new Font("Tahoma", 9f);
            this.lblProxyPort1.Location = new Point(54, 219);
            this.lblProxyPort1.Name = "lblProxyPort1";
            this.lblProxyPort1.Size = new Size(31, 13);
            this.lblProxyPort1.TabIndex = 13;
            this.lblProxyPort1.Text = "Port:";
            this.txtProxyPort.Location = new Point(118, 217);
            this.txtProxyPort.Maximum = new decimal(new int[] { 131072, 0, 0, 0 });
            this.txtProxyPort.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new Size(120, 22);
            this.txtProxyPort.TabIndex = 12;
            this.txtProxyPort.Value = new decimal(new int[] { 8080, 0, 0, 0 });
            this.chkProxyHostEnabled.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkProxyHostEnabled.Font = new Font("Tahoma", 9f);
            this.chkProxyHostEnabled.Location = new Point(17, 145);
            this.chkProxyHostEnabled.Name = "chkProxyHostEnabled";
            this.chkProxyHostEnabled.Size = new Size(386, 23);
            this.chkProxyHostEnabled.TabIndex = 9;
            this.chkProxyHostEnabled.Text = "Override Proxy Address && Port";
            this.chkProxyHostEnabled.UseVisualStyleBackColor = true;
            this.chkProxyHostEnabled.CheckedChanged += new EventHandler(this.chkProxyHostEnabled_CheckedChanged);
            this.txtProxyHost.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtProxyHost.Location = new Point(118, 190);
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyHost.Size = new Size(285, 22);
            this.txtProxyHost.TabIndex = 11;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 9f);
            this.label2.Location = new Point(54, 193);
            this.label2.Name = "label2";
            this.label2.Size = new Size(34, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Address:";
            this.chkProxyEnabled.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chkProxyEnabled.AutoSize = true;
            this.chkProxyEnabled.Font = new Font("Tahoma", 9f);
            this.chkProxyEnabled.Location = new Point(17, 24);
            this.chkProxyEnabled.Name = "chkProxyEnabled";
            this.chkProxyEnabled.Size = new Size(305, 17);
            this.chkProxyEnabled.TabIndex = 0;
            this.chkProxyEnabled.Text = "Customer Proxy Locator Settings";
            this.chkProxyEnabled.UseVisualStyleBackColor = true;
            this.chkProxyEnabled.CheckedChanged += new EventHandler(this.chkProxyEnabled_CheckedChanged);
            this.txtProxyUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtProxyUser.Location = new Point(118, 56);
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.Size = new Size(285, 22);
            this.txtProxyUser.TabIndex = 2;
            this.txtProxyDomain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtProxyDomain.Location = new Point(118, 82);
            this.txtProxyDomain.Name = "txtProxyDomain";
            this.txtProxyDomain.Size = new Size(285, 22);
            this.txtProxyDomain.TabIndex = 4;
            this.txtProxyPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtProxyPassword.Location = new Point(118, 108);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.Size = new Size(285, 22);
            this.txtProxyPassword.TabIndex = 6;
            this.lblProxyPassword.AutoSize = true;
            this.lblProxyPassword.Font = new Font("Tahoma", 9f);
            this.lblProxyPassword.Location = new Point(54, 111);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new Size(59, 13);
            this.lblProxyPassword.TabIndex = 5;
            this.lblProxyPassword.Text = "Password:";
            this.lblProxyUser.AutoSize = true;
            this.lblProxyUser.Font = new Font("Tahoma", 9f);
            this.lblProxyUser.Location = new Point(54, 59);
            this.lblProxyUser.Name = "lblProxyUser";
            this.lblProxyUser.Size = new Size(33, 13);
            this.lblProxyUser.TabIndex = 1;
            this.lblProxyUser.Text = "User Name:";
            this.lblProxyDomain.AutoSize = true;
            this.lblProxyDomain.Font = new Font("Tahoma", 9f);
            this.lblProxyDomain.Location = new Point(54, 85);
            this.lblProxyDomain.Name = "lblProxyDomain";
            this.lblProxyDomain.Size = new Size(50, 13);
            this.lblProxyDomain.TabIndex = 3;
            this.lblProxyDomain.Text = "Domain:";
            this.panel2.BackColor = Color.White;
            this.panel2.BackColor2 = Color.LightSteelBlue;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.GradientMode = LinearGradientMode.Vertical;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(417, 65);
            this.panel2.TabIndex = 0;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = Properties.Resources.proxy;
            this.pictureBox1.ImeMode = ImeMode.NoControl;
            this.pictureBox1.Location = new Point(9, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(45, 33);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Font = new Font("Tahoma", 9f);
            this.label1.ForeColor = Color.MediumBlue;
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(60, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(344, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = "QuickLicense uses a proxy to connect to LandaTix cloud licensing server";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            base.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(205, 228, 255);
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(417, 356);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.panel2);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "QlmProxySettingsFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proxy Settings";
            base.Load += new EventHandler(this.QlmProxySettingsFrm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.txtProxyPort).EndInit();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
        }
	}
}
