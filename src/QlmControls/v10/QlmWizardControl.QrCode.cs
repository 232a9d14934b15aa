using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace QlmControls.v10
{
    // The values the QR-code pop-up (QlmScanQrCodeFrm) puts in its reactivation link; the host sets them.
    public partial class QlmWizardControl
    {
        [Browsable(false)] public string PasswordField { get; set; } = string.Empty;
        [Browsable(false)] public string IssuedToEmailField { get; set; } = string.Empty;
        [Browsable(false)] public string CustomerIDField { get; set; } = string.Empty;
        [Browsable(false)] public string CustomerCodeField { get; set; } = string.Empty;
        [Browsable(false)] public string UserLimitField { get; set; } = string.Empty;

        /// <summary>The QR code's size is 128 pixels times this factor.</summary>
        public double QrCodeZoomFactor { get; set; } = 1.0;

        [Browsable(false)] public QlmCustomerInformation CustomerInformation { get; } = new QlmCustomerInformation();

        public bool IsCustomerInfo()
        {
            return CustomerInformation.Boxes.Any(box => !string.IsNullOrEmpty(box.Text));
        }
    }

    /// <summary>The customer's details that the QR-code link carries.</summary>
    public class QlmCustomerInformation
    {
        public TextBox CustomerName = new TextBox();
        public TextBox CustomerAddress = new TextBox();
        public TextBox CustomerPhone = new TextBox();
        public TextBox CustomerFax = new TextBox();
        public TextBox CustomerEmail = new TextBox();

        internal TextBox[] Boxes => new[] { CustomerName, CustomerAddress, CustomerPhone, CustomerFax, CustomerEmail };
    }
}
