/*
 * Event handlers of the product dialog. On load it fills the product list and selects the
 * new-product option. The list and the clear-data box are enabled only while the second option is
 * checked. OK copies the choice into the form's public fields for the caller to read once the
 * dialog closes with DialogResult.OK; Cancel closes with Cancel.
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

        private void NewProductFrm_Load(object sender, System.EventArgs e)
        {
            LoadProducts();

            radioButton1.Select();
            UpdateProductControls();

            // Moving Height down and back up leaves the size as it was while still raising resize
            // layout passes.
            Height -= 1;
            Height += 1;
        }

        private void SimpleButton_Cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void SimpleButton_OK_Click(object sender, System.EventArgs e)
        {
            if (radioButton1.Checked == true)
            {
                m_bNewProduct = true;
            }
            else
            {
                m_bNewProduct = false;

                // With nothing selected, only m_bNewProduct is set, and the other result fields
                // keep whatever they held.
                QlmProduct prod = (QlmProduct)comboBoxEdit1.SelectedItem;

                if (prod != null)
                {
                    m_strProduct = prod.Name;

                    m_nProductID = prod.ID;

                    // When checked, the existing product's GUID is reused. Otherwise a fresh one
                    // is made: "QSID-" plus the 32 hex digits of the "N" format, which has no
                    // dashes.
                    if (CheckEdit_ClearData.Checked == true)
                        m_guidProduct = prod.GUID;
                    else
                        m_guidProduct = "QSID-" + Guid.NewGuid().ToString("N");

                    m_majorVersion = prod.MajorVersion;
                    m_minorVersion = prod.MinorVersion;

                    m_bSameGUID = CheckEdit_ClearData.Checked;
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateProductControls();
        }

        private void UpdateProductControls()
        {
            if (radioButton2.Checked == true)
            {
                comboBoxEdit1.Enabled = true;
                CheckEdit_ClearData.Enabled = true;
            }
            else
            {
                comboBoxEdit1.Enabled = false;
                CheckEdit_ClearData.Enabled = false;
            }
        }
    }
}
