/*
 * Declares the dialog's result fields and control references, and fills the product list. Callers
 * read the public m_ fields after the dialog closes: m_bNewProduct says whether to create a
 * product from scratch, and the rest describe the existing product chosen.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;

using QlmLicenseLib;

using QuickLicenseMgr;
using QlmServerUtils;

namespace QuickLicenseMgr
{
    public partial class NewProductFrm : DevExpress.XtraEditors.XtraForm
    {
        public bool m_bNewProduct = false;
        public bool m_bSameGUID = false;

        public int m_nProductID = 0;
        public string m_strProduct;
        public string m_guidProduct;

        public int m_majorVersion;
        public int m_minorVersion;

        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton SimpleButton_Cancel;
        private DevExpress.XtraEditors.SimpleButton SimpleButton_OK;
        private DevExpress.XtraEditors.CheckEdit CheckEdit_ClearData;


        public NewProductFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds each product whose CategoryID is 0 to the combo box and selects the first entry.
        /// When no products exist at all, it sets DialogResult to OK with m_bNewProduct true and
        /// closes the dialog. Returns false only when an exception is raised.
        /// </summary>
        protected bool LoadProducts()
        {
            try
            {
                if (QlmApp.productMgr.Products.Count > 0)
                {
                    foreach (QlmProduct prod in QlmApp.productMgr.Products.Values)
                    {
                        if ((int)(prod.CategoryID) != 0)
                            continue;

                        comboBoxEdit1.Properties.Items.Add(prod);
                    }

                    comboBoxEdit1.SelectedIndex = 0;
                }
                else
                {
                    m_bNewProduct = true;
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                return (true);
            }
            catch
            {
                return (false);
            }
        }
    }
}
