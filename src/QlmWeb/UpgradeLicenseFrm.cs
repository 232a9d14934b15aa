using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// Upgrade of a key (ManageKeysFrm's upgrade command): the target product and version, the
    /// features and the expiry of the upgraded key, as UpgradeLicenseEx takes them.
    /// </summary>
    public class UpgradeLicenseFrm : XtraForm
    {
        private readonly ComboBoxEdit productCombo = new ComboBoxEdit();
        private readonly TextEdit featuresEdit = new TextEdit();
        private readonly DateEdit expiryEdit = new DateEdit();
        private readonly SpinEdit durationEdit = new SpinEdit();
        private readonly TextEdit commentEdit = new TextEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        /// <summary>
        /// licenseInfo must not be null; its key, features, expiry and comment fill the form. A
        /// null productMgr leaves the product list empty.
        /// </summary>
        public UpgradeLicenseFrm(global::QlmUIUtils.QlmDataConnection dataConnection, QlmProductMgr productMgr, QlmProduct product, LicenseInfo licenseInfo)
        {
            ClientSize = new Size(360, 230);
            StartPosition = FormStartPosition.CenterParent;
            Text = licenseInfo.ActivationKey;
            int top = 12;
            // Edits stack 30 pixels apart from 12. After five of them top is 162, so the buttons
            // sit at 166.
            foreach (Control edit in new Control[] { productCombo, featuresEdit, expiryEdit, durationEdit, commentEdit })
            {
                edit.Bounds = new Rectangle(12, top, 336, 22);
                Controls.Add(edit);
                top += 30;
            }
            productCombo.Name = "productCombo";
            // Typing is disabled, so the selection is a listed product or nothing.
            productCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            if (productMgr != null)
            {
                foreach (QlmProduct item in productMgr.Products.Values)
                {
                    productCombo.Properties.Items.Add(item);
                }
            }
            // With a null product nothing is selected, and OK refuses until one is chosen.
            productCombo.SelectedItem = product;
            featuresEdit.Name = "featuresEdit";
            featuresEdit.Text = licenseInfo.Features;
            expiryEdit.Name = "expiryEdit";
            expiryEdit.DateTime = licenseInfo.ExpiryDate;
            durationEdit.Name = "durationEdit";
            // -1 is both the lowest value and the starting one.
            durationEdit.Properties.MinValue = -1;
            durationEdit.Properties.MaxValue = 36500;
            durationEdit.Value = -1;
            commentEdit.Name = "commentEdit";
            commentEdit.Text = licenseInfo.Comment;
            okButton.Name = "okButton";
            okButton.Bounds = new Rectangle(162, top + 4, 90, 24);
            okButton.Click += OnOkClick;
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(258, top + 4, 90, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private QlmProduct SelectedProduct => productCombo.SelectedItem as QlmProduct;

        /// <summary>
        /// These return -1 with no product selected. Once OK has closed the dialog, a product is
        /// always selected.
        /// </summary>
        public int ProductID => SelectedProduct != null ? SelectedProduct.ID : -1;

        public int MajorVersion => SelectedProduct != null ? SelectedProduct.MajorVersion : -1;

        public int MinorVersion => SelectedProduct != null ? SelectedProduct.MinorVersion : -1;

        public string Features => featuresEdit.Text;

        public DateTime ExpiryDate => expiryEdit.DateTime;

        /// <summary>
        /// The cast truncates the spin value: 2.7 becomes 2.
        /// </summary>
        public int ExpiryDuration => (int)durationEdit.Value;

        public string Comment => commentEdit.Text;

        /// <summary>A product must be chosen.</summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // Without a product the dialog stays open with focus on the product list. Only a
            // chosen product sets OK.
            if (SelectedProduct == null)
            {
                productCombo.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
