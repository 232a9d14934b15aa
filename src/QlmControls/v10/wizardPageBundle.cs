using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Wizard page that lists the products of a licence bundle.
    /// </summary>
    [ToolboxItem(false)]
    public class wizardPageBundle : QlmWizardPage
    {
        internal Label titleLabel;
        internal ListView productsList;

        /// <summary>
        /// Lays out the title and product list, both empty at construction.
        /// </summary>
        public wizardPageBundle()
        {
            this.titleLabel = new Label();
            this.productsList = new ListView();
            // Layout is suspended while the properties are set, so it runs once, at ResumeLayout
            // and PerformLayout, rather than after each change.
            this.SuspendLayout();
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new Point(24, 16);
            this.titleLabel.Name = "titleLabel";
            this.productsList.Location = new Point(24, 64);
            this.productsList.Name = "productsList";
            this.productsList.Size = new Size(612, 380);
            this.productsList.View = View.List;
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.productsList);
            this.Name = "wizardPageBundle";
            this.Size = new Size(660, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
