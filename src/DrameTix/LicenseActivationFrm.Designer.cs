namespace DrameTix
{
    using System.Diagnostics;

    public partial class LicenseActivationFrm : QlmWeb.QlmForm
    {
        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new QlmControls.PlaceholderComponentResourceManager(typeof(LicenseActivationFrm));
            robinActivation = new QlmControls.QlmActivationControl();
            SuspendLayout();
            // 
            // robinActivation
            // 
            robinActivation.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            robinActivation.AutoSize = true;
            robinActivation.BackColor = System.Drawing.Color.Transparent;
            robinActivation.QlmEvaluationTrialHelpText = "Free Trial";
            robinActivation.QlmLogoImage = (System.Drawing.Image)resources.GetObject("robinActivation.IconImage");
            robinActivation.QlmComputerID = "";
            robinActivation.QlmLicenseType = QlmControls.QlmBaseControl.LicenseType.ComputerDefined;
            robinActivation.Location = new System.Drawing.Point(14, 8);
            robinActivation.Margin = new System.Windows.Forms.Padding(5);
            robinActivation.Size = new System.Drawing.Size(682, 451);
            robinActivation.Name = "robinActivation";
            robinActivation.QlmStoreKeysLocation = QlmLicenseLib.EStoreKeysTo.EFileCommonData;
            robinActivation.QlmStoreKeysOptions = QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerUser;
            robinActivation.QlmProductName = "Robin Insights";
            robinActivation.QlmMajorVersion = 5;
            robinActivation.QlmOverrideKeyStoreRegistry = (string)resources.GetObject("robinActivation.RegistryPath");
            robinActivation.QlmStoreKeysLocation = QlmLicenseLib.EStoreKeysTo.EFileCommonData;
            robinActivation.QlmStoreKeysOptions = QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerUser;
            robinActivation.QlmCloseButtonVisible = true;
            robinActivation.TabIndex = 14;
            robinActivation.QlmActivate += ActivationControl1_OnActivate;
            robinActivation.QlmReadKeys += ActivationControl1_OnReadKeys;
            robinActivation.QlmClose += ActivationControl1_OnPurchase;
            // 
            // LicenseActivationFrm
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(710, 473);
            Controls.Add(robinActivation);
            this.IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            MaximumSize = new System.Drawing.Size(1000, 1000);
            MinimumSize = new System.Drawing.Size(728, 541);
            Name = "QlmActivationForm";
            ShowIcon = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = PelreBex.TelroNex.PRODUCT_NAME + " - Activate Now";
            TopMost = true;
            Enter += LicenseActivationFrm_Enter;
            Load += Activate;
            ResumeLayout(false);
            PerformLayout();

        }
        private QlmControls.QlmActivationControl robinActivation;

    }
}
