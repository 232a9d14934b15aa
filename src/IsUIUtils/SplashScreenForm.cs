/*
 * A borderless, topmost splash window that shows a picture and two text lines, and whose text and
 * text color can be changed from any thread. The show, close and status methods each check
 * InvokeRequired and, off the UI thread, run themselves again on it. Show and close are queued
 * with BeginInvoke and return at once, while status updates wait with Invoke. The FormClosing
 * handler cancels closes until CloseSplashScreen sets bClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IsUIUtils
{
	public class SplashScreenForm : Form
{
	/// <summary>
	/// Set only by CloseSplashScreen; the FormClosing handler lets a close go ahead only once this
	/// is true.
	/// </summary>
	private bool bClosing;

	private IContainer components;

	private System.Windows.Forms.ProgressBar ProgressBar1;

	private System.Windows.Forms.PictureBox PictureBox1;

	private Label lbl_AppName;

	private PictureBox pic_Icon;

	private Label lbl_AppCopyright;

	public SplashScreenForm()
	{
		InitializeComponent();
		// Making the picture the label's parent lets the transparent background show the picture
		// instead of the form's white background.
		lbl_AppName.Parent = PictureBox1;
		lbl_AppName.BackColor = Color.Transparent;
		lbl_AppName.ForeColor = Color.Blue;
		lbl_AppName.Text = string.Empty;
		lbl_AppCopyright.Text = string.Empty;
		ProgressBar1.Hide();
	}

	public void ShowSplashScreen()
	{
		if (!InvokeRequired)
		{
			Show();
			// DoEvents lets the form paint right away, even when the caller keeps the UI thread
			// busy after showing it.
			Application.DoEvents();
		}
		else
		{
			BeginInvoke(new SplashAction(ShowSplashScreen));
		}
	}

	public void CloseSplashScreen()
	{
		if (!InvokeRequired)
		{
			bClosing = true;
			Close();
		}
		else
		{
			BeginInvoke(new SplashAction(CloseSplashScreen));
		}
	}

	public void UdpateStatusText(string Text, string Text2)
	{
		if (!base.InvokeRequired)
		{
			lbl_AppName.ForeColor = Color.Blue;
			lbl_AppName.Text = Text;
			lbl_AppCopyright.Text = Text2;
		}
		else
		{
			Invoke(new StatusTextHandler(UdpateStatusText), Text, Text2);
		}
	}

	public void UdpateStatusTextWithStatus(string Text, string Text2, TypeOfMessage tom)
	{
		if (!base.InvokeRequired)
		{
			// Message types not listed here keep the label's current color.
			switch (tom)
			{
			case TypeOfMessage.Error:
				lbl_AppName.ForeColor = Color.Red;
				break;
			case TypeOfMessage.Warning:
				lbl_AppName.ForeColor = Color.DarkOrange;
				break;
			case TypeOfMessage.Success:
				lbl_AppName.ForeColor = Color.Blue;
				break;
			}
			lbl_AppName.Text = Text;
			lbl_AppCopyright.Text = Text2;
		}
		else
		{
			Invoke(new StatusTextWithStatusHandler(UdpateStatusTextWithStatus), Text, Text2, tom);
		}
	}

	private void SplashForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (!bClosing)
		{
			e.Cancel = true;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Image SplashScreenImage
	{
		get
		{
			return PictureBox1.Image;
		}
		set
		{
			PictureBox1.Image = value;
		}
	}

	private void pic_Icon_Click(object sender, EventArgs e)
	{
		// Clicking the corner icon only hides the form; it stays open and can be shown again.
		Hide();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashScreenForm));
		ProgressBar1 = new System.Windows.Forms.ProgressBar();
		lbl_AppName = new Label();
		pic_Icon = new PictureBox();
		PictureBox1 = new System.Windows.Forms.PictureBox();
		lbl_AppCopyright = new Label();
		((System.ComponentModel.ISupportInitialize)pic_Icon).BeginInit();
		((System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
		SuspendLayout();
		ProgressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		ProgressBar1.Location = new System.Drawing.Point(0, 266);
		ProgressBar1.Margin = new Padding(4, 4, 4, 4);
		ProgressBar1.MarqueeAnimationSpeed = 50;
		ProgressBar1.Name = "ProgressBar1";
		ProgressBar1.Size = new System.Drawing.Size(523, 15);
		ProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		ProgressBar1.TabIndex = 0;
		lbl_AppName.AutoSize = true;
		lbl_AppName.BackColor = Color.White;
		lbl_AppName.Font = new Font(StringTable.GetString2(9275), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
		lbl_AppName.ForeColor = Color.Blue;
		lbl_AppName.Location = new System.Drawing.Point(113, 161);
		lbl_AppName.Margin = new Padding(4, 0, 4, 0);
		lbl_AppName.Name = "lbl_AppName";
		lbl_AppName.Size = new System.Drawing.Size(101, 21);
		lbl_AppName.TabIndex = 3;
		lbl_AppName.Text = StringTable.GetString2(16079);
		pic_Icon.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		pic_Icon.BackColor = Color.Transparent;
		pic_Icon.Image = (Image)resources.GetObject(StringTable.GetString2(9307));
		pic_Icon.Location = new System.Drawing.Point(483, 6);
		pic_Icon.Margin = new Padding(4, 4, 4, 4);
		pic_Icon.Name = "pic_Icon";
		pic_Icon.Size = new System.Drawing.Size(23, 23);
		pic_Icon.SizeMode = PictureBoxSizeMode.AutoSize;
		pic_Icon.TabIndex = 4;
		pic_Icon.TabStop = false;
		pic_Icon.Click += new EventHandler(pic_Icon_Click);
		PictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		PictureBox1.BackColor = Color.White;
		PictureBox1.BackgroundImageLayout = ImageLayout.None;
		PictureBox1.Cursor = Cursors.Default;
		PictureBox1.Image = (Image)resources.GetObject(StringTable.GetString2(9341));
		PictureBox1.Location = new System.Drawing.Point(0, 0);
		PictureBox1.Margin = new Padding(4, 4, 4, 4);
		PictureBox1.Name = "PictureBox1";
		PictureBox1.Size = new System.Drawing.Size(523, 268);
		PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
		PictureBox1.TabIndex = 2;
		PictureBox1.TabStop = false;
		lbl_AppCopyright.AutoSize = true;
		lbl_AppCopyright.BackColor = Color.White;
		lbl_AppCopyright.Font = new Font(StringTable.GetString2(9275), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
		lbl_AppCopyright.ForeColor = Color.Blue;
		lbl_AppCopyright.Location = new System.Drawing.Point(164, 193);
		lbl_AppCopyright.Margin = new Padding(4, 0, 4, 0);
		lbl_AppCopyright.Name = "lbl_AppCopyright";
		lbl_AppCopyright.Size = new System.Drawing.Size(115, 21);
		lbl_AppCopyright.TabIndex = 5;
		lbl_AppCopyright.Text = StringTable.GetString2(9267);
		AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		ClientSize = new System.Drawing.Size(523, 281);
		Controls.Add(lbl_AppCopyright);
		Controls.Add(pic_Icon);
		Controls.Add(lbl_AppName);
		Controls.Add(ProgressBar1);
		Controls.Add(PictureBox1);
		FormBorderStyle = FormBorderStyle.None;
		Margin = new Padding(4, 4, 4, 4);
		Name = StringTable.GetString2(8653);
		ControlBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.GetString2(8684);
		TopMost = true;
		Cursor = Cursors.WaitCursor;
		FormClosing += new FormClosingEventHandler(SplashForm_FormClosing);
		((System.ComponentModel.ISupportInitialize)pic_Icon).EndInit();
		((System.ComponentModel.ISupportInitialize)PictureBox1).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	private delegate void StatusTextHandler(string Text, string Text2);

	private delegate void StatusTextWithStatusHandler(string Text, string Text2, TypeOfMessage p2);

	private delegate void SplashAction();
}
}
