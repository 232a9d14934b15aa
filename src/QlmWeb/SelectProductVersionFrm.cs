/*
 * Lets the user pick one product by name and a subset of its versions, then hands them back as a
 * packed filter string. On load the combo box is filled with distinct product names, skipping
 * cloud licence models and, when a vendor is given, other vendors' products. Choosing a name
 * refills the checked list with that product's versions, all checked. OK checks that a product and
 * at least one version are chosen, writes Filter and closes with DialogResult.OK. The
 * name-to-product map links the combo text back to a product and is rebuilt on each load.
 */
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
 
namespace QlmWeb
{
    public class SelectProductVersionFrm : XtraForm
    {
        /// <summary>
        /// Stays empty unless OK succeeds, so callers should read it only after the dialog returns
        /// DialogResult.OK.
        /// </summary>
        public string Filter { get; private set; } = string.Empty;
        /// <summary>
        /// Keyed case-insensitively, so names differing only in case collapse into one entry and
        /// the first product met for that name is the one kept.
        /// </summary>
        private readonly Dictionary<string, QlmProduct> _rightProducts = new Dictionary<string, QlmProduct>(StringComparer.OrdinalIgnoreCase);
        private readonly QlmProductMgr _productMgr;
        /// <summary>
        /// When null, empty or equal to the fixed literal tested in LoadFilterNames, products from
        /// every vendor are offered.
        /// </summary>
        private readonly string _selectedVendorID;
        private IContainer components;
        private LabelControl lblFilter;
        private ComboBoxEdit cboFilter;
        private LabelControl lblVersions;
        private CheckedListBoxControl chkVersions;
        private SimpleButton btnKeepAll;
        private SimpleButton btnUncheckAll;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public SelectProductVersionFrm(QlmProductMgr productMgr, string vendorID)
        {
            this._productMgr = productMgr;
            this._selectedVendorID = vendorID;
            this.InitializeComponent();
        }

        private void SelectProductVersionFrm_Load(object sender, EventArgs e) => this.LoadFilterNames();

        private void LoadFilterNames()
        {
            this.cboFilter.Properties.Items.Clear();
            this._rightProducts.Clear();
            // flag1 is true only for a real vendor restriction. When it is false the vendor test
            // below passes for every product.
            bool flag1 = !string.IsNullOrEmpty(this._selectedVendorID) && string.Compare(this._selectedVendorID, "*e2c1b204-5f12-4e41-b0e9-e90414f902d8", StringComparison.OrdinalIgnoreCase) != 0;
            foreach (QlmProduct product in this._productMgr.Products.Values)
            {
                // A product is added only if it is not a cloud model, matches the vendor when
                // flag1 holds, and its name is not already present.
                if (!IsSaaSLicense(product.LicenseModel) && (!flag1 || string.Compare(this._selectedVendorID, product.VendorID, StringComparison.OrdinalIgnoreCase) == 0) && !this._rightProducts.ContainsKey(product.Name))
                {
                    this._rightProducts[product.Name] = product;
                    this.cboFilter.Properties.Items.Add((object) product.Name);
                }
            }
            // Setting index 0 raises SelectedIndexChanged, which fills the version list. With no
            // items the list stays empty and OK will report that no product is selected.
            if (this.cboFilter.Properties.Items.Count <= 0)
                return;
            this.cboFilter.SelectedIndex = 0;
        }

        /// <summary>A SaaS product is licensed from the server alone: the cloud licence models.</summary>
        private static bool IsSaaSLicense(int licenseModel)
        {
            // The licence model arrives as an int, so it is compared against the three cloud enum
            // values cast to int.
            return licenseModel == (int)ELicenseModel.permanent_cloud || licenseModel == (int)ELicenseModel.trial_cloud
                || licenseModel == (int)ELicenseModel.subscription_cloud;
        }

        private void LoadAllVersions(QlmProduct prod)
        {
            this.chkVersions.Items.Clear();
            if (prod == null)
                return;
            // Matches on ID rather than name and does not re-check the vendor. For example, two
            // entries with ID 5 at versions 1.0 and 2.1 become two checked items labelled "1.0"
            // and "2.1".
            foreach (QlmProduct product in this._productMgr.Products.Values)
            {
                if (!IsSaaSLicense(product.LicenseModel) && product.ID == prod.ID)
                {
                    string release = string.Format("{0}.{1}", (object) product.MajorVersion, (object) product.MinorVersion);
                    this.chkVersions.Items.Add((object) new VersionInfo(product.MajorVersion, product.MinorVersion, release), CheckState.Checked);
                }
            }
        }

        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadAllVersions(this.GetSelectedBaseProduct());
        }

        private QlmProduct GetSelectedBaseProduct()
        {
            // The cast yields null when nothing is selected, and that null is what makes
            // BtnOk_Click show its warning.
            string str = this.cboFilter.SelectedItem as string;
            if (str == null)
                return (QlmProduct) null;
            QlmProduct qlmProduct;
            // TryGetValue leaves qlmProduct null if the name is missing from the map.
            this._rightProducts.TryGetValue(str, out qlmProduct);
            return qlmProduct;
        }

        private void BtnKeepAll_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < this.chkVersions.Items.Count; ++index)
                this.chkVersions.SetItemCheckState(index, CheckState.Checked);
        }

        private void BtnUncheckAll_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < this.chkVersions.Items.Count; ++index)
                this.chkVersions.SetItemCheckState(index, CheckState.Unchecked);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            QlmProduct selectedBaseProduct = this.GetSelectedBaseProduct();
            if (selectedBaseProduct == null)
            {
                XtraMessageBox.Show((IWin32Window) this, "You must select a product.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                List<VersionInfo> lfList = new List<VersionInfo>();
                // Versions are collected in list order, which becomes their order in the packed
                // filter.
                for (int index = 0; index < this.chkVersions.Items.Count; ++index)
                {
                    if (this.chkVersions.GetItemCheckState(index) == CheckState.Checked)
                        lfList.Add((VersionInfo) this.chkVersions.Items[index].Value);
                }
                if (lfList.Count == 0)
                {
                    XtraMessageBox.Show((IWin32Window) this, "You must select at least one version for the current product filter.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Filter is assigned only on this path. Cancel and the two warning paths leave
                    // it unchanged.
                    this.Filter = PackProductMajorsMinors(selectedBaseProduct.ID, lfList);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>Build a filter string from the product ID and its packed product versions.</summary>
        private static string PackProductMajorsMinors(int productID, List<VersionInfo> versions)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // For product ID 7 with versions 1.0 and 2.3 the result is "7:[1.0; 2.3]". An empty
            // list gives just "7:", which BtnOk_Click never passes.
            stringBuilder.AppendFormat("{0}:", (object) productID);
            if (versions.Count > 0)
            {
                stringBuilder.Append("[");
                for (int index = 0; index < versions.Count; ++index)
                {
                    if (index > 0)
                        stringBuilder.Append("; ");
                    stringBuilder.AppendFormat("{0}.{1}", (object) versions[index].Major, (object) versions[index].Minor);
                }
                stringBuilder.Append("]");
            }
            return stringBuilder.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFilter = new LabelControl();
            this.cboFilter = new ComboBoxEdit();
            this.lblVersions = new LabelControl();
            this.chkVersions = new CheckedListBoxControl();
            this.btnKeepAll = new SimpleButton();
            this.btnUncheckAll = new SimpleButton();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            ((ISupportInitialize) this.cboFilter.Properties).BeginInit();
            ((ISupportInitialize) this.chkVersions).BeginInit();
            this.SuspendLayout();
            this.lblFilter.Location = new Point(12, 15);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(41, 13);
            this.lblFilter.TabIndex = 0;
            this.lblFilter.Text = "Product:";
            this.cboFilter.Location = new Point(100, 12);
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.Size = new Size(310, 20);
            this.cboFilter.TabIndex = 1;
            this.cboFilter.SelectedIndexChanged += new EventHandler(this.cboFilter_SelectedIndexChanged);
            this.lblVersions.Location = new Point(12, 50);
            this.lblVersions.Name = "lblVersions";
            this.lblVersions.Size = new Size(44, 13);
            this.lblVersions.TabIndex = 2;
            this.lblVersions.Text = "Versions:";
            this.chkVersions.CheckOnClick = true;
            this.chkVersions.Location = new Point(100, 47);
            this.chkVersions.Name = "chkVersions";
            this.chkVersions.Size = new Size(310, 154);
            this.chkVersions.TabIndex = 3;
            this.btnKeepAll.Visible = true;
            this.btnKeepAll.Location = new Point(100, 210);
            this.btnKeepAll.Name = "btnKeepAll";
            this.btnKeepAll.Size = new Size(50, 22);
            this.btnKeepAll.TabIndex = 4;
            this.btnKeepAll.Text = "Keep All";
            this.btnKeepAll.Click += new EventHandler(this.BtnKeepAll_Click);
            this.btnUncheckAll.Visible = true;
            this.btnUncheckAll.Location = new Point(185, 210);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new Size(64, 22);
            this.btnUncheckAll.TabIndex = 5;
            this.btnUncheckAll.Text = "Delete All";
            this.btnUncheckAll.Click += new EventHandler(this.BtnUncheckAll_Click);
            this.btnOk.Location = new Point(254, 250);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(335, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.AcceptButton = (IButtonControl) this.btnOk;
            this.CancelButton = (IButtonControl) this.btnCancel;
            this.ClientSize = new Size(424, 290);
            this.Controls.Add((Control) this.lblFilter);
            this.Controls.Add((Control) this.cboFilter);
            this.Controls.Add((Control) this.lblVersions);
            this.Controls.Add((Control) this.chkVersions);
            this.Controls.Add((Control) this.btnKeepAll);
            this.Controls.Add((Control) this.btnUncheckAll);
            this.Controls.Add((Control) this.btnOk);
            this.Controls.Add((Control) this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof (SelectProductVersionFrm);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Specify Products and Versions";
            this.Load += new EventHandler(this.SelectProductVersionFrm_Load);
            ((ISupportInitialize) this.cboFilter.Properties).EndInit();
            ((ISupportInitialize) this.chkVersions).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the numeric major and minor for building the filter, while ToString supplies the
        /// text the checked list displays.
        /// </summary>
        internal class VersionInfo
        {
            public int Major { get; }
            public int Minor { get; }
            private readonly string _releaseLabel;

            public VersionInfo(int major, int minor, string label)
            {
                this.Major = major;
                this.Minor = minor;
                this._releaseLabel = label;
            }

            public override string ToString() => this._releaseLabel;
        }
    }
}
