using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QlmWeb
{
    /// <summary>
    /// The prompt of a key's release (ManageKeysFrm): the computer's ID and the deactivation code
    /// that computer gave when its licence was deactivated. Yes releases once the code is
    /// verified, No releases without a code, Cancel keeps the activation.
    /// </summary>
    public class QlmDeactivationVerificationFrm : XtraForm
    {
        private readonly LabelControl computerLabel = new LabelControl();
        private readonly TextEdit codeEdit = new TextEdit();
        private readonly SimpleButton verifyButton = new SimpleButton();
        private readonly SimpleButton withoutCodeButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();
        private float computerCodeOpacity = 100f;
        private int computerCodeVertOffset;

        public QlmDeactivationVerificationFrm(string computerID, string computerName, bool allowWithoutCode)
        {
            ClientSize = new Size(380, 130);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            computerLabel.Name = "computerLabel";
            computerLabel.Text = string.IsNullOrEmpty(computerName) ? computerID : string.Concat(computerID, " (", computerName, ")");
            computerLabel.Bounds = new Rectangle(12, 12, 356, 20);
            codeEdit.Name = "codeEdit";
            codeEdit.Bounds = new Rectangle(12, 44, 356, 22);
            verifyButton.Name = "verifyButton";
            verifyButton.Bounds = new Rectangle(86, 94, 90, 24);
            verifyButton.DialogResult = DialogResult.Yes;
            withoutCodeButton.Name = "withoutCodeButton";
            withoutCodeButton.Bounds = new Rectangle(182, 94, 90, 24);
            withoutCodeButton.DialogResult = DialogResult.No;
            withoutCodeButton.Visible = allowWithoutCode;
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(278, 94, 90, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { computerLabel, codeEdit, verifyButton, withoutCodeButton, cancelButton });
            AcceptButton = verifyButton;
            CancelButton = cancelButton;
        }

        /// <summary>The code the user typed.</summary>
        public string DeactivationCode => codeEdit.Text.Trim();

        /// <summary>Opacity (percent) of the computer ID line.</summary>
        public float ComputerCodeOpacity
        {
            get => computerCodeOpacity;
            set { computerCodeOpacity = Math.Max(0f, Math.Min(100f, value)); ApplyComputerCodeColor(); }
        }

        /// <summary>Vertical offset (pixels) of the computer ID line.</summary>
        public int ComputerCodeVertOffset
        {
            get => computerCodeVertOffset;
            set { computerCodeVertOffset = value; computerLabel.Top = 12 + value; }
        }

        /// <summary>
        /// The colours of the skin the console uses: the window, its text and the buttons take
        /// them; the remaining values are the caption, border and progress colours of the
        /// activation dialogs, which this prompt does not draw.
        /// </summary>
        public void SetQlmSkin(Color windowColor, Color highlightColor, Color textColor, Color buttonColor, Color buttonTextBackColor,
            Color buttonTextColor, Color labelColor, Color editTextColor, Color editBackColor, Color captionColor, Color captionBackColor,
            Color linkColor, Color panelColor, Color borderBackColor, Color borderColor, Color progressColor, Color progressBackColor,
            Color progressBorderColor, Color? titleColor, int? titleOffset, int? borderWidth)
        {
            BackColor = windowColor;
            ForeColor = textColor;
            computerLabel.ForeColor = labelColor;
            codeEdit.BackColor = editBackColor;
            codeEdit.ForeColor = editTextColor;
            foreach (SimpleButton button in new[] { verifyButton, withoutCodeButton, cancelButton })
            {
                button.BackColor = buttonColor;
                button.ForeColor = buttonTextColor;
            }
            ApplyComputerCodeColor();
        }

        private void ApplyComputerCodeColor()
        {
            Color color = computerLabel.ForeColor;
            computerLabel.ForeColor = Color.FromArgb((int)(255 * computerCodeOpacity / 100f), color.R, color.G, color.B);
        }
    }
}
