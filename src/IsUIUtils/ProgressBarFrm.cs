using System;
using System.Drawing;
using System.Windows.Forms;

namespace IsUIUtils
{
	/// <summary>
	/// A small window showing what a long start-up step is doing and how far it is (QlmWebUtils shows it while it
	/// logs in to the server and loads products, tasks and the dashboard).
	/// </summary>
	public class ProgressBarFrm : Form
	{
		private Label progressLabel;

		private ProgressBar progressBar;

		public ProgressBarFrm(Form owner, Point location, Size size, string title, string label)
		{
			InitializeComponent();
			Owner = owner;
			StartPosition = FormStartPosition.Manual;
			Location = location;
			Size = size;
			Text = title;
			progressLabel.Text = label;
		}

		/// <summary>Shows the step's text and its progress (0-100; values outside are clamped).</summary>
		public void SetProgress(string label, int percent)
		{
			progressLabel.Text = label;
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
			Refresh();
		}

		private void InitializeComponent()
		{
			progressLabel = new Label();
			progressBar = new ProgressBar();
			SuspendLayout();
			progressLabel.AutoSize = false;
			progressLabel.Dock = DockStyle.Top;
			progressLabel.Height = 32;
			progressLabel.Name = "progressLabel";
			progressLabel.Padding = new Padding(12, 8, 12, 0);
			progressBar.Dock = DockStyle.Top;
			progressBar.Minimum = 0;
			progressBar.Maximum = 100;
			progressBar.Name = "progressBar";
			progressBar.Height = 23;
			ClientSize = new Size(400, 72);
			Controls.Add(progressBar);
			Controls.Add(progressLabel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ProgressBarFrm";
			ShowInTaskbar = false;
			ResumeLayout(false);
		}
	}
}
