/*
 * Shows a DevExpress message box with one or two buttons, a system icon picked from a
 * MessageBoxIcon, and, when enabled, a check box docked under the message. Each ShowMessage call
 * stores the requested size, hooks the Showing event to insert the check box, shows the dialog
 * modally, then copies the check box state into DoNotShowAgain. The Load handler scales the stored
 * size by the font-size setting. Only the parameterless constructor hooks Load, and only the other
 * constructor can turn the check box on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelreBex;

namespace QlmWeb
{
	/// <summary>
	/// This class shows the message box with an optional "do not show again" check box.
	/// </summary>
	public class SoXtraMessageBox : XtraMessageBoxForm
	{
		private bool showCheckBox;
		private bool doNotShow;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DoNotShowAgain
		{
			get
			{
				return doNotShow;
			}
			set
			{
				doNotShow = value;
			}
		}
		CheckEdit checkEdit = new CheckEdit();
		Size formSize;

		/// <summary>The size the box is given before font scaling.</summary>
		private void SetForm(Size size)
		{
			formSize = size;
		}
		public SoXtraMessageBox(bool showCheckBox)
		{
			this.showCheckBox = showCheckBox;
		}

		public DialogResult ShowMessage(IWin32Window owner, Size size, string text, string title, MessageBoxIcon msgBoxIcon, DialogResult dr1)
		{
			this.SetForm(size);
			Icon icon = GetIcon(msgBoxIcon);
			// The trailing 0 makes the first listed button the default.
			XtraMessageBoxArgs args = new XtraMessageBoxArgs(owner,
				text, title, new DialogResult[] { dr1 }, icon, 0);

			if (showCheckBox)
				args.Showing += SoXtraMessageBox_Showing;
			DialogResult dr = this.ShowMessageBoxDialog(args);

			// Runs even when no check box was shown, copying the state of the control that was
			// never attached.
			doNotShow = checkEdit.Checked;
			return dr;
		}

		public DialogResult ShowMessage(IWin32Window owner, Size size, string text, string title, MessageBoxIcon msgBoxIcon, DialogResult dr1, DialogResult dr2)
		{

			this.SetForm(size);
			Icon icon = GetIcon(msgBoxIcon);
			XtraMessageBoxArgs args = new XtraMessageBoxArgs(owner,
				text, title, new DialogResult[] { dr1, dr2 }, icon, 0);
			if (showCheckBox)
				args.Showing += SoXtraMessageBox_Showing;

			DialogResult dr = this.ShowMessageBoxDialog(args);

			doNotShow = checkEdit.Checked;
			return dr;
		}

		public static Icon GetIcon(MessageBoxIcon msgBoxIcon)
		{
			if (msgBoxIcon == MessageBoxIcon.Asterisk || msgBoxIcon == MessageBoxIcon.Information)
			{
				return SystemIcons.Information;
			}
			else if (msgBoxIcon == MessageBoxIcon.Error || msgBoxIcon == MessageBoxIcon.Hand || msgBoxIcon == MessageBoxIcon.Stop)
			{
				return SystemIcons.Error;
			}
			else if (msgBoxIcon == MessageBoxIcon.Question)
			{
				return SystemIcons.Question;
			}
			else if (msgBoxIcon == MessageBoxIcon.Exclamation || msgBoxIcon == MessageBoxIcon.Warning)
			{
				return SystemIcons.Warning;
			}

			// Falls back to Information for None or any unlisted value.
			return SystemIcons.Information;
		}

		public static Size CalculateSize(string systemFontSize, Size sz)
		{
			double extra = 1.05;
			if (systemFontSize == "Large")
				extra = 1.25;
			else if (systemFontSize == "Medium")
				extra = 1.15;
			else if (systemFontSize == "Small")
				extra = 1.05;
			else
				extra = 1.05;
	

			// Casting truncates the products: 400x200 under Large gives 500x250. Any setting other
			// than Large or Medium uses 1.05.
			return new Size((int)(sz.Width * extra), (int)(sz.Height * extra));
		}

		private void SoXtraMessageBox_Load(object sender, EventArgs e)
		{
			// formSize stays empty until a ShowMessage call sets it.
			this.Size = CalculateSize(Properties.Settings.Default.systemFontSize, formSize);
		}

		public SoXtraMessageBox()
		{
			this.Load += SoXtraMessageBox_Load;
		}

		void SoXtraMessageBox_Showing(object sender, XtraMessageShowingArgs a)
		{
			this.checkEdit.Text = "Don't show me this message again.";
			checkEdit.Dock = DockStyle.Bottom;
			checkEdit.Padding = new Padding(25);
			// Attaches the shared check box to the form being shown, docked along its bottom edge.
			a.Form.Controls.Add(checkEdit);

		}

		
	}
}
