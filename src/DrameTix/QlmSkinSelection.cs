/*
 * Shows a borderless dialog with three UI color themes. Each change in the combo box applies a
 * skin palette at once, saves it to application settings and has the main form reapply its look.
 * Select and Cancel only set DialogResult and close. After closing, callers read ColorTheme and
 * DoNotShowAgain.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DrameTix
{
    public partial class QlmSkinSelection: XtraForm
    {
        private readonly QlmMainFrm _mainFrm;
        public QlmSkinSelection(QlmMainFrm mainFrm, string colorTheme, string colorPalette)
        {
            _mainFrm = mainFrm;
            InitializeComponent();
            cmbUIColorTheme.Properties.Items.Add("Default");
            cmbUIColorTheme.Properties.Items.Add("Dark");
            cmbUIColorTheme.Properties.Items.Add("Light");
            cmbUIColorTheme.Text = "Default";
            // The handler is attached after the initial "Default" text is set, so opening the
            // dialog does not apply or save anything.
            cmbUIColorTheme.EditValueChanged += new EventHandler(EditValueChangedHandler);
        }
        private void ButtonCancelClickHandler(object sender, EventArgs e)
        {
            // Any theme already picked stays applied and saved. Cancel does not undo it.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ButtonSelectClickHandler(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
       
        public string ColorTheme
        {
            // Convert.ToString turns a null EditValue into an empty string.
            get { return Convert.ToString(cmbUIColorTheme.EditValue); }
        }

        
        public bool DoNotShowAgain
        {
            get { return chkDontAskAgain.Checked; }
        }

        /// <summary>
        /// Any text other than "Dark" or "Light" falls back to "Palette Default". The skin is
        /// always "The Bezier", so only the palette varies; for example, "Light" gives "Palette
        /// Light".
        /// </summary>
        private void EditValueChangedHandler(object sender, EventArgs e)
        {
            var xx = cmbUIColorTheme.Text;

            if (xx == "Dark")
            {
                Properties.Settings.Default.colorTheme = "The Bezier";
                Properties.Settings.Default.SkinPalette = "Palette Dark";
            }
            else if (xx == "Light")
            {
                Properties.Settings.Default.colorTheme = "The Bezier";
                Properties.Settings.Default.SkinPalette = "Palette Light";
            }
            else
            {
                Properties.Settings.Default.colorTheme = "The Bezier";
                Properties.Settings.Default.SkinPalette = "Palette Default";
            }

            UserLookAndFeel.Default.SetSkinStyle(Properties.Settings.Default.colorTheme, Properties.Settings.Default.SkinPalette);
            UserLookAndFeel.Default.SkinName = "The Bezier";
            // Save comes before ApplyLookAndFeel, so the main window sees values already stored.
            Properties.Settings.Default.Save();
            _mainFrm.ApplyLookAndFeel(Properties.Settings.Default.colorTheme);
        }
    }
}
