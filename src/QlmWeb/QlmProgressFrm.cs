using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QlmWeb
{
    /// <summary>
    /// Progress of the key list's bulk update: one step a key, the key in the caption, and a
    /// cancel button that raises CancelClicked.
    /// </summary>
    public class QlmProgressFrm : XtraForm
    {
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly LabelControl messageLabel = new LabelControl();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public event EventHandler CancelClicked;

        public QlmProgressFrm()
        {
            ClientSize = new Size(360, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            messageLabel.Name = "messageLabel";
            messageLabel.Bounds = new Rectangle(12, 8, 336, 18);
            progressBar.Name = "progressBar";
            progressBar.Bounds = new Rectangle(12, 30, 336, 22);
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(258, 64, 90, 24);
            // The button disables itself on the first click, so CancelClicked is raised at most
            // once.
            cancelButton.Click += (sender, e) => { cancelButton.Enabled = false; CancelClicked?.Invoke(this, e); };
            Controls.Add(messageLabel);
            Controls.Add(progressBar);
            Controls.Add(cancelButton);
        }

        public void SetMaximum(int maximum)
        {
            progressBar.Minimum = 0;
            // The maximum is kept at least 1, so a count of zero or less still gives a valid
            // range.
            progressBar.Maximum = Math.Max(maximum, 1);
            progressBar.Value = 0;
        }

        public void Progress(int step, string message)
        {
            // Clamped because ProgressBar throws outside Minimum..Maximum. With a maximum of 10,
            // step 12 shows 10 and step -1 shows 0.
            progressBar.Value = Math.Min(Math.Max(step, 0), progressBar.Maximum);
            messageLabel.Text = message;
        }

        public void Done()
        {
            // The bar is filled before closing, even if cancelled midway.
            progressBar.Value = progressBar.Maximum;
            Close();
        }
    }
}
