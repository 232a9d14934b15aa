using System;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;

namespace DrameTix
{
    /// <summary>
    /// The validate-key page: validates a licence key and computer id against a defined product
    /// with the licence library, and shows the library's status message.
    /// </summary>
    public class ValidateKeyFrm : QlmWeb.QlmForm
    {
        internal ComboBox cboProducts;
        internal TextBox txtLicenseKey;
        internal TextBox txtComputerID;
        internal Label lblStatus;

        public ValidateKeyFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            cboProducts = new ComboBox();
            txtLicenseKey = new TextBox();
            txtComputerID = new TextBox();
            lblStatus = new Label();
            SuspendLayout();
            cboProducts.Name = "cboProducts";
            cboProducts.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProducts.SetBounds(12, 12, 400, 21);
            txtLicenseKey.Name = "txtLicenseKey";
            txtLicenseKey.SetBounds(12, 42, 400, 20);
            txtComputerID.Name = "txtComputerID";
            txtComputerID.SetBounds(12, 72, 400, 20);
            lblStatus.Name = "lblStatus";
            lblStatus.SetBounds(12, 102, 400, 60);
            Controls.AddRange(new Control[] { cboProducts, txtLicenseKey, txtComputerID, lblStatus });
            Name = "ValidateKeyFrm";
            Load += new EventHandler(ValidateKeyFrm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The list is refilled on every load and the first product is selected, so ValidateKey
        /// works without a user pick. With no products, SelectedItem stays null.
        /// </summary>
        private void ValidateKeyFrm_Load(object sender, EventArgs e)
        {
            cboProducts.Items.Clear();
            foreach (QlmProduct product in QlmApp.productMgr.Products.Values)
            {
                cboProducts.Items.Add(product);
            }
            if (cboProducts.Items.Count > 0)
            {
                cboProducts.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Validates the entered key for the selected product and returns the library's status
        /// message, which is also shown on the page.
        /// </summary>
        public string ValidateKey()
        {
            QlmProduct product = cboProducts.SelectedItem as QlmProduct;
            // With no product selected, the status is cleared and an empty string returned. No
            // validation runs.
            if (product == null)
            {
                lblStatus.Text = string.Empty;
                return lblStatus.Text;
            }
            // A new licence object is made on each call, so no earlier result carries over.
            QlmLicense license = new QlmLicense();
            license.PublicKey = product.PublicKey;
            license.DefineProduct(product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
            // The library's message is both the label text and the return value. Computer id and
            // flags are passed as entered.
            lblStatus.Text = license.ValidateLicenseEx2(txtLicenseKey.Text, txtComputerID.Text, true, false);
            return lblStatus.Text;
        }
    }
}
