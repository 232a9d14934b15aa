/*
 * A Windows Forms user control where the user either types a license key or picks an evaluation
 * option. It checks the chosen key against the license object held in baseProps, stores the key,
 * and shows the result through icons, a tooltip and a status label. Most public properties pass
 * straight through to baseProps (licensing settings) or basePropsUI (appearance) so the designer
 * can set them. Each time the control is shown, it reads the stored keys into the text box, checks
 * them without touching the header, and then starts clearing the status on every edit. The
 * Activate button runs Activate, which finishes by raising QlmActivate; the Close button raises
 * QlmClose. UpdateControlSize re-stacks the child controls whenever the evaluation options or the
 * radio selection change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

using QlmLicenseLib;

namespace QlmControls
{
	/// <summary>
	/// ToolboxItem(false) keeps the control out of the designer toolbox. The base class supplies
	/// baseProps, basePropsUI, IsStatusSet and the activationKey and computerKey fields used below.
	/// </summary>
	[ToolboxItem(false)]
	public class QlmExpressLicenseValidationControl : QlmBaseControl
	{
        /// <summary>
        /// Backing delegate for QlmClose. It is changed only through the compare-exchange add and
        /// remove accessors and is read by OnQlmClose; null means nobody is subscribed.
        /// </summary>
        private QlmExpressLicenseValidationControl.QlmCloseHandler QlmCloseEvent = null;
        /// <summary>
        /// Backing delegate for QlmActivate, handled the same way as QlmCloseEvent and invoked by
        /// OnQlmActivate with the license status and the label text.
        /// </summary>
        private QlmExpressLicenseValidationControl.QlmActivateHandler QlmActivateEvent = null;
		/// <summary>
		/// Container that owns imageList1, imageList2 and toolTip1, so Dispose releases them
		/// together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Icons for pictureBox4, next to the key box. Images are picked by the string keys given
		/// in InitializeComponent, and imageList2 uses the same keys, so one key selects the
		/// matching icon in either list.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Icons for pictureBox1 in the header panel, keyed exactly like imageList1.
		/// </summary>
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbTrial;
		/// <summary>
		/// Header status image shown beside lblText2; SetPictureKeyValue sets it and makes it
		/// visible.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Status and help text. Its current Text is what OnQlmActivate sends to subscribers.
		/// </summary>
		private System.Windows.Forms.Label lblText2;
		private Button btnActivate;
		/// <summary>
		/// Small status icon beside the key box; its tooltip repeats the latest validation message.
		/// </summary>
		private PictureBox pictureBox4;
		private Label label3;
		private TextBox txtActivationKey;
        /// <summary>
        /// Holds label3, txtActivationKey and pictureBox4. UpdateControlSize hides it when the
        /// evaluation radio is selected.
        /// </summary>
        private GroupBox groupBox2;
        private GradientPanel mainPanel;
        private Button btnClose;
        private RadioButton rbHaveKey;
        internal GradientPanel headerPanel2;

        /// <summary>
        /// License product encryption key.
        /// </summary>
        [Category("Quick License Manager"), Description("Encryption key associated with the product. Not required for QLM version 5 or higher.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string QlmEncryptionKey
		{
			get { return this.baseProps.QlmEncryptionKey; }
			set { this.baseProps.QlmEncryptionKey = value; }
		}

        /// <summary>
        /// Product GUID.
        /// </summary>
        [Category("Quick License Manager"), Description("GUID associated to the product. The GUID can be found in the Define Products page in the QLM Console.")]
		[System.Xml.Serialization.XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string QlmGUID
		{
            get { return this.baseProps.QlmGUID; }
            set { this.baseProps.QlmGUID = value; }
		}
        /// <summary>
        /// Color to display for the form header.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Background color to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color QlmHeaderBackColor
        {
            get { return this.basePropsUI.HeaderBackColor; }
            // Any exception from the underlying setter is discarded, so a rejected color fails
            // silently instead of reaching the designer or caller.
            set { try { this.basePropsUI.HeaderBackColor = value; } catch { } }
        }

        /// <summary>
        /// Color to display for the form header.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Second Background color to display a gradient color on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color QlmHeaderBackColor2
        {
            get { return this.basePropsUI.HeaderBackColor2; }
            set { try { this.basePropsUI.HeaderBackColor2 = value; } catch { } }
        }

        /// <summary>
        /// License key type.
        /// </summary>
        [Category("Quick License Manager"), Description("Type of license key.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public QlmBaseControl.LicenseType QlmLicenseType
		{
			get { return this.baseProps.QlmLicenseType; }
			set { this.baseProps.QlmLicenseType = value; }
		}

        /// <summary>
        /// Font for the header text.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Font to use on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Font QlmLogoFont
        {
            get { return this.basePropsUI.LogoFont; }
            set { this.basePropsUI.LogoFont = value; }
        }

        /// <summary>
        /// Header logo image.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Image to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Image QlmLogoImage
        {
            get { return this.basePropsUI.LogoImage; }
            set { try { this.basePropsUI.LogoImage = value; } catch { } }
        }

        /// <summary>
        /// Header logo text.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Text to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmLogoText
        {
            get { return this.basePropsUI.LogoText; }
            set { this.basePropsUI.LogoText = value; }
        }

        /// <summary>
        /// Major version of the product.
        /// </summary>
        [Category("Quick License Manager"), Description("Major version of the product. The major version can be found in the Define Products page in the QLM Console.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int QlmMajorVersion
		{
			get { return this.baseProps.QlmMajorVersion; }
			set { this.baseProps.QlmMajorVersion = value; }
		}

        /// <summary>
        /// Minor version of the product.
        /// </summary>
        [Category("Quick License Manager"), Description("Minor version of the product. The minor version can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int QlmMinorVersion
		{
			get { return this.baseProps.QlmMinorVersion; }
			set { this.baseProps.QlmMinorVersion = value; }
		}

        /// <summary>
        /// ID of the product.
        /// </summary>
        [Category("Quick License Manager"), Description("ID associated to the product. The product ID can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int QlmProductID
		{
			get { return this.baseProps.QlmProductID; }
			set { this.baseProps.QlmProductID = value; }
		}

        /// <summary>
        /// Name of the product.
        /// </summary>
        [Category("Quick License Manager"), Description("Name of the product.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string QlmProductName
		{
			get { return this.baseProps.QlmProductName; }
			set { this.baseProps.QlmProductName = value; }
		}

        /// <summary>
        /// Public key to verify the license key.
        /// </summary>
        [Category("Quick License Manager"), Description("Public Key. The public key can be found in the Keys tab on the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string QlmPublicKey
		{
			get { return this.baseProps.QlmPublicKey; }
			set { this.baseProps.QlmPublicKey = value; }
		}

        /// <summary>
        /// Store the license keys to file or registry.
        /// </summary>
        [Category("Quick License Manager"), Description("Location where to store the license keys. Keys can be stored in a file on the end user system or in the registry.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public QlmLicenseLib.EStoreKeysTo QlmStoreKeysLocation
		{
			get { return this.baseProps.QlmStoreKeysLocation; }
			set { this.baseProps.QlmStoreKeysLocation = value; }
		}

        /// <summary>
        /// Store the license keys per user, specific user, per computer or both.
        /// </summary>
        [Category("Quick License Manager"), Description("Option to specify whether the keys will be stored per user, per machine or both.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public QlmLicenseLib.EStoreKeysOptions QlmStoreKeysOptions
		{
			get { return this.baseProps.QlmStoreKeysOptions; }
			set { this.baseProps.QlmStoreKeysOptions = value; }
		}

        /// <summary>
        /// Whether to validate or not the certificate of the dll.
        /// </summary>
        [Category("Quick License Manager"), Description("Validate the certificate of the QLM DLL.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool QlmValidateCertificate
		{
			get { return this.baseProps.QlmValidateCertificate; }
			set { this.baseProps.QlmValidateCertificate = value; }
		}

        /// <summary>
        /// QLM Library DLL version.
        /// </summary>
        [Category("Quick License Manager"), Description("Version of QLM Engine used to create license keys.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string QlmVersion
		{
			get { return this.baseProps.QlmVersion; }
			set { this.baseProps.QlmVersion = value; }
		}

        /// <summary>
        /// Encryption key to encrypt and decrypt messages sent to and coming back from the QLM Web API server.
        /// </summary>
        [Category("Quick License Manager"), Description("Key used to encrypt communication with the QLM License Server. The communication encryption key can be found in the Manage Keys tab in the Sites options.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmCommunicationEncryptionKey
        {
            get { return this.baseProps.QlmCommunicationEncryptionKey; }
            set { this.baseProps.QlmCommunicationEncryptionKey = value; }
        }

        /// <summary>
        /// Optional URL to the Web API Server.
        /// </summary>
        [Category("Quick License Manager"), Description("URL to the QLM License Server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmWebServiceUrl
        {
            get { return this.baseProps.QlmWebServiceUrl; }
            set { this.baseProps.QlmWebServiceUrl = value; }
        }
        /// <summary>
        /// Computer ID to use instead of getting the computer ID.
        /// </summary>
        [Category("Quick License Manager"), Description("Computer ID to use when generating computer bound key.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmComputerID
        {
            get { return this.baseProps.ComputerId; }
            // The comparison is case-sensitive. Only a value that really differs is stored and
            // sets LicenseDirty, so assigning the same ID again does not flag the license. Two
            // nulls compare equal, but null against an empty string counts as a change.
            set { if (string.Compare(this.baseProps.ComputerId, value, false) != 0) { this.baseProps.ComputerId = value; this.baseProps.LicenseDirty = true; } }
        }

        /// <summary>
        /// Initialize the control.
        /// </summary>
        public QlmExpressLicenseValidationControl() : base()
		{
			// Builds the child controls and wires the Load and VisibleChanged handlers. It has to
			// run before any property setter here touches rbTrial, rbHaveKey, groupBox2 or
			// lblText2.
			InitializeComponent();
		}

        #region Control Events

        /// <summary>
        /// The button only forwards to the public virtual Activate, so a subclass can replace what
        /// activation does without rewiring the click.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            Activate(sender, e);
        }

        private void QlmExpressLicenseValidationControl_Load(object sender, EventArgs e)
        {
            // In design mode no stored keys are read, but the layout is still computed so the
            // designer shows the arranged controls.
            if (!this.DesignMode)
            {
                LoadData(sender, e);
            }
            UpdateControlSize();
        }

        private void txtActivationKey_TextChanged(object sender, EventArgs e)
        {
            // This handler is attached only in the VisibleChanged handler, after LoadData has
            // filled the text box. As a result, only later edits clear the previous status icon
            // and message.
            ResetStatus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            OnQlmClose(sender, e);
        }

        #endregion

        #region Event Raisers

        /// <summary>
        /// Picks the key, validates it against the resolved computer ID, stores it on success and
        /// shows the outcome. QlmActivate is raised after a valid key, an invalid key or an
        /// exception. The one exception is the empty-key path, whose return inside the try skips
        /// the raise.
        /// </summary>
        public virtual void Activate(object sender, EventArgs e)
        {
            bool isActivated = default(bool);
            bool singleUserActivation = default(bool);
            string activationKeyErrorMessage = default(string);

            try
            {
                // Prepares baseProps.license before any validation or storage call on it.
                baseProps.InitializeLicense();

                // The evaluation key is used only when the trial radio is both visible and
                // checked. With evaluation options hidden, the typed key is used even if rbTrial
                // is still checked.
                if (rbTrial.Visible && rbTrial.Checked)
                {
                    activationKey = QlmEvaluationLicenseKey;
                }
                else
                {
                    activationKey = txtActivationKey.Text;
                }

                if (string.IsNullOrEmpty(activationKey))
                {
                    // Shows the key-required message in the header with an imageList2 icon and
                    // stops without validating or raising QlmActivate.
                    SetPictureKeyValue(Properties.Resources.LicenseKeyRequired, imageList2.Images[StringTable.GetString2(178352)]);
                    return;
                }

                string message = string.Empty;

                // The message string is passed by reference so the library can return its own
                // text. On success an empty message is replaced by the resource text for a valid
                // key.
                if (baseProps.license.ValidateMachineLicenseEx(activationKey, string.Empty, baseProps.ResolveComputerId(), ref message))
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        lblText2.Text = Properties.Resources.LicenseKeyValid;
                    }
                    else
                    {
                        lblText2.Text = message;
                    }
                    pictureBox1.Image = imageList2.Images[StringTable.GetString2(178332)];
                    pictureBox4.Image = imageList1.Images[StringTable.GetString2(178332)];

                    isActivated = true;
                    singleUserActivation = true;
                    activationKeyErrorMessage = string.Empty;
                    // StoreKeysEx reports through out parameters, which overwrite the three
                    // presets above. A failed store shows a dialog only when the key was not
                    // activated, or when activation was not single-user and keys are not stored
                    // per user. For example, isActivated true with singleUserActivation false
                    // under per-user storage shows no dialog.
                    if (!baseProps.license.StoreKeysEx(activationKey, string.Empty, out isActivated, out singleUserActivation, out activationKeyErrorMessage))
                    {
                        if (!isActivated || (!singleUserActivation && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                        {
                            MessageBox.Show(this, activationKeyErrorMessage, StringTable.GetString2(178273), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    toolTip1.SetToolTip(pictureBox4, Properties.Resources.LicenseKeyValid);
                }
                else
                {
                    // The label joins the invalid-key text, a separator string and the library's
                    // message, and the header gets an imageList2 icon.
                    SetPictureKeyValue(string.Concat(Properties.Resources.LicenseKeyInvalid, StringTable.GetString2(178244), message), imageList2.Images[StringTable.GetString2(178352)]);
                    toolTip1.SetToolTip(pictureBox4, Properties.Resources.LicenseKeyInvalid);
                }
            }
            catch (Exception ex)
            {
                // Any exception from initialization, validation or storage ends up in the label.
                // The header image keeps whatever it showed before.
                lblText2.Text = string.Concat(Properties.Resources.LicenseKeyInvalid, StringTable.GetString2(178244), ex.Message);
                toolTip1.SetToolTip(pictureBox4, Properties.Resources.LicenseKeyInvalid);
            }
            OnQlmActivate(sender, e);
        }

        /// <summary>
        /// Writes one message to both the header label and the pictureBox4 tooltip, sets the header
        /// image and makes both visible. Callers pass an empty string and null to clear the header.
        /// </summary>
        private void SetPictureKeyValue(string message, Image img)
        {
            lblText2.Text = message;
            pictureBox1.Image = img;
            pictureBox1.Visible = true;
            lblText2.Visible = true;
            toolTip1.SetToolTip(pictureBox4, message);
        }

        /// <summary>
        /// Returns true in design mode without touching the license, and false for a null or empty
        /// key. Otherwise it validates, reads the status flags and message, and sets icons and text
        /// from the bits checked below. When updateStatus is false the header is cleared and only
        /// pictureBox4 and its tooltip reflect the result.
        /// </summary>
        public virtual bool ValidateLicenseKey(string licenseKey, bool updateStatus)
        {
            int status = default(int);
            string message = default(string);

            if (this.DesignMode)
            {
                return true;
            }
            bool isValid = false;
            if (string.IsNullOrEmpty(licenseKey))
            {
                return false;
            }
            try
            {
                baseProps.InitializeLicense();

                baseProps.license.ValidateLicenseEx(licenseKey, baseProps.ResolveComputerId());
                status = (int)baseProps.license.GetStatus();
                message = baseProps.license.GetErrorMessage(licenseKey, status);
                toolTip1.SetToolTip(pictureBox4, message);

                // Any of bits 8, 16, 32, 128 or 256 marks the key invalid here. Bit 4 alone counts
                // as valid, while bit 4 together with 64 counts as invalid. A status with none of
                // the bits tested in this method leaves isValid false and the icons unchanged.
                if (IsStatusSet(status, 8) || IsStatusSet(status, 16) || IsStatusSet(status, 32) || IsStatusSet(status, 256) || IsStatusSet(status, 128))
                {
                    pictureBox4.Image = imageList1.Images[StringTable.GetString2(178449)];
                    if (updateStatus)
                    {
                        pictureBox1.Image = imageList2.Images[StringTable.GetString2(177888)];
                    }
                    isValid = false;
                }
                else if (IsStatusSet(status, 4))
                {
                    if (IsStatusSet(status, 64))
                    {
                        pictureBox4.Image = imageList1.Images[StringTable.GetString2(177888)];
                        if (updateStatus)
                        {
                            pictureBox1.Image = imageList2.Images[StringTable.GetString2(177888)];
                        }
                        isValid = false;
                    }
                    else
                    {
                        pictureBox4.Image = imageList1.Images[StringTable.GetString2(178068)];
                        if (updateStatus)
                        {
                            pictureBox1.Image = imageList2.Images[StringTable.GetString2(177393)];
                        }
                        isValid = true;
                    }
                }

                // This check runs separately from the one above, so it can override it. Bit 512
                // forces valid and sets both images even when updateStatus is false. Failing that,
                // bit 2 forces valid and replaces the message. For example, status 10 (bits 2 and
                // 8) is first judged invalid and then valid.
                if (IsStatusSet(status, 512))
                {
                    pictureBox4.Image = imageList1.Images[StringTable.GetString2(177213)];
                    pictureBox1.Image = imageList2.Images[StringTable.GetString2(177213)];
                    isValid = true;
                }
                else if (IsStatusSet(status, 2))
                {
                    pictureBox4.Image = imageList1.Images[StringTable.GetString2(177393)];
                    if (updateStatus)
                    {
                        pictureBox1.Image = imageList2.Images[StringTable.GetString2(177393)];
                    }
                    message = Properties.Resources.LicenseKeyValid;
                    isValid = true;
                }

                if (updateStatus)
                {
                    lblText2.Text = message;
                }
                else
                {
                    // Clears the header text and image. This also sets the pictureBox4 tooltip to
                    // empty, replacing the message set above.
                    SetPictureKeyValue(string.Empty, null);
                }
            }
            catch (System.Exception ex)
            {
                // The dialog reports the exception, and the method returns isValid as it stood
                // when the exception was thrown, which is false if nothing had set it yet.
                MessageBox.Show(ex.Message, StringTable.GetString2(177637), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return isValid;
        }

        /// <summary>
        /// Clears both key fields and has the license read the stored activation and computer keys
        /// into them by reference. Only a non-empty activation key is copied into the text box, so
        /// an empty store leaves the box's current text in place.
        /// </summary>
        public virtual void LoadData(object sender, EventArgs e)
        {
            activationKey = string.Empty;
            computerKey = string.Empty;
            baseProps.license.ReadKeys(ref activationKey, ref computerKey);
            if (activationKey.Length > 0)
            {
                txtActivationKey.Text = activationKey;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Close Control.
        /// </summary>
        public event QlmCloseHandler QlmClose
        {
            // Lock-free subscribe. It combines the handler into the current snapshot and swaps the
            // result in only if the field still holds that snapshot. Otherwise it retries with the
            // value another thread wrote, so no concurrent subscription is lost.
            add
            {
                QlmCloseHandler current = QlmCloseEvent;
                QlmCloseHandler original;
                do
                {
                    original = current;
                    QlmCloseHandler combined = (QlmCloseHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref QlmCloseEvent, combined, original);
                }
                while (current != original);
            }
            // Lock-free unsubscribe using the same retry loop. Removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                QlmCloseHandler current = QlmCloseEvent;
                QlmCloseHandler original;
                do
                {
                    original = current;
                    QlmCloseHandler removed = (QlmCloseHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref QlmCloseEvent, removed, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// Activate Control.
        /// </summary>
        public event QlmActivateHandler QlmActivate
        {
            // Same compare-exchange subscribe loop as QlmClose, applied to QlmActivateEvent.
            add
            {
                QlmActivateHandler current = QlmActivateEvent;
                QlmActivateHandler original;
                do
                {
                    original = current;
                    QlmActivateHandler combined = (QlmActivateHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref QlmActivateEvent, combined, original);
                }
                while (current != original);
            }
            // Same compare-exchange unsubscribe loop as QlmClose, applied to QlmActivateEvent.
            remove
            {
                QlmActivateHandler current = QlmActivateEvent;
                QlmActivateHandler original;
                do
                {
                    original = current;
                    QlmActivateHandler removed = (QlmActivateHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref QlmActivateEvent, removed, original);
                }
                while (current != original);
            }
        }

        #endregion

        #region Raising Events

        /// <summary>
        /// Raise the close event.
        /// </summary>
        public void OnQlmClose(object sender, EventArgs e)
        {
            // The sender and e arguments are not forwarded; subscribers are called with no
            // arguments.
            if (QlmCloseEvent != null)
            {
                QlmCloseEvent();
            }
        }

        /// <summary>
        /// Raise the activate event.
        /// </summary>
        public void OnQlmActivate(object sender, EventArgs e)
        {
            if (QlmActivateEvent != null)
            {
                // Sends the license's current status and whatever Activate last wrote to lblText2,
                // so subscribers see the same text the user sees.
                QlmActivateEvent(baseProps.license.GetStatus(), lblText2.Text);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Enable the evaluation options to let the user decide whether to enter a license key or evaluate the software.
        /// </summary>
        [Category("Quick License Manager"), Description("Displays a radio button to allow the user to select whether to enter a license key or evaluate the software.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEvaluationVisible
        {
            get { return this.basePropsUI.EvaluationVisible; }
            // False hides both radios and always shows the key group. True shows the radios and
            // sets the group's visibility and the radio states from QlmEvaluationTrialChecked.
            // Setting Checked can fire the CheckedChanged handlers, which also reset the status
            // and re-layout, before the final UpdateControlSize call.
            set
            {
                basePropsUI.EvaluationVisible = value;
                if (!value)
                {
                    this.rbTrial.Visible = false;
                    this.rbHaveKey.Visible = false;
                    this.groupBox2.Visible = true;
                }
                else
                {
                    this.rbTrial.Visible = true;
                    this.rbHaveKey.Visible = true;
                    this.groupBox2.Visible = !QlmEvaluationTrialChecked;
                    this.rbHaveKey.Checked = !QlmEvaluationTrialChecked;
                    this.rbTrial.Checked = QlmEvaluationTrialChecked;
                }
                UpdateControlSize();
            }
        }

        /// <summary>
        /// Default value to show as to whether the evaluation option is checked.
        /// </summary>
        [Category("Quick License Manager"), Description("Determines if the evaluation option is checked by default.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEvaluationTrialChecked
        {
            get { return this.basePropsUI.EvaluationTrialChecked; }
            set
            {
                this.basePropsUI.EvaluationTrialChecked = value;
                // Updates both radios so they never disagree. Changing rbTrial.Checked runs
                // rbTrial_CheckedChanged, which re-layouts and, outside design mode, switches the
                // Activate button text.
                this.rbTrial.Checked = value;
                this.rbHaveKey.Checked = !value;
            }
        }

        /// <summary>
        /// License key to use when the evaluation options is selected.
        /// </summary>
        [Category("Quick License Manager"), Description("Specifies the license key to use when the evaluation option is selected")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationLicenseKey
        {
            get { return this.baseProps.QlmEvaluationLicenseKey; }
            set { this.baseProps.QlmEvaluationLicenseKey = value; }
        }

        /// <summary>
        /// Text to display on the radio button to enter a license key.
        /// </summary>
        [Category("Quick License Manager"), Description("Specifies the text to display for the evaluation option if the user has a license key.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationHaveKeyRadioButtonText
        {
            get { return this.basePropsUI.EvaluationHaveKeyRadioButtonText; }
            set { this.basePropsUI.EvaluationHaveKeyRadioButtonText = value; this.rbHaveKey.Text = value; }
        }

        /// <summary>
        /// Text to display on the radio button to evaluate the software.
        /// </summary>
        [Category("Quick License Manager"), Description("Specifies the text to display for the evaluation option if the user does not have a license key and wants to evaluate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationTrialRadioButtonText
        {
            get { return this.basePropsUI.EvaluationTrialRadioButtonText; }
            set { this.basePropsUI.EvaluationTrialRadioButtonText = value; this.rbTrial.Text = value; }
        }

        /// <summary>
        /// Text displayed to help the user evaluate the software.
        /// </summary>
        [Category("Quick License Manager"), Description("Specifies the help text to display for the evaluation option if the user does not have a license key and wants to evaluate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationTrialHelpText
        {
            get { return this.basePropsUI.EvaluationTrialHelpText; }
            // The help text appears in the label immediately. ResetStatus writes it again whenever
            // the trial radio is visible and checked.
            set { this.basePropsUI.EvaluationTrialHelpText = value; this.lblText2.Text = value; }
        }

        /// <summary>
        /// Color the background of the form.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Background color of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmFormBackColor
        {
            get { return this.mainPanel.BackColor; }
            // These two colors live on mainPanel itself, not in basePropsUI. Any exception from
            // the assignment is discarded.
            set { try { this.mainPanel.BackColor = value; } catch { } }
        }

        /// <summary>
        /// Secondary color to use as a gradiant for the form.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Second Background color to display a gradient color on the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmFormBackColor2
        {
            get { return this.mainPanel.BackColor2; }
            set { try { this.mainPanel.BackColor2 = value; } catch { } }
        }

        /// <summary>
        /// Show / hide the Close button.
        /// </summary>
        [Category("Quick License Manager Web UI"), Description("Show the Close button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmCloseButtonVisible
        {
            get { return this.btnClose.Visible; }
            // The getter returns Control.Visible, which reads false while the control or any
            // parent is hidden. UpdateControlSize reads this value to decide where to place the
            // Activate button.
            set { try { this.btnClose.Visible = value; } catch { } }
        }

        #endregion

        #region Control Helper Functions

        /// <summary>
        /// Fires when rbHaveKey is checked and when it is unchecked. In design mode it does
        /// nothing, so the designer's status text and layout stay as set.
        /// </summary>
        private void rbHaveKey_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            ResetStatus();
            UpdateControlSize();
        }

        /// <summary>
        /// The layout is recomputed even in design mode. Outside design mode the status is cleared
        /// and the Activate button text switches between the trial and activate resource texts.
        /// </summary>
        private void rbTrial_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlSize();
            if (!this.DesignMode)
            {
                ResetStatus();
                if (this.rbTrial.Checked)
                {
                    btnActivate.Text = Properties.Resources.TrialButtonText;
                }
                else
                {
                    btnActivate.Text = Properties.Resources.ActivateButtonText;
                }
            }
        }

        /// <summary>
        /// Clears the header, its visibility flags and the pictureBox4 image. The label then shows
        /// the trial help text only when the trial radio is visible and checked, and is empty
        /// otherwise.
        /// </summary>
        private void ResetStatus()
        {
            SetPictureKeyValue(string.Empty, null);
            pictureBox4.Image = null;
            if (rbTrial.Visible && rbTrial.Checked)
            {
                lblText2.Text = QlmEvaluationTrialHelpText;
            }
            else
            {
                lblText2.Text = string.Empty;
            }
        }

        /// <summary>
        /// Stacks the controls from top to bottom with a 10-pixel margin. For example, with
        /// evaluation options visible and "have key" checked, rbHaveKey.Bottom 30 and a group
        /// height of 60 give a group top of 40 and an rbTrial top of 110. With rbTrial 20 high, the
        /// buttons land at 140. The final block then places Activate relative to Close.
        /// </summary>
        private void UpdateControlSize()
        {
            int margin = 10;
            int top = 0;
            int left = 10;
            int right = 10;
            int width = mainPanel.Width;

            if (QlmEvaluationVisible)
            {
                rbTrial.Visible = true;
                rbHaveKey.Visible = true;
                if (rbHaveKey.Checked)
                {
                    groupBox2.Visible = true;
                    groupBox2.Top = rbHaveKey.Bottom + margin;
                    top = groupBox2.Top + groupBox2.Height + margin;
                    rbTrial.Top = top;
                    top += rbTrial.Height + margin;
                    groupBox2.Left = left;
                    groupBox2.Width = this.Width - left - right;
                    groupBox2.Width = width;
                    // Anchors are set to None before the explicit Left, Top and Width assignments.
                    // In this branch they stay None afterwards.
                    label3.Anchor = AnchorStyles.None;
                    txtActivationKey.Anchor = AnchorStyles.None;
                    label3.Left = left;
                    txtActivationKey.Top = label3.Bottom + 5;
                    txtActivationKey.Left = left;
                    // The text box width is the panel width minus the icon width minus 80. Because
                    // pictureBox4.Width is read before it is set to 28, the first layout uses the
                    // designer's icon width. With a 400-pixel panel and a 28-pixel icon, the width
                    // is 292.
                    txtActivationKey.Width = width - pictureBox4.Width - 8 * margin;
                    pictureBox4.Visible = true;
                    pictureBox4.Anchor = AnchorStyles.None;
                    pictureBox4.Left = txtActivationKey.Right + margin;
                    pictureBox4.Width = 28;
                    pictureBox4.Height = 28;
                }
                else
                {
                    // With the trial option selected, the key group is hidden and rbTrial sits 20
                    // pixels below rbHaveKey.
                    groupBox2.Visible = false;
                    top = rbHaveKey.Bottom + 2 * margin;
                    rbTrial.Top = top;
                    top += rbTrial.Height + margin;
                }
                btnClose.Top = top;
                btnActivate.Top = top;
                top += btnActivate.Height + margin;
            }
            else
            {
                // Without evaluation options, the key group starts at the top and the buttons go
                // 10 pixels below it. Anchors are cleared while the children are positioned and
                // then restored to Top, Left and Right so the label and text box stretch with
                // later width changes.
                rbTrial.Visible = false;
                rbHaveKey.Visible = false;
                groupBox2.Visible = true;
                groupBox2.Top = 0;
                groupBox2.Left = left;
                groupBox2.Width = this.Width - left - right;
                top = groupBox2.Height + margin;
                btnClose.Top = top;
                btnActivate.Top = top;
                top += btnActivate.Height + margin;
                groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                groupBox2.Width = width;
                label3.Anchor = AnchorStyles.None;
                txtActivationKey.Anchor = AnchorStyles.None;
                label3.Left = left;
                txtActivationKey.Top = label3.Bottom + 5;
                txtActivationKey.Left = left;
                txtActivationKey.Width = width - pictureBox4.Width - 8 * margin;
                pictureBox4.Left = txtActivationKey.Right + margin;
                pictureBox4.Width = 28;
                pictureBox4.Height = 28;
                btnClose.Left = txtActivationKey.Right - btnClose.Width + margin;
                btnActivate.Left = btnClose.Left - margin;
                label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                txtActivationKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            }

            // This decides Activate's final position, overriding any Left set above. With Close
            // shown, Activate's right edge sits 10 pixels left of Close; with Close hidden,
            // Activate takes Close's position.
            if (QlmCloseButtonVisible)
            {
                btnActivate.Left = btnClose.Left - 10 - btnActivate.Width;
            }
            else
            {
                btnActivate.Left = btnClose.Left;
            }
        }

        /// <summary>
        /// VisibleChanged fires both when the control is shown and when it is hidden; this handler
        /// acts only when it is shown outside design mode. The stored key is loaded first, then
        /// checked with updateStatus false, which sets only the side icon. Only after that is the
        /// TextChanged handler attached, so loading the key does not immediately clear the result.
        /// </summary>
        private void QlmExpressLicenseValidationControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && this.Visible)
            {
                LoadData(sender, e);
                ValidateLicenseKey(txtActivationKey.Text, false);
                txtActivationKey.TextChanged += new System.EventHandler(this.txtActivationKey_TextChanged);
            }
        }

        #endregion

        #region Control Support

        /// <summary>
        /// When disposing, it releases the components container, which holds the image lists and
        /// the tooltip, and then lets the base class dispose the control and its child controls.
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
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and applies their resource-defined layout and text through
        /// the resource manager, using each control's name as the resource key. Both image lists
        /// get the same five key names. rbHaveKey starts checked. Layout stays suspended until
        /// every control has been added to mainPanel and headerPanel2, then resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmExpressLicenseValidationControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.rbTrial = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblText2 = new System.Windows.Forms.Label();
            this.txtActivationKey = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mainPanel = new GradientPanel();
            this.headerPanel2 = new GradientPanel();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.rbHaveKey = new System.Windows.Forms.RadioButton();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.headerPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(186502))));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, StringTable.GetString2(183543));
            this.imageList1.Images.SetKeyName(1, StringTable.GetString2(183766));
            this.imageList1.Images.SetKeyName(2, StringTable.GetString2(183475));
            this.imageList1.Images.SetKeyName(3, StringTable.GetString2(184185));
            this.imageList1.Images.SetKeyName(4, StringTable.GetString2(184142));
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, StringTable.GetString2(187184));
            this.pictureBox4.Name = StringTable.GetString2(187184);
            this.pictureBox4.TabStop = false;
            // 
            // rbTrial
            // 
            resources.ApplyResources(this.rbTrial, StringTable.GetString2(176302));
            this.rbTrial.Name = StringTable.GetString2(176302);
            this.rbTrial.UseVisualStyleBackColor = true;
            this.rbTrial.CheckedChanged += new System.EventHandler(this.rbTrial_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox1, StringTable.GetString2(176234));
            this.pictureBox1.Name = StringTable.GetString2(176234);
            this.pictureBox1.TabStop = false;
            // 
            // lblText2
            // 
            resources.ApplyResources(this.lblText2, StringTable.GetString2(180796));
            this.lblText2.BackColor = System.Drawing.Color.Transparent;
            this.lblText2.Name = StringTable.GetString2(180796);
            // 
            // txtActivationKey
            // 
            resources.ApplyResources(this.txtActivationKey, StringTable.GetString2(180790));
            this.txtActivationKey.Name = StringTable.GetString2(180790);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, StringTable.GetString2(176565));
            this.label3.Name = StringTable.GetString2(176565);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, StringTable.GetString2(176348));
            this.groupBox2.Controls.Add(this.txtActivationKey);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.pictureBox4);
            this.groupBox2.Name = StringTable.GetString2(176348);
            this.groupBox2.TabStop = false;
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mainPanel.BackColor2 = System.Drawing.Color.Gainsboro;
            this.mainPanel.BorderColor = System.Drawing.Color.White;
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.Controls.Add(this.headerPanel2);
            this.mainPanel.Controls.Add(this.groupBox2);
            this.mainPanel.Controls.Add(this.btnActivate);
            this.mainPanel.Controls.Add(this.btnClose);
            this.mainPanel.Controls.Add(this.rbHaveKey);
            this.mainPanel.Controls.Add(this.rbTrial);
            this.mainPanel.CornerRadius = 8;
            this.mainPanel.CornerCurveMode = CornerCurveMode.None;
            resources.ApplyResources(this.mainPanel, StringTable.GetString2(176304));
            this.mainPanel.GradientMode = LinearGradientMode.Vertical;
            this.mainPanel.Name = StringTable.GetString2(176304);
            // 
            // headerPanel2
            // 
            this.headerPanel2.BackColor = System.Drawing.Color.White;
            this.headerPanel2.BackColor2 = System.Drawing.Color.LightSteelBlue;
            this.headerPanel2.BorderColor = System.Drawing.Color.White;
            this.headerPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerPanel2.Controls.Add(this.lblText2);
            this.headerPanel2.Controls.Add(this.pictureBox1);
            this.headerPanel2.CornerRadius = 8;
            this.headerPanel2.CornerCurveMode = CornerCurveMode.None;
            resources.ApplyResources(this.headerPanel2, StringTable.GetString2(181127));
            this.headerPanel2.ForeColor = System.Drawing.Color.Black;
            this.headerPanel2.GradientMode = LinearGradientMode.Vertical;
            this.headerPanel2.Name = StringTable.GetString2(181127);
            // 
            // btnActivate
            // 
            resources.ApplyResources(this.btnActivate, StringTable.GetString2(181103));
            this.btnActivate.Name = StringTable.GetString2(181103);
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, StringTable.GetString2(186600));
            this.btnClose.Name = StringTable.GetString2(186600);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // rbHaveKey
            // 
            resources.ApplyResources(this.rbHaveKey, StringTable.GetString2(184301));
            this.rbHaveKey.Checked = true;
            this.rbHaveKey.Name = StringTable.GetString2(184301);
            this.rbHaveKey.TabStop = true;
            this.rbHaveKey.UseVisualStyleBackColor = true;
            this.rbHaveKey.CheckedChanged += new System.EventHandler(this.rbHaveKey_CheckedChanged);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(182201))));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, StringTable.GetString2(183543));
            this.imageList2.Images.SetKeyName(1, StringTable.GetString2(183766));
            this.imageList2.Images.SetKeyName(2, StringTable.GetString2(183475));
            this.imageList2.Images.SetKeyName(3, StringTable.GetString2(184185));
            this.imageList2.Images.SetKeyName(4, StringTable.GetString2(184142));
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, StringTable.GetString2(184101));
            this.pictureBox2.Image = Properties.Resources.KeyImage;
            this.pictureBox2.Name = StringTable.GetString2(184101);
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, StringTable.GetString2(184251));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = StringTable.GetString2(184251);
            // 
            // QlmExpressLicenseValidationControl
            // 
            resources.ApplyResources(this, StringTable.GetString2(184217));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(205, 228, 255);
            this.Controls.Add(this.mainPanel);
            this.Name = StringTable.GetString2(184280);
            this.Load += new System.EventHandler(this.QlmExpressLicenseValidationControl_Load);
            this.VisibleChanged += new System.EventHandler(this.QlmExpressLicenseValidationControl_VisibleChanged);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.headerPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Signature used by QlmActivate: the license status from GetStatus and the text shown in
        /// lblText2.
        /// </summary>
        public delegate void QlmActivateHandler(QlmLicenseLib.ELicenseStatus status, string message);

        /// <summary>
        /// Signature used by QlmClose; it takes no arguments.
        /// </summary>
        public delegate void QlmCloseHandler();
    }
}
