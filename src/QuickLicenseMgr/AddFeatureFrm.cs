using System;
using System.Windows.Forms;

namespace QuickLicenseMgr
{
    /// <summary>
    /// Asks for a product feature: the feature set it belongs to (0 to 3) and its name. The
    /// define-products form reads FeatureSet and FeatureName after OK and gives the feature the
    /// first free bit of that set.
    /// </summary>
    public class AddFeatureFrm : DevExpress.XtraEditors.XtraForm
    {
        private NumericUpDown numFeatureSet;
        private TextBox txtFeatureName;
        private Button btnOK;
        private Button btnCancel;

        public AddFeatureFrm(string caption)
        {
            InitializeComponent();
            Text = caption;
        }

        public AddFeatureFrm(string caption, int featureSet, string featureName) : this(caption)
        {
            FeatureSet = featureSet;
            FeatureName = featureName;
        }

        public int FeatureSet
        {
            get { return (int)numFeatureSet.Value; }
            // NumericUpDown throws on a value outside Minimum..Maximum, so the value is clamped
            // first: 5 becomes 3, and -1 becomes 0.
            set { numFeatureSet.Value = Math.Max(numFeatureSet.Minimum, Math.Min(numFeatureSet.Maximum, value)); }
        }

        public string FeatureName
        {
            get { return txtFeatureName.Text; }
            set { txtFeatureName.Text = value; }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // A feature needs a name; the dialog stays open until one is entered.
            if (string.IsNullOrWhiteSpace(txtFeatureName.Text))
            {
                // The OK button sets the form's DialogResult to OK before Click runs. Setting None
                // here cancels that, so the form stays open.
                DialogResult = DialogResult.None;
                txtFeatureName.Focus();
            }
        }

        private void InitializeComponent()
        {
            numFeatureSet = new NumericUpDown();
            txtFeatureName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            numFeatureSet.Name = "numFeatureSet";
            numFeatureSet.Minimum = 0;
            numFeatureSet.Maximum = 3;
            numFeatureSet.SetBounds(12, 12, 60, 20);
            txtFeatureName.Name = "txtFeatureName";
            txtFeatureName.SetBounds(12, 40, 360, 20);
            btnOK.Name = "btnOK";
            btnOK.Text = DialogResult.OK.ToString();
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(216, 72, 75, 23);
            btnOK.Click += OnOkClick;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = DialogResult.Cancel.ToString();
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(297, 72, 75, 23);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(384, 107);
            Controls.AddRange(new Control[] { numFeatureSet, txtFeatureName, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "AddFeatureFrm";
            ResumeLayout(false);
        }
    }
}
