/*
 * A borderless popup shows one BundleProduct's name, expiry, license count and, if there are any,
 * a read-only grid of its features. The constructor builds the controls, replaces the designer
 * placeholder texts with resource strings, and hands the panels to the base form's InitControls.
 * It then binds either the selected features or all features to the grid. The colour and font
 * overrides are write-only and push each value onto fixed controls. Several controls receive
 * values from more than one setter, so the last assignment wins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QlmLicenseLib;

namespace QlmControls.v10;

public class QlmBundleProductInfo : wizardPopupForm
{
        private BundleProduct product;

        private DataTable _table;

        private IContainer components;

        private QlmButton bClose;

        internal Label captionLabel;

        private Label lblExpiryDate;

        private Label lblNumberOfLicenses;

        private Panel pnlTextFields;

        private Panel pnlButton;

        private Panel pnlFormBorder;

        private DataGridView dgvFeatures;

        internal Label expiryValueLabel;

        internal Label lblExpiry;

        internal Label lblNumber;

        internal Label licensesValueLabel;

        internal Label licensesLabel;

        public QlmBundleProductInfo(BundleProduct product, bool showSelectedFeaturesOnly)
        {
                // This must run first, because every control field is null until it does and the
                // resource texts below overwrite the designer placeholders.
                InitializeComponent();
                this.product = product;
                bClose.Text = Properties.Resources.BundleInfoCloseText;
                captionLabel.Text = Properties.Resources.BundleInfoNameCaption;
                lblExpiryDate.Text = Properties.Resources.BundleInfoTitle;
                lblNumberOfLicenses.Text = Properties.Resources.BundleInfoContentsCaption;
                licensesLabel.Text = Properties.Resources.BundleInfoLicensesCaption;
                lblExpiry.Text = Properties.Resources.BundleInfoExpiryCaption;
                InitControls(pnlTextFields, null, pnlButton, pnlFormBorder, lblExpiryDate);
                List<QlmFeatureInfo> list = null;
                // The flag decides which list is bound. A null or empty result from either source
                // takes the else branch, which hides both the grid and its caption.
                if (showSelectedFeaturesOnly)
                {
                        list = product.SelectedFeatures;
                }
                else
                {
                        list = product.features;
                }

                if (list != null && list.Count > 0)
                {
                        // Each grid setting is applied only when there is data to show. A hidden
                        // grid keeps its designer settings.
                        dgvFeatures.AutoGenerateColumns = true;
                        dgvFeatures.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                        dgvFeatures.RowHeadersVisible = false;
                        dgvFeatures.ShowCellToolTips = false;
                        dgvFeatures.BackgroundColor = BackColor;
                        dgvFeatures.Font = new Font("Segoe UI", 11f, FontStyle.Regular);
                        // Columns are generated from the QlmFeatureInfo properties. The lines
                        // below look them up by property name, so renaming FeatureName,
                        // FeatureSetId, Selected or FeatureId breaks these lookups.
                        dgvFeatures.DataSource = list;
                        dgvFeatures.Columns["FeatureName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        dgvFeatures.Columns["FeatureSetId"].Visible = false;
                        dgvFeatures.Columns["Selected"].Visible = true;
                        // A DisplayIndex of 0 moves the Selected column to the left edge without
                        // changing its position in the Columns collection.
                        dgvFeatures.Columns["Selected"].DisplayIndex = 0;
                        dgvFeatures.Columns["FeatureId"].Visible = false;
                        lblNumberOfLicenses.Visible = true;
                        dgvFeatures.Visible = true;
                }
                else
                {
                        lblNumberOfLicenses.Visible = false;
                        dgvFeatures.Visible = false;
                }

                lblNumber.Text = product.name;
                // DateTime.MinValue works as a "no expiry" marker and shows the resource text. Any
                // other value is formatted with the current culture's short date pattern.
                if (product.expiryDate == DateTime.MinValue)
                {
                        expiryValueLabel.Text = Properties.Resources.BundleInfoNoExpiry;
                }
                else
                {
                        expiryValueLabel.Text = product.expiryDate.ToShortDateString();
                }

                // The count is formatted with the current culture, so a value of 3 shows as "3".
                licensesValueLabel.Text = product.numLicenses.ToString();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
                // Setting DialogResult lets a caller that used ShowDialog read OK after the form
                // closes.
                base.DialogResult = DialogResult.OK;
                Close();
        }

        /// <summary>
        /// This colours the caption labels and the grid's cell text. The value labels take their
        /// colour from ForeColorResult instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorControls
        {
                set
                {
                        captionLabel.ForeColor = value;
                        lblExpiry.ForeColor = value;
                        licensesLabel.ForeColor = value;
                        lblNumberOfLicenses.ForeColor = value;
                        dgvFeatures.DefaultCellStyle.ForeColor = value;
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorResult
        {
                set
                {
                        lblNumber.ForeColor = value;
                        expiryValueLabel.ForeColor = value;
                        licensesValueLabel.ForeColor = value;
                }
        }

        /// <summary>
        /// Besides the close button, this also sets the grid cell background.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColorButtons
        {
                set
                {
                        bClose.Normalcolor = value;
                        bClose.PictureBoxBackColor = value;
                        dgvFeatures.DefaultCellStyle.BackColor = value;
                }
        }

        /// <summary>
        /// BorderColorButtons also writes bClose.BorderColor, so whichever of these two setters
        /// runs last decides the button border.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color FormBackColor
        {
                set
                {
                        PopupBackColor = value;
                        bClose.BorderColor = value;
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColorText
        {
                set
                {
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColorButtons
        {
                set
                {
                        bClose.Textcolor = value;
                }
        }

        /// <summary>
        /// HoverColor writes the same OnHovercolor, so the later of the two setters wins. Only this
        /// one also changes the grid's selection highlight.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverBackColorButtons
        {
                set
                {
                        bClose.OnHovercolor = value;
                        dgvFeatures.RowsDefaultCellStyle.SelectionBackColor = value;
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverForeColorButtons
        {
                set
                {
                        bClose.OnHoverTextColor = value;
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color HoverColor
        {
                set
                {
                        bClose.OnHovercolor = value;
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorText
        {
                set
                {
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BorderColorButtons
        {
                set
                {
                        PopupBorderColor = value;
                        bClose.BorderColor = value;
                }
        }

        /// <summary>
        /// The second argument is fixed at 20 whatever the value is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int ButtonBorderRadius
        {
                set
                {
                        bClose.SetButtonRadioBorder(value, 20);
                }
        }

        /// <summary>
        /// Only the caption labels change here. The value labels keep their designer font, and the
        /// grid keeps the Segoe UI 11 font set in the constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font LabelsFont
        {
                set
                {
                        captionLabel.Font = value;
                        lblExpiry.Font = value;
                        licensesLabel.Font = value;
                        lblNumberOfLicenses.Font = value;
                }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font TextFont
        {
                set
                {
                }
        }

        /// <summary>
        /// The components container is disposed only when disposing explicitly. A finalizer pass
        /// skips it and goes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
                if (disposing && components != null)
                {
                        components.Dispose();
                }

                base.Dispose(disposing);
        }

        /// <summary>
        /// The fill panel is added before the top and bottom panels, which puts it first in
        /// z-order. Docking handles it last, so it takes only the space the header and button
        /// strips leave.
        /// </summary>
        private void InitializeComponent()
        {
                this.components = new System.ComponentModel.Container();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
                this.bClose = new QlmButton();
                this.captionLabel = new System.Windows.Forms.Label();
                this.lblExpiryDate = new System.Windows.Forms.Label();
                this.lblNumberOfLicenses = new System.Windows.Forms.Label();
                this.pnlTextFields = new System.Windows.Forms.Panel();
                this.pnlButton = new System.Windows.Forms.Panel();
                this.pnlFormBorder = new System.Windows.Forms.Panel();
                this.licensesValueLabel = new System.Windows.Forms.Label();
                this.licensesLabel = new System.Windows.Forms.Label();
                this.expiryValueLabel = new System.Windows.Forms.Label();
                this.lblExpiry = new System.Windows.Forms.Label();
                this.lblNumber = new System.Windows.Forms.Label();
                this.dgvFeatures = new System.Windows.Forms.DataGridView();
                ((System.ComponentModel.ISupportInitialize)(this.bClose)).BeginInit();
                this.pnlTextFields.SuspendLayout();
                this.pnlButton.SuspendLayout();
                this.pnlFormBorder.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dgvFeatures)).BeginInit();
                this.SuspendLayout();
                // 
                // bClose
                // 
                this.bClose.AutoSizeImage = false;
                this.bClose.Normalcolor = System.Drawing.Color.White;
                this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.bClose.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
                this.bClose.BackColor = System.Drawing.Color.White;
                this.bClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.bClose.BorderColor = System.Drawing.Color.Gray;
                this.bClose.BorderRadius = 20;
                this.bClose.ButtonText = "Close";
                this.bClose.Cursor = System.Windows.Forms.Cursors.Hand;
                this.bClose.DisabledBorderColor = System.Drawing.Color.Gray;
                this.bClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.bClose.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.bClose.ForeColor = System.Drawing.Color.Black;
                this.bClose.HoverBorderColor = System.Drawing.Color.DarkGray;
                this.bClose.Iconimage_Selected = null;
                this.bClose.Iconimage = null;
                this.bClose.Iconimage_Selected = null;
                this.bClose.Iconimage = null;
                this.bClose.IconOffsetX = 0;
                this.bClose.IconOffsetY = 0;
                this.bClose.IconVisible = true;
                this.bClose.ImageBorderThickness = 0D;
                this.bClose.ShowImageBorder = true;
                this.bClose.ImageBorderRadius = 50D;
                this.bClose.Image = null;
                this.bClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.bClose.ImeMode = System.Windows.Forms.ImeMode.Off;
                this.bClose.ShowImageBorderColor = false;
                this.bClose.Location = new System.Drawing.Point(402, 5);
                this.bClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                this.bClose.Name = "bClose";
                this.bClose.PictureBoxBackColor = System.Drawing.Color.White;
                this.bClose.OnHovercolor = System.Drawing.Color.Silver;
                this.bClose.OnHoverTextColor = System.Drawing.Color.Black;
                this.bClose.IconVisible = false;
                this.bClose.Size = new System.Drawing.Size(94, 28);
                this.bClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
                this.bClose.TabIndex = 56;
                this.bClose.Text = "Close";
                this.bClose.Textcolor = System.Drawing.Color.Black;
                this.bClose.TextFont = new System.Drawing.Font("Segoe UI", 11F);
                this.bClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                this.bClose.UseVisualStyleBackColor = false;
                this.bClose.TextOffset = 0;
                this.bClose.Click += new System.EventHandler(this.bClose_Click);
                // 
                // captionLabel
                // 
                this.captionLabel.AutoSize = true;
                this.captionLabel.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.captionLabel.ForeColor = System.Drawing.Color.DimGray;
                this.captionLabel.Location = new System.Drawing.Point(13, 16);
                this.captionLabel.Name = "lblBundleName";
                this.captionLabel.Size = new System.Drawing.Size(60, 18);
                this.captionLabel.TabIndex = 1;
                this.captionLabel.Text = "Bundle Info";
                // 
                // lblExpiryDate
                // 
                this.lblExpiryDate.AutoSize = true;
                this.lblExpiryDate.Font = new System.Drawing.Font("Segoe UI", 12F);
                this.lblExpiryDate.ForeColor = System.Drawing.Color.Black;
                this.lblExpiryDate.Location = new System.Drawing.Point(6, 9);
                this.lblExpiryDate.Name = "lblExpiryDate";
                this.lblExpiryDate.Size = new System.Drawing.Size(137, 19);
                this.lblExpiryDate.TabIndex = 58;
                this.lblExpiryDate.Text = "Check FAQ to find out how to find your license file on the Internet.";
                // 
                // lblNumberOfLicenses
                // 
                this.lblNumberOfLicenses.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.lblNumberOfLicenses.ForeColor = System.Drawing.Color.DimGray;
                this.lblNumberOfLicenses.Location = new System.Drawing.Point(15, 115);
                this.lblNumberOfLicenses.Name = "lblNumberOfLicenses";
                this.lblNumberOfLicenses.Size = new System.Drawing.Size(101, 20);
                this.lblNumberOfLicenses.TabIndex = 2;
                this.lblNumberOfLicenses.Text = "Bundle Info";
                // 
                // pnlTextFields
                // 
                this.pnlTextFields.BackColor = System.Drawing.Color.Transparent;
                this.pnlTextFields.Controls.Add(this.lblExpiryDate);
                this.pnlTextFields.Dock = System.Windows.Forms.DockStyle.Top;
                this.pnlTextFields.Location = new System.Drawing.Point(0, 0);
                this.pnlTextFields.Name = "pnlTextFields";
                this.pnlTextFields.Size = new System.Drawing.Size(500, 38);
                this.pnlTextFields.TabIndex = 76;
                // 
                // pnlButton
                // 
                this.pnlButton.BackColor = System.Drawing.Color.Transparent;
                this.pnlButton.Controls.Add(this.bClose);
                this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.pnlButton.Location = new System.Drawing.Point(0, 289);
                this.pnlButton.Name = "pnlButton";
                this.pnlButton.Size = new System.Drawing.Size(500, 38);
                this.pnlButton.TabIndex = 7;
                // 
                // pnlFormBorder
                // 
                this.pnlFormBorder.Controls.Add(this.licensesValueLabel);
                this.pnlFormBorder.Controls.Add(this.licensesLabel);
                this.pnlFormBorder.Controls.Add(this.expiryValueLabel);
                this.pnlFormBorder.Controls.Add(this.lblExpiry);
                this.pnlFormBorder.Controls.Add(this.lblNumber);
                this.pnlFormBorder.Controls.Add(this.dgvFeatures);
                this.pnlFormBorder.Controls.Add(this.captionLabel);
                this.pnlFormBorder.Controls.Add(this.lblNumberOfLicenses);
                this.pnlFormBorder.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlFormBorder.Location = new System.Drawing.Point(0, 38);
                this.pnlFormBorder.Name = "pnlFormBorder";
                this.pnlFormBorder.Size = new System.Drawing.Size(500, 251);
                this.pnlFormBorder.TabIndex = 77;
                // 
                // licensesValueLabel
                // 
                this.licensesValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.licensesValueLabel.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.licensesValueLabel.ForeColor = System.Drawing.Color.DimGray;
                this.licensesValueLabel.Location = new System.Drawing.Point(175, 72);
                this.licensesValueLabel.Name = "lblContent";
                this.licensesValueLabel.Size = new System.Drawing.Size(294, 24);
                this.licensesValueLabel.TabIndex = 61;
                // 
                // licensesLabel
                // 
                this.licensesLabel.AutoSize = true;
                this.licensesLabel.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.licensesLabel.ForeColor = System.Drawing.Color.DimGray;
                this.licensesLabel.Location = new System.Drawing.Point(13, 72);
                this.licensesLabel.Name = "lblNumLicenses";
                this.licensesLabel.Size = new System.Drawing.Size(134, 18);
                this.licensesLabel.TabIndex = 60;
                this.licensesLabel.Tag = "licenses";
                this.licensesLabel.Text = "Number of licenses left:";
                // 
                // expiryValueLabel
                // 
                this.expiryValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.expiryValueLabel.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.expiryValueLabel.ForeColor = System.Drawing.Color.DimGray;
                this.expiryValueLabel.Location = new System.Drawing.Point(175, 44);
                this.expiryValueLabel.Name = "lblBundle";
                this.expiryValueLabel.Size = new System.Drawing.Size(294, 24);
                this.expiryValueLabel.TabIndex = 59;
                // 
                // lblExpiry
                // 
                this.lblExpiry.AutoSize = true;
                this.lblExpiry.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.lblExpiry.ForeColor = System.Drawing.Color.DimGray;
                this.lblExpiry.Location = new System.Drawing.Point(13, 44);
                this.lblExpiry.Name = "lblExpiry";
                this.lblExpiry.Size = new System.Drawing.Size(82, 18);
                this.lblExpiry.TabIndex = 58;
                this.lblExpiry.Text = "Expiry";
                // 
                // lblNumber
                // 
                this.lblNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 11F);
                this.lblNumber.ForeColor = System.Drawing.Color.DimGray;
                this.lblNumber.Location = new System.Drawing.Point(175, 16);
                this.lblNumber.Name = "lblNumber";
                this.lblNumber.Size = new System.Drawing.Size(297, 24);
                this.lblNumber.TabIndex = 57;
                this.lblNumber.Text = "Its Constituent(s):";
                // 
                // dgvFeatures
                // 
                this.dgvFeatures.AllowUserToAddRows = false;
                this.dgvFeatures.AllowUserToDeleteRows = false;
                this.dgvFeatures.AllowUserToResizeColumns = true;
                this.dgvFeatures.AllowUserToResizeRows = false;
                dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
                this.dgvFeatures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
                this.dgvFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.dgvFeatures.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
                this.dgvFeatures.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.dgvFeatures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
                this.dgvFeatures.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                this.dgvFeatures.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
                dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
                dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
                dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dgvFeatures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
                this.dgvFeatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dgvFeatures.ColumnHeadersVisible = false;
                this.dgvFeatures.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                this.dgvFeatures.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.Window;
                this.dgvFeatures.Location = new System.Drawing.Point(16, 138);
                this.dgvFeatures.MultiSelect = false;
                this.dgvFeatures.Name = "dgvFeatures";
                this.dgvFeatures.ReadOnly = true;
                this.dgvFeatures.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
                this.dgvFeatures.RowHeadersVisible = false;
                this.dgvFeatures.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                this.dgvFeatures.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                this.dgvFeatures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.dgvFeatures.Size = new System.Drawing.Size(472, 106);
                this.dgvFeatures.TabIndex = 56;
                // 
                // QlmBundleProductInfo
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                this.BackColor = System.Drawing.SystemColors.Control;
                this.ClientSize = new System.Drawing.Size(500, 327);
                this.Controls.Add(this.pnlFormBorder);
                this.Controls.Add(this.pnlTextFields);
                this.Controls.Add(this.pnlButton);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.Name = "QlmBundleProductInfo";
                this.ShowInTaskbar = false;
                this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "QlmBundleProductInfo";
                ((System.ComponentModel.ISupportInitialize)(this.bClose)).EndInit();
                this.pnlTextFields.ResumeLayout(false);
                this.pnlTextFields.PerformLayout();
                this.pnlButton.ResumeLayout(false);
                this.pnlFormBorder.ResumeLayout(false);
                this.pnlFormBorder.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dgvFeatures)).EndInit();
                this.ResumeLayout(false);
        }
}
