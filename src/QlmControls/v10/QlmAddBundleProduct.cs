/*
 * Shows a borderless pop-up that offers products by name and hands back the one the user picks.
 * The constructor stores the caller's list, the Load handler fills the combo box from it and
 * preselects the first entry, and the OK handler maps the chosen name back to a product object.
 * The caller reads that object through SelectedProduct after the dialog closes. The products list
 * and selectedProduct are the only state shared between these steps. The overridden style setters
 * forward the base form's colors and fonts to the buttons and labels and ignore the text-box
 * settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

#pragma warning disable CS0169, IL2026, CS0618

namespace QlmControls.v10
{
    /// <summary>
    /// Pop-up that lets the user pick one product without an activation key; the choice is read
    /// back through SelectedProduct after the dialog closes.
    /// </summary>
    public class QlmAddBundleProduct: wizardPopupForm
    {
        /// <summary>
        /// Read by both the Load handler and the OK handler; if it is null, the foreach in Load
        /// throws before its try block is reached.
        /// </summary>
        private List<BundleProduct> products;
        /// <summary>
        /// Written only by the OK handler, so it stays null after Cancel or after the form closes
        /// itself during Load.
        /// </summary>
        private BundleProduct selectedProduct;
        
        /// <summary>
        /// Owned by this form and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private QlmButton okButton;
        private QlmButton cancelButton;
        internal System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label selectLabel;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Panel buttonsPanel;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.ComboBox productComboBox;
        
        public QlmAddBundleProduct(List<BundleProduct> products)
        {
            InitializeComponent();
            // The list is kept by reference and only read when the form loads, so its contents at
            // load time decide what is offered.
            this.products = products;
        }
        
        private void QlmButton_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return Cancel to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        
        private void QlmButton_OK_Click(object sender, EventArgs e)
        {
            // When SelectedItem is null, selectedProduct is left unchanged, which is null on a
            // freshly shown form.
            if (productComboBox.SelectedItem != null)
            {
                // The items are the name strings added in Load, so ToString returns the name
                // itself.
                string selectedName = productComboBox.SelectedItem.ToString();
                // The combo box holds only names, so the product is found again by name; with
                // duplicate names Find returns the first match, and if no name matches,
                // selectedProduct becomes null.
                selectedProduct = products.Find(p => p.name == selectedName);
            }
            // OK is returned even when nothing is selected, so a caller must check SelectedProduct
            // for null as well as DialogResult.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        
        /// <summary>
        /// Null until OK is clicked with a product selected whose name is found in the list.
        /// </summary>
        public BundleProduct SelectedProduct
        {
            get { return selectedProduct; }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorControls
        {
            set
            {
                // selectLabel is not included here or in LabelsFont, so it keeps its designer
                // color and font.
                this.descriptionLabel.ForeColor = value;
                this.productLabel.ForeColor = value;
                return;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorText
        {
            // Left empty because this form has no text boxes; the same applies to the other empty
            // setters below.
            set
            {
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color BackColorButtons
        {
            set
            {
                this.okButton.BackColor = value;
                this.cancelButton.BackColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color BackColorText
        {
            set
            {
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorButtons
        {
            set
            {
                this.okButton.ForeColor = value;
                this.cancelButton.ForeColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color HoverBackColorButtons
        {
            set
            {
                // HoverColor writes the same OnHovercolor property, so whichever of the two
                // setters runs last decides the hover background.
                this.okButton.OnHovercolor = value;
                this.cancelButton.OnHovercolor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color HoverForeColorButtons
        {
            set
            {
                this.okButton.OnHoverTextColor = value;
                this.cancelButton.OnHoverTextColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color HoverColor
        {
            set
            {
                this.okButton.OnHovercolor = value;
                this.cancelButton.OnHovercolor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorButtons
        {
            set
            {
                // The style manager gets the border color too, not only the two buttons.
                base.BorderColorButtons = value;
                // Both buttons always share one border color.
                this.okButton.BorderColor = value;
                this.cancelButton.BorderColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorText
        {
            set
            {
            } 
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Font LabelsFont
        {
            set
            { 
                // Replaces the designer fonts of these two labels, so their text can be clipped if
                // the new font is larger, because their sizes are fixed.
                this.descriptionLabel.Font = value;
                this.productLabel.Font = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override Font TextFont
        {
            set
            {
            }
        }
        
        /// <summary>
        /// Wired to the form's Load event in InitializeComponent, so it runs once, before the
        /// dialog is first shown.
        /// </summary>
        private void QlmAddBundleProduct_Load(object sender, EventArgs e)
        {
            // Only products whose activationKey is null or empty are listed, and they are listed
            // by name, in the order of the products list.
            foreach (BundleProduct product in products)
            {
                if (string.IsNullOrEmpty(product.activationKey))
                {
                    // ComboBox.Items.Add rejects null, so a product with a null name throws here,
                    // outside the try block. For example, with products A (no key), B (key "x")
                    // and C (empty key), the list shows A then C.
                    productComboBox.Items.Add(product.name);
                }
            }
            // The catch shows the same notice as the empty case, so any exception while
            // preselecting is handled as if nothing could be offered.
            try
            {
                if (productComboBox.Items.Count > 0)
                {
                    // Choosing the first entry means OK normally returns a product without the
                    // user touching the list.
                    productComboBox.SelectedIndex = 0;
                }
                else
                {
                    // With nothing to offer, the dialog shows a notice and closes before the user
                    // can act; DialogResult is never set here, so the caller gets no OK result and
                    // SelectedProduct stays null.
                    MessageBox.Show(this, StringTable.GetString2(81124), StringTable.GetString2(81110), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Closing inside Load ends ShowDialog before the form appears, and the caller
                    // sees DialogResult.Cancel, which WinForms reports for a modal form closed
                    // without a result.
                    this.Close();
                }
            }
            catch
            {
                MessageBox.Show(this, StringTable.GetString2(81124), StringTable.GetString2(81110), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }

        /// <summary>
        /// Managed resources are released only when disposing is true, meaning a call from
        /// Dispose() rather than from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is always called so that the form's own handles are released in both
            // paths.
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.okButton = new QlmButton();
            this.cancelButton = new QlmButton();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.selectLabel = new System.Windows.Forms.Label();
            this.productLabel = new System.Windows.Forms.Label();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.productComboBox = new System.Windows.Forms.ComboBox();
            this.headerPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // okButton
            //
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.okButton.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.okButton.ImageList = null;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.okButton.LockImage = null;
            this.okButton.LockShow = false;
            this.okButton.LockSpacing = 0;
            this.okButton.Location = new System.Drawing.Point(277, 5);
            this.okButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(94, 28);
            this.okButton.TabIndex = 56;
            this.okButton.Text = "OK";
            this.okButton.BorderRadius = 20;
            this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.okButton.Click += new System.EventHandler(this.QlmButton_OK_Click);
            //
            // cancelButton
            //
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cancelButton.ImageList = null;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cancelButton.LockImage = null;
            this.cancelButton.LockShow = false;
            this.cancelButton.LockSpacing = 0;
            this.cancelButton.Location = new System.Drawing.Point(379, 5);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(94, 28);
            this.cancelButton.TabIndex = 57;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.BorderRadius = 20;
            this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelButton.Click += new System.EventHandler(this.QlmButton_Cancel_Click);
            //
            // descriptionLabel
            //
            this.descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 11f);
            this.descriptionLabel.Location = new System.Drawing.Point(13, 16);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(460, 34);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "This product has been associated with existing bundles.";
            //
            // selectLabel
            //
            this.selectLabel.AutoSize = true;
            this.selectLabel.Font = new System.Drawing.Font("Tahoma", 12f);
            this.selectLabel.Location = new System.Drawing.Point(6, 9);
            this.selectLabel.Name = "selectLabel";
            this.selectLabel.Size = new System.Drawing.Size(128, 19);
            this.selectLabel.TabIndex = 58;
            this.selectLabel.Text = "Please select a bundle:";
            //
            // productLabel
            //
            this.productLabel.Font = new System.Drawing.Font("Tahoma", 11f);
            this.productLabel.Location = new System.Drawing.Point(15, 66);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(101, 20);
            this.productLabel.TabIndex = 2;
            this.productLabel.Text = "Product to attach:";
            //
            // headerPanel
            //
            this.headerPanel.Controls.Add(this.selectLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(488, 38);
            this.headerPanel.TabIndex = 76;
            //
            // buttonsPanel
            //
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 177);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(488, 38);
            this.buttonsPanel.TabIndex = 7;
            //
            // contentPanel
            //
            this.contentPanel.Controls.Add(this.productComboBox);
            this.contentPanel.Controls.Add(this.descriptionLabel);
            this.contentPanel.Controls.Add(this.productLabel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 38);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(488, 139);
            this.contentPanel.TabIndex = 77;
            //
            // productComboBox
            //
            this.productComboBox.Location = new System.Drawing.Point(122, 63);
            this.productComboBox.MinimumSize = new System.Drawing.Size(120, 0);
            this.productComboBox.Name = "productComboBox";
            this.productComboBox.BackColor = System.Drawing.Color.FromArgb(0, 151, 251);
            this.productComboBox.SelectedIndex = -1;
            this.productComboBox.Size = new System.Drawing.Size(350, 23);
            this.productComboBox.TabIndex = 32;
            //
            // QlmAddBundleProduct
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(488, 215);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.buttonsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "QlmAddBundleProduct";
            this.SendLicenseReport = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Associate product with bundle";
            this.Load += new System.EventHandler(this.QlmAddBundleProduct_Load);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.buttonsPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
