/*
 * A Windows Forms user control that lets an end user activate a license key, either online against
 * a license web service or offline by typing a computer key, or choose an evaluation key instead.
 * On Load, LoadData reads the stored keys and any saved proxy settings, and validates what it
 * finds. Radio buttons and key edits then re-run ValidateLicenseKey, which turns the license
 * status bit flags into status images, a tooltip and a label message. Activate, reached from the
 * activate button, picks the key and checks offline input. It then calls ValidateMachineLicenseEx,
 * falls back to ActivateOnline for floating licenses in online mode, stores the keys and finally
 * raises QlmActivate. State is shared through baseProps, which holds the license object, the last
 * status and the computer id, and through the activationKey and computerKey fields; the designer
 * properties forward to baseProps or basePropsUI.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using QlmLicenseLib;

namespace QlmControls
{
	#region QLM Web Basic Activation Control

	/// <summary>
	///		Provides the support for a web basic activation dialog UI.
	///		This control is to be placed on a form.
	/// </summary>
	/// <remarks>
    ///    Always ensure the code that activates a license key is encapsulated in a try/catch block.
	///    The logic to activate a license key is similar to the following:
    ///    <code>
    ///        try
    ///        {
    ///          qlmWebActivationControl1.Activate(null, eventArgs);
    ///        }
    ///        catch(Exception ex1)
    ///        {
    ///          string sMsg = ex1.Message;
    ///        }
	///     </code> 
	/// </remarks>
	[ToolboxItemAttribute(false)]
	public class QlmWebBasicActivationControl : QlmControls.QlmBaseControl
	{
		/// <summary>
		///		Event handler for the close event of a custom QLM dialog.
		/// </summary>
		public delegate void QlmCloseHandler();

		/// <summary>
		///		Event handler for the activate event of a custom QLM dialog.
		/// </summary>
		public delegate void QlmActivateHandler(QlmLicenseLib.ELicenseStatus status, string message);

		/// <summary>
		///		Event handler for the evaluation option of a custom QLM dialog.
		/// </summary>
		public delegate void QlmEvaluateHandler(bool evaluate);

		/// <summary>
		///		Event handler for the activation mode of a custom QLM dialog.
		/// </summary>
		public delegate void QlmOfflineActivationHandler(bool offline);

		/// <summary>
		/// Container that owns the image lists, the tooltip and the error provider created in
		/// InitializeComponent; Dispose releases it together with them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Image list filled from a resource stream in InitializeComponent, with thirteen named
		/// keys.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Large status images for _pictureBox1, looked up by string key, so every key used in
        /// Activate, ActivateOnline and ValidateLicenseKey must be one of the names given to
        /// SetKeyName in InitializeComponent.
        /// </summary>
        private ImageList imageList2;
		private System.Windows.Forms.PictureBox _pictureBox2;
		private System.Windows.Forms.Label _label3;
		private System.Windows.Forms.RadioButton _rbEvaluate;
		private System.Windows.Forms.RadioButton _rbHaveKey;
		private System.Windows.Forms.Label _label1;
		private System.Windows.Forms.Label _label2;
		/// <summary>
		/// Shows the resolved computer id; LoadData and QlmComputerID write it, and EnableFields
		/// keeps it read-only in both modes.
		/// </summary>
		private System.Windows.Forms.TextBox _txtComputerId;
		/// <summary>
		/// Holds the computer key: the user types it in offline mode, online activation writes the
		/// server's key into it, and EnableFields clears it when switching to online.
		/// </summary>
		private System.Windows.Forms.TextBox _txtLicenseInformation;
		private System.Windows.Forms.PictureBox _pictureBox1;
		/// <summary>
		/// Status message; its text at the end of Activate is what OnQlmActivate passes to
		/// QlmActivate subscribers, so every branch of Activate sets it before returning.
		/// </summary>
		private System.Windows.Forms.Label _lblDisplay;
		/// <summary>
		/// Small status icon beside the key fields, fed from imageList3; its tooltip carries the
		/// latest validation message.
		/// </summary>
		private System.Windows.Forms.PictureBox _picError;
		/// <summary>
		/// Only _rbOffline has a CheckedChanged handler, so one online/offline switch runs
		/// rbOnline_CheckedChanged once, even though both buttons change state.
		/// </summary>
		private System.Windows.Forms.RadioButton _rbOnline;
		private System.Windows.Forms.RadioButton _rbOffline;
		private System.Windows.Forms.TextBox _txtLicenseKey;
		private System.Windows.Forms.Label _label4;
		/// <summary>
		/// Holds the key entry fields and the online/offline buttons; ArrangeControls hides it when
		/// the evaluation option is chosen.
		/// </summary>
		private System.Windows.Forms.GroupBox _groupBoxEvaluation;
		/// <summary>
		/// Outer gradient panel; its two colors double as the colors handed to the proxy settings
		/// dialog.
		/// </summary>
		private GradientPanel _mainPanel;
		private System.Windows.Forms.Button _btnGenerateLicense;
		private System.Windows.Forms.Button _btnClose;
		private System.Windows.Forms.Button _btnProxy;
		/// <summary>
		/// Marks the license key box or the computer key box with the reason an activation failed;
		/// Activate clears both marks at its start.
		/// </summary>
		private System.Windows.Forms.ErrorProvider _errorProvider1;
		/// <summary>
		/// Holds _lblDisplay and _pictureBox1; ArrangeControls moves it below the buttons.
		/// </summary>
		internal GradientPanel headerPanel3;
		/// <summary>
		/// Small status images for _picError, keyed by the same kind of string names as imageList2.
		/// </summary>
		private System.Windows.Forms.ImageList imageList3;

		/// <summary>
		/// 		Initializes the control.
		/// </summary>
		public QlmWebBasicActivationControl()
		{
			// InitializeComponent must run before anything touches the child controls, which it
			// creates.
			InitializeComponent();
		    // Gives baseProps this control as its owner, before any other member uses baseProps.
		    baseProps.OwnerControl = this;
		}

        private void _btnGenerateLicense_Click(object sender, System.EventArgs e)
        {
            // Routes the button through the virtual Activate, so a subclass override also applies
            // to button clicks.
            this.Activate(sender, e);
        }

		private void QlmWebBasicActivationControlLoad(object sender, System.EventArgs e)
		{
            // In the designer, no stored keys are read and no license calls are made; only the
            // notice is shown.
            if(this.DesignMode)
            {
                MessageBox.Show(this, Properties.Resources.DesignModeMessage, StringTable.GetString2(137854), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Reads the stored keys and proxy settings, validates them and fills the text
                // boxes before the control is first shown.
                LoadData(sender, e);
                this._txtLicenseKey.TextChanged += new System.EventHandler(this.TxtLicenseKeyTextChanged);
            }
            // Repaints the button and mode buttons, then lays out the controls for the current
            // evaluation settings.
            this._btnGenerateLicense.Refresh();
            this._rbOffline.Refresh();
            this._rbOnline.Refresh();
            ArrangeControls();
		}

		private void rbOnline_CheckedChanged(object sender, System.EventArgs e)
		{
            // The handler is wired only to _rbOffline but reads _rbOnline.Checked, which is always
            // the opposite of the offline button within the shared group box.
            EnableFields(this._rbOnline.Checked);
            // Subscribers receive _rbOffline.Checked, so true means offline mode.
            OnQlmOfflineActivation(sender, e);
		}

        private void TxtLicenseKeyTextChanged(object sender, System.EventArgs e)
        {
            // Designer edits to the key box must not call into the license library.
            if(this.DesignMode)
            {
                return;
            }
            // updateStatus false means only the small icon and its tooltip change while typing;
            // ValidateLicenseKey clears the label and the large image in that case.
            ValidateLicenseKey(this._txtLicenseKey.Text, true, false);
        }

        private void BtnCloseClick(object sender, System.EventArgs e)
        {
            // Raises QlmClose; the control does not close or hide itself.
            OnQlmClose(sender, e);
        }

        private void BtnProxyClick(object sender, System.EventArgs e)
        {
            // Passes the main panel's gradient colors so the proxy dialog matches this control.
            ShowProxySettings(this._mainPanel.BackColor, this._mainPanel.BackColor2);
        }

		/// <summary>
		/// 		Evaluates the license key and the computer id.
		/// </summary>
		/// <remarks>
		///		If the license key is OK, a message will be displayed indicating the
		///		status of the license key.  If the license key is not OK, a message
		///		will be displayed explaining why the license key is not valid.  A handler
		///		for the QlmActivate event will be called when the activation completes.
		/// </remarks>
		public virtual void Activate(object sender, System.EventArgs e)
		{
			// Every failure inside this block lands in the catch, which writes the exception text
			// to the label; the QlmActivate event after the block is then still raised.
			try
			{
                // Brings the license object up to date before any key is read or validated.
                baseProps.InitializeLicense();

                // The evaluation key is used only when the evaluate option is both shown and
                // checked; a checked but hidden option falls through to the typed key.
                if(this._rbEvaluate.Visible && this._rbEvaluate.Checked)
                {
                    this.activationKey = this.QlmEvaluationLicenseKey;
                }
                else
                {
                    this.activationKey = this._txtLicenseKey.Text.Trim();
                }

                // Clears error marks left by an earlier attempt, before the new outcome is known.
                _errorProvider1.SetError(this._txtLicenseKey, "");
                _errorProvider1.SetError(this._txtLicenseInformation, "");
                // An empty key shows a message and returns from inside the try, so QlmActivate is
                // not raised for this case.
                if(string.IsNullOrEmpty(this.activationKey))
                {
                    _lblDisplay.Text = Properties.Resources.LicenseKeyRequired;
                    this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(138238)];
                    toolTip1.SetToolTip(this._picError, Properties.Resources.LicenseKeyRequired);
                    return;
                }

                // The computer id is resolved once here and reused for ValidateMachineLicenseEx.
                string sInfo = baseProps.ResolveComputerId();

                string sComputerKey = string.Empty;
                // In online mode the computer key box is cleared, so sComputerKey stays empty and
                // ValidateMachineLicenseEx receives no computer key.
                if(_rbOnline.Checked == true)
                {
                    this._txtLicenseInformation.Text = string.Empty;
                }
                else
                {
                    // Offline activation needs the computer key typed by the user; an empty box
                    // returns early without raising QlmActivate.
                    sComputerKey = this._txtLicenseInformation.Text.Trim();
                    if(string.IsNullOrEmpty(sComputerKey))
                    {
                        _lblDisplay.Text = Properties.Resources.ComputerKeyRequired;
                        this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(138238)];
                        _errorProvider1.SetError(this._txtLicenseInformation, Properties.Resources.ComputerKeyRequired);
                        return;
                    }

                    // Validates with allowInvalidVersion true and updateStatus true, so the status
                    // images and label reflect this key before the machine check runs.
                    if(ValidateLicenseKey(this.activationKey, true, true) == false)
                    {
                        // A failed validation is tolerated only when bit 64 is set in the status;
                        // otherwise the key box is marked and the method returns without raising
                        // QlmActivate.
                        int iLicenseStatus = (int)baseProps.license.GetStatus();
                        if(IsStatusSet(iLicenseStatus, 64) == false)
                        {
                            _errorProvider1.SetError(this._txtLicenseKey, Properties.Resources.InvalidActivationKey);
                            return;
                        }
                    }
                }

				// Filled by ValidateMachineLicenseEx through ref; may hold text even when the call
				// succeeds.
				string sError = string.Empty;

				// Success branch: the key, the computer key (empty online) and the computer id
				// pass the machine check.
				if(baseProps.license.ValidateMachineLicenseEx(this.activationKey, sComputerKey, sInfo, ref sError) == true)
				{
                    // A non-empty message from the library replaces the generic success text.
                    if(string.IsNullOrEmpty(sError)) _lblDisplay.Text = Properties.Resources.ActivationSucceeded;
                    else _lblDisplay.Text = sError;

                    // For PermanentGeneric licenses the computer key box is emptied, so
                    // StoreKeysEx and computerKey below receive an empty computer key.
                    if(baseProps.license.LicenseType == QlmLicenseLib.ELicenseType.PermanentGeneric)
                    {
                        this._txtLicenseInformation.Text = string.Empty;
                    }

                    this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(138191)];
                    this._picError.Image = imageList3.Images[StringTable.GetString2(138191)];

                    bool bAllowed = true;
                    bool bWarningShown = true;
                    string sWarning = string.Empty;
                    // When storing fails, a box is shown only if storing was not allowed, or if
                    // the library showed no warning and keys are not stored per user; for example
                    // bAllowed true, bWarningShown false with EStoreKeysPerUser shows nothing.
                    if(baseProps.license.StoreKeysEx(this.activationKey, this._txtLicenseInformation.Text, out bAllowed, out bWarningShown, out sWarning) == false)
                    {
                        if(bAllowed == false || (bWarningShown == false && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                        {
                            MessageBox.Show(this, sWarning, StringTable.GetString2(138027), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // computerKey follows the box text, which may have been emptied above for
                    // PermanentGeneric licenses.
                    this.computerKey = this._txtLicenseInformation.Text;
                    toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationSucceeded);
				}
				else if(baseProps.license.IsLicenseTypeAFloatingLicense(baseProps.license.LicenseType) && this._rbOnline.Checked)
				{
                    // ActivateOnline sets the label, the images and baseProps.QlmLicenseStatus
                    // itself, which OnQlmActivate then reports.
                    ActivateOnline();
				}
				else
				{
                    // The library message is appended to the generic failure text.
                    _lblDisplay.Text = Properties.Resources.ActivationFailed + StringTable.GetString2(136806) + sError;
                    this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(138238)];
                    toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationFailed);

                    // The error mark goes to the computer key box only when one was typed offline;
                    // online failures always mark the license key box.
                    if(string.IsNullOrEmpty(sComputerKey))
                    {
                        _errorProvider1.SetError(this._txtLicenseKey, sError);
                    }
                    else
                    {
                        _errorProvider1.SetError(this._txtLicenseInformation, sError);
                    }
				}
			}
			catch(Exception ex)
			{
                // Exceptions from any step above, including the library calls, are shown the same
                // way as a rejected key.
                _lblDisplay.Text = Properties.Resources.ActivationFailed + StringTable.GetString2(136806) + ex.Message;
                this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(138238)];
                toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationFailed);
			}
			// Reached after success, failure or an exception, but not after the early returns
			// inside the try.
			OnQlmActivate(sender, e);
		}

        private void ActivateOnline()
        {
            // Resolved outside the try, so an exception here reaches the catch in Activate instead
            // of the one below.
            string sComputerId = baseProps.ResolveComputerId();
            string sResponse = string.Empty;
            try
            {
                // Re-applies the settings to the license object before the web call.
                baseProps.InitializeLicense();

                // Reads the key from the license key box, trimmed, rather than from the
                // activationKey field.
                string sActivationKey = this._txtLicenseKey.Text.Trim();
                // Sends the key, computer id, machine name, version and qlmUserData to the
                // configured web service URL; the response comes back in sResponse.
                baseProps.license.ActivateLicense(baseProps.QlmWebServiceUrl, sActivationKey, sComputerId, Environment.MachineName, baseProps.QlmVersion, qlmUserData, out sResponse);

                // Receives the values parsed from the response, such as the computer key the
                // server issued.
                QlmLicenseLib.ILicenseInfo info = new QlmLicenseLib.LicenseInfo();
                string sMessage = string.Empty;

                // ParseResults fills info and sMessage; a false result is treated as the server
                // refusing the activation.
                if(baseProps.license.ParseResults(sResponse, ref info, ref sMessage))
                {
                    // The computer key from the server is checked locally before anything is
                    // stored, and the resulting status is copied to baseProps so OnQlmActivate
                    // reports it.
                    bool bStored = baseProps.license.ValidateMachineLicenseEx(sActivationKey, info.ComputerKey, sComputerId, ref sMessage);
                    baseProps.QlmLicenseStatus = baseProps.license.GetStatus();

                    if(bStored)
                    {
                        this._lblDisplay.Text = Properties.Resources.ActivationSucceeded;
                        // Shows the server's computer key so it is visible and can be copied.
                        this._txtLicenseInformation.Text = info.ComputerKey;
                        this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(142541)];
                        this._picError.Image = imageList3.Images[StringTable.GetString2(142541)];
                        // ParseResults does not get the activation key, so it is set here before
                        // StoreKeysEx uses info.
                        info.ActivationKey = sActivationKey;

                        bool bAllowed = true;
                        bool bWarningShown = true;
                        string sWarning = string.Empty;
                        // Same warning rule as in Activate; this box has no owner window and an
                        // empty caption.
                        if(baseProps.license.StoreKeysEx(info.ActivationKey, info.ComputerKey, out bAllowed, out bWarningShown, out sWarning) == false)
                        {
                            if(bAllowed == false || (bWarningShown == false && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                            {
                                MessageBox.Show(sWarning, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // The fields now hold what was just stored, ready for the caller to read.
                        this.activationKey = info.ActivationKey;
                        this.computerKey = info.ComputerKey;
                        toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationSucceeded);
                    }
                    else
                    {
                        // The local check rejected the server's computer key; sMessage holds the
                        // reason from ValidateMachineLicenseEx.
                        this._lblDisplay.Text = Properties.Resources.ActivationFailed + StringTable.GetString2(142512) + sMessage;
                        this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(142837)];
                        toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationFailed);
                    }
                }
                else
                {
                    // A response that does not parse is reported with the
                    // EKeyExceededAllowedInstances status.
                    baseProps.QlmLicenseStatus = QlmLicenseLib.ELicenseStatus.EKeyExceededAllowedInstances;
                    this._lblDisplay.Text = Properties.Resources.ActivationFailed + StringTable.GetString2(142512) + sMessage;
                    this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(142837)];
                    toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationFailed);
                }
            }
            catch(Exception ex)
            {
                // Any exception during the web call or parsing is reported with the EKeyInvalid
                // status.
                baseProps.QlmLicenseStatus = QlmLicenseLib.ELicenseStatus.EKeyInvalid;
                this._lblDisplay.Text = Properties.Resources.ActivationFailed + StringTable.GetString2(142512) + ex.Message;
                this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(142837)];
                toolTip1.SetToolTip(this._picError, Properties.Resources.ActivationFailed);
            }
        }

        /// <summary>
        ///		Validates the license key.
        /// </summary>
        public virtual bool ValidateLicenseKey(string licenseKey, bool updateStatus)
        {
            // The public overload never allows the version exception below, since
            // allowInvalidVersion is always false here.
            return ValidateLicenseKey(licenseKey, false, updateStatus);
        }

        /// <summary>
        ///		Validates the license key.
        /// </summary>
        protected bool ValidateLicenseKey(string licenseKey, bool allowInvalidVersion, bool updateStatus)
        {
            QlmLicenseLib.ELicenseStatus licenseStatus;
            string sMessage = null;
            // In the designer the key counts as valid and no library call is made.
            if(this.DesignMode) return true;
            // Starts valid; only the flag checks below can turn it false.
            bool bValid = true;
            try
            {
                baseProps.InitializeLicense();
                #region check license status
                // Validation result is not used directly; the outcome is read back from GetStatus
                // as a bit mask.
                baseProps.license.ValidateLicenseEx(licenseKey, baseProps.ResolveComputerId());
                licenseStatus = baseProps.license.GetStatus();
                // Stored in baseProps so OnQlmActivate can report this status later.
                baseProps.QlmLicenseStatus = licenseStatus;
                // Message matching the full status code; later branches may replace it.
                sMessage = baseProps.license.GetErrorMessage(licenseKey, (int)licenseStatus);

                int iStatus = (int)licenseStatus;
                // Skips the failure check when the caller allows it, bit 32 is set, bit 16 is
                // clear and the license is floating. Example: status 32 on a floating license is
                // ignored; status 48 (32 plus 16) is not, and fails below because bit 16 is set.
                bool bIgnoreStatus = allowInvalidVersion
                    && IsStatusSet(iStatus, 32)
                    && IsStatusSet(iStatus, 16) == false
                    && baseProps.license.IsLicenseTypeAFloatingLicense(baseProps.license.LicenseType);

                if(bIgnoreStatus == false)
                {
                    // Any of bits 8, 16, 32, 128 or 256 makes the key invalid. Example: status 10
                    // (2 plus 8) fails here, so the bit 2 success branch below never runs.
                    if(IsStatusSet(iStatus, 8) || IsStatusSet(iStatus, 16) || IsStatusSet(iStatus, 32) || IsStatusSet(iStatus, 256) || IsStatusSet(iStatus, 128))
                    {
                        this._picError.Image = imageList3.Images[StringTable.GetString2(141278)];
                        if(updateStatus)
                        {
                            this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(141234)];
                        }
                        bValid = false;
                    }
                }

                // Only keys that passed the check above reach the remaining checks.
                if(bValid)
                {
                    // With bit 4 set, bit 64 decides: with it the key is invalid, without it the
                    // key is valid.
                    if(IsStatusSet(iStatus, 4))
                    {
                        if(IsStatusSet(iStatus, 64))
                        {
                            this._picError.Image = imageList3.Images[StringTable.GetString2(141234)];
                            if(updateStatus)
                            {
                                this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(141234)];
                            }
                            bValid = false;
                        }
                        else
                        {
                            this._picError.Image = imageList3.Images[StringTable.GetString2(141194)];
                            if(updateStatus)
                            {
                                this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(141166)];
                            }
                            bValid = true;
                        }
                    }

                    // Any floating license is reported as valid with the message for code 512,
                    // even when the bit 4 check just above set bValid to false.
                    if(baseProps.license.IsLicenseTypeAFloatingLicense(baseProps.license.LicenseType))
                    {
                        this._picError.Image = imageList3.Images[StringTable.GetString2(141108)];
                        // The large image is set here without checking updateStatus; when
                        // updateStatus is false it is cleared again at the end.
                        this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(141108)];
                        sMessage = baseProps.license.GetErrorMessage(licenseKey, 512);
                        bValid = true;
                    }
                    else if(IsStatusSet(iStatus, 2))
                    {
                        this._picError.Image = imageList3.Images[StringTable.GetString2(141166)];
                        if(updateStatus)
                        {
                            this._pictureBox1.Image = imageList2.Images[StringTable.GetString2(141166)];
                        }
                        sMessage = Properties.Resources.ActivationSucceeded;
                        // Except for PermanentGeneric licenses, the validated key is copied,
                        // formatted, into the computer key box.
                        if(baseProps.license.LicenseType != QlmLicenseLib.ELicenseType.PermanentGeneric)
                        {
                            this._txtLicenseInformation.Text = FormatLicenseKey(licenseKey);
                        }
                        bValid = true;
                    }
                }
                #endregion

                // The tooltip always gets the final message, whatever updateStatus is.
                toolTip1.SetToolTip(this._picError, sMessage);
                if(updateStatus)
                {
                    this._lblDisplay.Text = sMessage;
                }
                else
                {
                    // Without updateStatus, the label and large image are cleared, so while typing
                    // only the small icon shows the result.
                    this._pictureBox1.Image = null;
                    this._lblDisplay.Text = string.Empty;
                }
            }
            catch(Exception exp)
            {
                // Any exception is shown in a box and the method returns the value bValid held
                // when it was thrown, which is true if no flag check had run yet.
                MessageBox.Show(exp.Message, StringTable.GetString2(141065), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bValid;
        }

        /// <summary>
        ///		Reads the stored keys and the proxy settings and displays them.
        /// </summary>
        public virtual void LoadData(object sender, System.EventArgs e)
        {
            string sKey;
            bool bAllowInvalidVersion;

            // Starts in online mode, which also clears the computer key box before the stored keys
            // are read.
            SetActivationMode(true);

            this.activationKey = string.Empty;
            this.computerKey = string.Empty;
            sKey = string.Empty;
            // Both fields are reset to empty first, so they stay empty when nothing is stored.
            baseProps.license.ReadKeys(ref this.activationKey, ref this.computerKey);
            // The activation key alone is validated with allowInvalidVersion true; a stored
            // computer key switches it to false.
            bAllowInvalidVersion = true;
            this._txtLicenseKey.Text = FormatLicenseKey(this.activationKey);
            sKey = this.activationKey;
            // A stored computer key takes over as the key to validate, since it stands for a
            // completed activation.
            if(this.computerKey.Length > 0)
            {
                this._txtLicenseInformation.Text = FormatLicenseKey(this.computerKey);
                sKey = this.computerKey;
                bAllowInvalidVersion = false;
            }

            bool bEvaluationKey = false;
            // When nothing is stored, the evaluation key is shown and validated instead, and
            // flagged so it can be stored.
            if(string.IsNullOrEmpty(sKey))
            {
                sKey = this.QlmEvaluationLicenseKey;
                this._txtLicenseKey.Text = FormatLicenseKey(sKey);
                bEvaluationKey = true;
            }

            if(string.IsNullOrEmpty(sKey) == false)
            {
                // The single & evaluates both sides, so validation always runs and updates the
                // display; only a valid evaluation key goes on to be stored.
                if(ValidateLicenseKey(sKey, bAllowInvalidVersion, true) & bEvaluationKey)
                {
                    bool bAllowed = true;
                    bool bWarningShown = true;
                    string sWarning = string.Empty;
                    // The evaluation key is stored with an empty computer key, using the same
                    // warning rule as in Activate.
                    if(baseProps.license.StoreKeysEx(sKey, string.Empty, out bAllowed, out bWarningShown, out sWarning) == false)
                    {
                        if(bAllowed == false || (bWarningShown == false && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                        {
                            MessageBox.Show(this, sWarning, StringTable.GetString2(140626), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

            // Shows the computer id whether or not any key was found.
            this._txtComputerId.Text = baseProps.ResolveComputerId();

            // Every failure while reading the proxy settings (no file, decryption, parsing) is
            // ignored; values already assigned before the failure stay in place.
            try
            {
                string sProxySettings = File.ReadAllText(baseProps.license.StoreKeysCommonDataFolder + StringTable.GetString2(140602));
                if(sProxySettings.Length > 0)
                {
                    // The decryption key is derived from the current Windows user name.
                    sProxySettings = PelreBex.IsCrypt.Decrypt(sProxySettings, GetProxySettingsKey(Environment.UserName));

                    char[] separators = new char[]{';'};
                    // Fields are semicolon separated: enabled, user, domain, password, and
                    // optionally host and port. Example: four fields set the proxy credentials;
                    // six fields such as True;u;d;p;h;8080 also set host h and port 8080.
                    string[] settings = sProxySettings.Split(separators, StringSplitOptions.None);
                    if(settings.Length >= 4)
                    {
                        proxyEnabled = Convert.ToBoolean(settings[0]);
                        proxyUser = settings[1];
                        proxyDomain = settings[2];
                        // The password is kept as a SecureString in proxyPwd, while the license
                        // object receives the plain string.
                        proxyPwd = new System.Net.NetworkCredential(string.Empty, settings[3]).SecurePassword;
                        baseProps.license.ProxyUser = proxyUser;
                        baseProps.license.ProxyDomain = proxyDomain;
                        baseProps.license.ProxyPassword = settings[3];
                        baseProps.license.UseProxyServer = proxyEnabled;

                        // Host and port are read only when there are exactly six fields; a bad
                        // port is ignored, leaving the host that was already assigned.
                        if(settings.Length == 6)
                        {
                            try
                            {
                                baseProps.license.ProxyHost = settings[4];
                                baseProps.license.ProxyPort = Convert.ToInt32(settings[5].Trim(), 10);
                            }
                            catch {}
                        }
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Sets whether the control is in online or offline mode.
        /// </summary>
        public virtual void SetActivationMode(bool online)
        {
            // Fields are switched first; checking a radio button that changes state then runs
            // rbOnline_CheckedChanged, which switches them again and raises QlmOfflineActivation.
            EnableFields(online);
			if(online == true)
			{
				this._rbOnline.Checked = true;
			}
			else
			{
				this._rbOffline.Checked = true;
			}
		}

        /// <summary>
        /// Enables the fields that apply to the online or the offline mode.
        /// </summary>
        public virtual void EnableFields(bool online)
        {
            // Online: both boxes are disabled and the computer key is cleared, because online
            // activation gets it from the server.
            if(online == true)
            {
                this._txtComputerId.Enabled = false;
                this._txtComputerId.ReadOnly = true;
                this._txtLicenseInformation.Enabled = false;
                this._txtLicenseInformation.ReadOnly = true;
                this._txtLicenseInformation.Text = string.Empty;
            }
            else
            {
                // Offline: the computer id stays read-only but enabled, so its text can be
                // selected and copied, while the computer key becomes editable.
                this._txtComputerId.Enabled = true;
                this._txtComputerId.ReadOnly = true;
                this._txtLicenseInformation.Enabled = true;
                this._txtLicenseInformation.ReadOnly = false;
            }
        }

        #region event handlers
        public event QlmCloseHandler QlmClose;

        public event QlmActivateHandler QlmActivate;

        public event QlmEvaluateHandler QlmEvaluate;

        public event QlmOfflineActivationHandler QlmOfflineActivation;
        #endregion

        public void OnQlmClose(object sender, System.EventArgs e)
        {
            // Raised with no arguments; the control does nothing else on close.
            if(this.QlmClose != null)
            {
                this.QlmClose();
            }
        }

        public void OnQlmActivate(object sender, System.EventArgs e)
        {
            if(this.QlmActivate != null)
            {
                // Any stored status other than -1 is reported; with -1 the status is read fresh
                // from the license object. The label text goes along as the message.
                if(baseProps.QlmLicenseStatus != (QlmLicenseLib.ELicenseStatus)(-1))
                {
                    this.QlmActivate(baseProps.QlmLicenseStatus, this._lblDisplay.Text);
                }
                else
                {
                    this.QlmActivate(baseProps.license.GetStatus(), this._lblDisplay.Text);
                }
            }
        }

        public void OnQlmEvaluate(object sender, System.EventArgs e)
        {
            if(this.QlmEvaluate != null)
            {
                // Passes whether the evaluate option is now checked.
                this.QlmEvaluate(this._rbEvaluate.Checked);
            }
        }

        public void OnQlmOfflineActivation(object sender, System.EventArgs e)
        {
            if(this.QlmOfflineActivation != null)
            {
                // Passes whether offline mode is now selected.
                this.QlmOfflineActivation(this._rbOffline.Checked);
            }
        }

        #region public properties - QLM


        #region public properties - QLM Activation

        /// <summary>
        /// Sets or retrieves the computer ID used when generating a computer bound key.
        /// </summary>
        [Category("Quick License Manager"),
        Description("Computer ID to use when generating computer bound key.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmComputerID
        {
            get { return baseProps.ComputerId; }
            set
            {
                // Case-sensitive comparison; only a real change marks the license dirty, which
                // makes the next VisibleChanged reinitialize the license and reload the data.
                if(string.Compare(baseProps.ComputerId, value, false) != 0)
                {
                    baseProps.ComputerId = value;
                    baseProps.LicenseDirty = true;
                    try
                    {
                        // The box may not exist yet when the designer sets this property, so
                        // failures are ignored.
                        this._txtComputerId.Text = value;
                    }
                    catch{}
                }
            }
        }

        /// <summary>
        /// Sets or retrieves whether to display the evaluation option
        /// </summary>
        [Category("Quick License Manager"),
        Description("Displays a radio button to allow the user to select whether to enter a license key or evaluate the software.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEvaluationVisible {
		      get { return basePropsUI.EvaluationVisible; }
			set 
			{
				// Hidden option: both radio buttons go away and the key group is always shown.
				// Shown option: the group and the radio checks follow QlmEvaluationTrialChecked.
				basePropsUI.EvaluationVisible = value;
                if(value == false)
				{
                    this._rbEvaluate.Visible = false;
                    this._rbHaveKey.Visible = false;
                    this._groupBoxEvaluation.Visible = true;
				}
				else
				{
                    this._rbEvaluate.Visible = true;
                    this._rbHaveKey.Visible = true;
                    this._groupBoxEvaluation.Visible = !this.QlmEvaluationTrialChecked;
                    // Setting Checked fires the radio handlers, which at run time refresh the
                    // display and raise QlmEvaluate.
                    this._rbHaveKey.Checked = !this.QlmEvaluationTrialChecked;
                    this._rbEvaluate.Checked = this.QlmEvaluationTrialChecked;
				}
                // Positions are recomputed for whichever controls are now visible.
                ArrangeControls();
			}
        }


        /// <summary>
        /// Sets or retrieves whether the trial option will be checked by default.
        /// </summary>
        [Category("Quick License Manager"),
        Description("Determines if the evaluation option is checked by default.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEvaluationTrialChecked 
        {
            set
            {
               // Stored first, because handlers fired by the two Checked assignments below read it
               // back.
               basePropsUI.EvaluationTrialChecked = value;
               this._rbEvaluate.Checked = value;
               this._rbHaveKey.Checked = !value;
            }
            get {  return basePropsUI.EvaluationTrialChecked;   }
        }

        /// <summary>
        /// Sets or retrieves the license key to use when the evaluation option is selected.
        /// </summary>
        [Category("Quick License Manager"),
        Description("Specifies the license key to use when the evaluation option is selected")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationLicenseKey 
        {
             set
             {
                // Also puts the unformatted key in the license key box, which fires TextChanged
                // and so validates it.
                baseProps.QlmEvaluationLicenseKey = value;
                try
                {
			        // The box may not exist yet when the designer sets this property, so failures
			        // are ignored.
			        this._txtLicenseKey.Text = value;
                }
                catch{}
            }
            get { return baseProps.QlmEvaluationLicenseKey; }
        }
        
        /// <summary>
        /// Sets or retrieves the text to use for the evaluation radio button if the user has a license key.
        /// </summary>
        [Category("Quick License Manager"),
        Description("Specifies the text to display for the evaluation option if the user has a license key.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationHaveKeyRadioButtonText 
        {
            set
            {
                 basePropsUI.EvaluationHaveKeyRadioButtonText = value;
			     this._rbHaveKey.Text = value;
            }
            get { return basePropsUI.EvaluationHaveKeyRadioButtonText; } 
        }

        /// <summary>
        /// Sets or retrieves the text to use for the evaluation radio button if the user does not have a license key and wants to evaluate.
        /// </summary>
        [Category("Quick License Manager"),
        Description("Specifies the text to display for the evaluation option if the user does not have a license key and wants to evaluate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationTrialRadioButtonText 
        {
            set
            {
				basePropsUI.EvaluationTrialRadioButtonText = value;
			    this._rbEvaluate.Text = value;
            }
            get { return basePropsUI.EvaluationTrialRadioButtonText; }
        }

        /// <summary>
        /// Sets or retrieves the help text to use for the evaluation option if the user does not have a license key and wants to evaluate.
        /// </summary>
        [Category("Quick License Manager"),
        Description("Specifies the help text to display for the evaluation option if the user does not have a license key and wants to evaluate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationTrialHelpText 
        {
            set
            {
                basePropsUI.EvaluationTrialHelpText = value;
                // The help text is shown at once; UpdateDisplay shows it again whenever the
                // evaluate option is chosen.
                this._lblDisplay.Text = value;
            }
		get { return basePropsUI.EvaluationTrialHelpText; }
        }
        #endregion

        #region public properties - QLM UI
        /// <summary>
        /// 		Sets or retrieves the background color of the web UI control.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Background color of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color QlmFormBackColor 
        {
            set
            {
                try
                {
					// Written to the panel itself, which also makes it the first color of the
					// proxy dialog.
					this._mainPanel.BackColor = value;
                }
                catch{}
            }
            get{ return this._mainPanel.BackColor; }
        }

        /// <summary>
        /// 		Sets or retrieves the second background color of the
        ///		web UI control.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Second Background color to display a gradient color on the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color QlmFormBackColor2 
        {
            set
            {
                try
                {
					this._mainPanel.BackColor2 = value;
                }
                catch{}
            }
            get{ return this._mainPanel.BackColor2; }
        } 

        /// <summary>
        /// 		Sets or retrieves whether the close button is visible or not.
        /// </summary>
        ///<value>True- Close button is Visible or False- invisible</value>
        [Category("Quick License Manager Web UI"),
        Description("Show the Close button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmCloseButtonVisible 
        {
			set
			{
                try{this._btnClose.Visible = value;}catch{}
			}
			// Reports Control.Visible, which is also false while any parent is hidden;
			// ArrangeControls uses it to place the activate button.
			get{return this._btnClose.Visible;}
        }

        /// <summary>
        /// 		Sets or retrieves whether the Proxy button is visible or not.
        /// </summary>
        ///<value>True- Proxy Settings Button is Visible or False- invisible</value>
        [Category("Quick License Manager Web UI"),
        Description("Show the Proxy Settings button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmProxyButtonVisible 
        {
			set
			{
                try{this._btnProxy.Visible = value;}catch{}
			}
			get{return this._btnProxy.Visible;}
        }

        #endregion

        #region compiled dll properties
        /// <summary>
        ///		Encryption key used by the product.
        /// </summary>
        /// <remarks>
        ///		This key is for legacy purposes and is no longer required for QLM version 5 or higher.
        /// </remarks>
        [Category("Quick License Manager"),
        Description("Encryption key associated to the product. Not required for QLM version 5 or higher.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEncryptionKey
        {
            set{baseProps.QlmEncryptionKey = value;}
            get{return baseProps.QlmEncryptionKey;}
        }

        /// <summary>
        ///		Product GUID used when using a floating license key or if the license key was created with  QLM version 6 or higher.
        /// </summary>
        /// <remarks>
        ///		For QLM, the product GUID is available in the License Administrator Define Products utility.
        /// </remarks>
        [Category("Quick License Manager"),
        Description("GUID associated to the product. The GUID can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        System.Xml.Serialization.XmlIgnore]        
        public string QlmGUID
        {
            // Kept out of XML serialization, but still saved by the designer.
            set{baseProps.QlmGUID = value;}
            get{return baseProps.QlmGUID;}
        }

        /// <summary>
        /// 		Sets or retrieves the background color of the header of the
        ///		web UI control.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Background color to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color QlmHeaderBackColor 
        {
            set
            {
                try
                {
					// Kept in basePropsUI, not applied to headerPanel3 here, unlike the form
					// colors, which are written straight to the main panel.
					basePropsUI.HeaderBackColor = value;
                }
                catch{}
            }
            get{ return basePropsUI.HeaderBackColor; }
        } 

        /// <summary>
        /// 		Sets or retrieves the second background color of the header of the
        ///		web UI control.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Second Background color to display a gradient color on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color QlmHeaderBackColor2 
        {
            set
            {
                try
                {
					basePropsUI.HeaderBackColor2 = value;
                }
                catch{}
            }
            get{ return basePropsUI.HeaderBackColor2; }
        }


        /// <summary>
        ///		Type of license supported
        /// </summary>
		[Category("Quick License Manager"),
        Description("Type of license key.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public LicenseType QlmLicenseType
        {
			set{baseProps.QlmLicenseType = value;}
			get{return baseProps.QlmLicenseType;}
        }

        /// <summary>
        ///		Font to use on the band that contains the logo.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Font to use on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Font QlmLogoFont  
        {
			set
			{
				basePropsUI.LogoFont = value;
			}
            get{return basePropsUI.LogoFont;}
        } 

        /// <summary>
        /// 		Sets or retrieves the image of the web UI control.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Image to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Image QlmLogoImage
        {
            set
            {
                try
                {
					basePropsUI.LogoImage = value;
                }
				catch {}
            }
            get{return basePropsUI.LogoImage;}
        }

        /// <summary>
        ///		Text to display on the band that contains the logo.
        /// </summary>
        [Category("Quick License Manager Web UI"),
        Description("Text to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmLogoText
        {
            set
            {
                basePropsUI.LogoText = value;
            }
            get{return basePropsUI.LogoText;}
        }
        
        /// <summary>
        /// Major version number.
        /// </summary>
        /// <remarks>
        ///		This version number is used when creating the license key to identify a major release to releases.
        /// </remarks>
		[Category("Quick License Manager"),
        Description("Major version of the product. The major version can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmMajorVersion
        {
			set{baseProps.QlmMajorVersion = value;}
			get{return baseProps.QlmMajorVersion;}
        }

        /// <summary>
        /// Minor version number.
        /// </summary>
        /// <remarks>
        ///		This version number is used when creating the license key to identify a minor release to releases.
        /// </remarks>
		[Category("Quick License Manager"),
        Description("Minor version of the product. The minor version can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmMinorVersion
        {
			set{baseProps.QlmMinorVersion = value;}
			get{return baseProps.QlmMinorVersion;}
        }

        /// <summary>
        /// Product ID defined in the license key.
        /// </summary>
        /// <remarks>
        ///		This product ID can also be found in the License Admin tool when you view license key information or in the Define Products form itself.
        /// </remarks>
		[Category("Quick License Manager"),
        Description("ID associated to the product. The product ID can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmProductID
        {
 			set{baseProps.QlmProductID = value;}
			get{return baseProps.QlmProductID;}
        }

        /// <summary>
        /// License administrator product name.
        /// </summary>
        /// <value>The name of the product.</value>
		[Category("Quick License Manager"),
        Description("Name of the product.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmProductName
        {
			set{baseProps.QlmProductName = value;}
			get{return baseProps.QlmProductName;}
        }
        /// <summary>
        /// QLM public key.
        /// </summary>
        /// <remarks>
        ///		This key is for backwards compatibility purposes only and is no longer required for QLM version 5 or higher.
        /// </remarks>
        [Category("Quick License Manager"),
        Description("Public Key. The public key can be found in the Keys tab on the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string QlmPublicKey
        {
 			set{baseProps.QlmPublicKey = value;}
			get{return baseProps.QlmPublicKey;}
        }

		/// <summary>
		///		Where license keys are stored on a machine.
		/// </summary>
		/// <remarks>
		///		Note that this does not apply to trial licenses.  By default, trial licenses are always stored in the
		///		registry.  To override the default location where trial licenses are stored, use the QlmOverrideKeyStoreLocation
		///		property.
		/// </remarks>
		[Category("Quick License Manager"),
        Description("Location where to store the license keys. Keys can be stored in a file on the end user system or in the registry.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public QlmLicenseLib.EStoreKeysTo QlmStoreKeysLocation
		{
			set{baseProps.QlmStoreKeysLocation = value;}
			get{return baseProps.QlmStoreKeysLocation;}
		}

		/// <summary>
		///		Registry key used to store license keys.
		/// </summary>
		/// <remarks>
		///		Change the default registry key where QLM stores license key information.  This is strictly for permanent
		///		licenses and does not affect trial licenses.  If you want to change where trial license information is stored,
		///		use the QlmOverrideKeyStoreLocation property.
		/// </remarks>
		[Category("Quick License Manager"),
        Description("Change the default registry key where QLM stores license key information. This is strictly for permanent licenses and does not affect trial licenses.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmOverrideKeyStoreRegistry
		{
			set{baseProps.QlmOverrideKeyStoreRegistry = value;}
			get{return baseProps.QlmOverrideKeyStoreRegistry;}
		}

		/// <summary>
		///		Defines if evaluation information will be stored per user or per machine.
		/// </summary>
		[Category("Quick License Manager"),
        Description("Option to specify whether evaluation information will be stored per user or per machine.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEvaluationPerUser
		{
			set{baseProps.QlmEvaluationPerUser = value;}
			get{return baseProps.QlmEvaluationPerUser;}
		}

        /// <summary>
        ///		Defines if regular license keys will be stored per user or per machine or both.
        /// </summary>
        /// <remarks>
        ///		 If keys are stored per user or per machine, validating the license key will look in either location.  Otherwise,
        ///		 if this property is set to true, a license key can be activated by any user of this machine.
        /// </remarks>
        [Category("Quick License Manager"),
        Description("Option to specify whether the keys will be stored per user, per machine or both.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public QlmLicenseLib.EStoreKeysOptions QlmStoreKeysOptions
		{
			set{baseProps.QlmStoreKeysOptions = value;}
			get{return baseProps.QlmStoreKeysOptions;}
        }

		/// <summary>
		///		If a license key is stored at the user level and the machine level, will the machine level key be favored
		///		over the user level key.
		/// </summary>
		[Category("Quick License Manager"),
        Description("If a license key is stored both at the user level and the machine level, set this property to true to favor the key stored at the machine level.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmFavorMachineLevelLicenseKey
		{
			set{baseProps.QlmFavorMachineLevelLicenseKey = value;}
			get{return baseProps.QlmFavorMachineLevelLicenseKey;}
		}

		/// <summary>
		///		Option to validate whether the QLM DLL is a certified release.
		/// </summary>
		[Category("Quick License Manager"),
        Description("Validate the certificate of the QLM DLL.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmValidateCertificate
		{
			set{baseProps.QlmValidateCertificate = value;}
			get{return baseProps.QlmValidateCertificate;}
		}
		/// <summary>
        /// 		Version of the QLM engine to use when creating the license key.
        /// </summary>
        /// <remarks>
        ///		New features of the QLM engine are associated with a version.  When creating license keys, you can specify the version of the
        ///		engine.  For example, if you select '5' then the license key will not contain any information available is versions 6 or greater.
        ///		By default, this version number is set to the version it was created with.
        /// </remarks>
        [Category("Quick License Manager"),
        Description("Version of QLM Engine used to create license keys.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmVersion
        {
 			set{baseProps.QlmVersion = value;}
			get{return baseProps.QlmVersion;}
        }

		/// <summary>
		/// 		Encryption key used to communicate with your License Server.
		/// </summary>
        [Category("Quick License Manager"),
        Description("Key used to encrypt communication with the QLM License Server. The communication encryption key can be found in the Manage Keys tab in the Sites options.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmCommunicationEncryptionKey
        {
			set{baseProps.QlmCommunicationEncryptionKey = value;}
			get{return baseProps.QlmCommunicationEncryptionKey;}
        }

        /// <summary>
		///		URL to License Server
		/// </summary>
        [Category("Quick License Manager"),
        Description("URL to the QLM License Server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmWebServiceUrl
        {
			set{baseProps.QlmWebServiceUrl = value;}
			get{return baseProps.QlmWebServiceUrl;}
        }
        /// <summary>
        ///		Option to specify whether QLM supports computer IDs with multibyte strings.
        /// </summary>
        /// <remarks>
        ///		 This option is set automatically by the QLM UI components.
        /// </remarks>
        [Category("Quick License Manager"),
        Description("Option to support computer IDs with multibyte strings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEnableMultiByte
        {
			set{baseProps.QlmEnableMultiByte = value;}
			get{return baseProps.QlmEnableMultiByte;}
        }

        #endregion

        #endregion // public properties - QLM

        private void RbHaveKeyCheckedChanged(object sender, System.EventArgs e)
        {
            if(this.DesignMode)
            {
                return;
            }
            // Refreshes the status display for the newly chosen option, but not in the designer.
            UpdateDisplay();
        }

        private void RbEvaluateCheckedChanged(object sender, System.EventArgs e)
        {
            // Layout is redone even in the designer so the form shows the right arrangement; the
            // license checks and the event run only at run time.
            ArrangeControls();
            if(this.DesignMode == false)
            {
                UpdateDisplay();
                OnQlmEvaluate(sender, e);
            }
        }

        private void UpdateDisplay()
        {
            // Clears the old status before choosing which key to validate.
            this._pictureBox1.Image = null;
            this._picError.Image = null;
            this._lblDisplay.Text = string.Empty;

            // The help text appears only when the evaluate option is both shown and checked.
            if(this._rbEvaluate.Visible)
            {
                if(this._rbEvaluate.Checked)
                {
                    this._lblDisplay.Text = this.QlmEvaluationTrialHelpText;
                }
            }
            else
            {
                this._lblDisplay.Text = string.Empty;
            }

            string sKey = string.Empty;
            // Key choice order: the evaluation key when evaluate is checked and a key is set, else
            // the computer key box, else the license key box. Example: evaluate unchecked,
            // computer key box empty, so the typed license key is validated.
            if(this._rbEvaluate.Checked && string.IsNullOrEmpty(this.QlmEvaluationLicenseKey) == false)
            {
                sKey = FormatLicenseKey(this.QlmEvaluationLicenseKey);
            }
            else if(string.IsNullOrEmpty(this._txtLicenseInformation.Text) == false)
            {
                sKey = this._txtLicenseInformation.Text;
            }
            else
            {
                sKey = this._txtLicenseKey.Text;
            }

            // Validated with updateStatus true, so the label and large image show the result.
            ValidateLicenseKey(sKey.Trim(), true, true);
        }

        private void ArrangeControls()
        {
            // Controls are stacked top to bottom with a 10 pixel gap between them.
            int spacing = 10;
            int top = 0;

            if(this.QlmEvaluationVisible)
            {
                this._rbEvaluate.Visible = true;
                this._rbHaveKey.Visible = true;

                // Example with have-key checked, have-key bottom 40, group height 150, evaluate
                // height 20, button height 25: group top 50, evaluate top 210, buttons top 250,
                // header top 285.
                if(this._rbHaveKey.Checked)
                {
                    this._groupBoxEvaluation.Visible = true;
                    this._groupBoxEvaluation.Top = this._rbHaveKey.Bottom + spacing;
                    top = this._groupBoxEvaluation.Top + this._groupBoxEvaluation.Height + spacing;
                    this._rbEvaluate.Top = top;
                    top += this._rbEvaluate.Height + spacing;
                }
                else
                {
                    // With evaluate checked, the key group is hidden and the evaluate button sits
                    // directly under the have-key button.
                    this._groupBoxEvaluation.Visible = false;
                    top = this._rbHaveKey.Bottom + spacing;
                    this._rbEvaluate.Top = top;
                    top += this._rbEvaluate.Height + spacing;
                }

                top += spacing;
                this._btnProxy.Top = top;
                this._btnClose.Top = top;
                this._btnGenerateLicense.Top = top;
                top += this._btnGenerateLicense.Height + spacing;
                this.headerPanel3.Top = top;
            }
            else
            {
                // Without the evaluation option, the key group starts at the top and the buttons
                // follow it, with two gaps after the group.
                this._rbEvaluate.Visible = false;
                this._rbHaveKey.Visible = false;
                this._groupBoxEvaluation.Visible = true;
                this._groupBoxEvaluation.Top = 0;
                top = this._groupBoxEvaluation.Height + spacing;
                top += spacing;
                this._btnProxy.Top = top;
                this._btnClose.Top = top;
                this._btnGenerateLicense.Top = top;
                top += this._btnGenerateLicense.Height + spacing;
                this.headerPanel3.Top = top;
            }

            // With the close button shown, the activate button sits 10 pixels to its left.
            // Example: close at left 300, activate width 80 gives 210. Otherwise the activate
            // button takes the close button's place.
            if(this.QlmCloseButtonVisible)
            {
                this._btnGenerateLicense.Left = this._btnClose.Left - 10 - this._btnGenerateLicense.Width;
                return;
            }
            this._btnGenerateLicense.Left = this._btnClose.Left;
        }

        private void QlmWebBasicActivationControlVisibleChanged(object sender, System.EventArgs e)
        {
            // At run time, on becoming visible after a property such as the computer id changed,
            // the license is rebuilt and the stored data reloaded.
            if(this.DesignMode == false)
            {
                if(this.Visible)
                {
                    if(baseProps.LicenseDirty)
                    {
                        baseProps.InitializeLicense();
                        // LoadData does not use its sender and event arguments, so nulls are
                        // passed.
                        LoadData(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Trims the key, then splits it into groups when formatting is enabled; key must not be
        /// null, since Trim is called on it.
        /// </summary>
        private string FormatLicenseKey(string key)
        {
            if(baseProps.QlmFormatLicenseKey)
            {
                return QlmLicense.FormatLicenseKey(key.Trim(), baseProps.QlmFormatLicenseKeyGroupSize, baseProps.QlmFormatLicenseKeyMaxGroupSize);
            }
            return key.Trim();
        }

        /// <summary>
        /// The components container also disposes the image lists, tooltip and error provider;
        /// child controls are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the key fields sit in the group box, which sits with the
        /// buttons, radio buttons and header in the main panel, and the header holds the label and
        /// large image. Resource and image key names come from StringTable lookups, and the image
        /// list keys set here are the ones the status code looks up. Only _rbOffline gets a
        /// CheckedChanged handler, and the have-key and online buttons start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmWebBasicActivationControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._picError = new System.Windows.Forms.PictureBox();
            this._rbEvaluate = new System.Windows.Forms.RadioButton();
            this._rbHaveKey = new System.Windows.Forms.RadioButton();
            this._label1 = new System.Windows.Forms.Label();
            this._label2 = new System.Windows.Forms.Label();
            this._txtComputerId = new System.Windows.Forms.TextBox();
            this._txtLicenseInformation = new System.Windows.Forms.TextBox();
            this._pictureBox1 = new System.Windows.Forms.PictureBox();
            this._lblDisplay = new System.Windows.Forms.Label();
            this._rbOnline = new System.Windows.Forms.RadioButton();
            this._rbOffline = new System.Windows.Forms.RadioButton();
            this._txtLicenseKey = new System.Windows.Forms.TextBox();
            this._label4 = new System.Windows.Forms.Label();
            this._groupBoxEvaluation = new System.Windows.Forms.GroupBox();
            this._mainPanel = new GradientPanel();
            this.headerPanel3 = new GradientPanel();
            this._btnGenerateLicense = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnProxy = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this._pictureBox2 = new System.Windows.Forms.PictureBox();
            this._label3 = new System.Windows.Forms.Label();
            this._errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._picError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox1)).BeginInit();
            this._groupBoxEvaluation.SuspendLayout();
            this._mainPanel.SuspendLayout();
            this.headerPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(145325))));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, StringTable.GetString2(163813));
            this.imageList1.Images.SetKeyName(1, StringTable.GetString2(163753));
            this.imageList1.Images.SetKeyName(2, StringTable.GetString2(145697));
            this.imageList1.Images.SetKeyName(3, StringTable.GetString2(163741));
            this.imageList1.Images.SetKeyName(4, StringTable.GetString2(145367));
            this.imageList1.Images.SetKeyName(5, StringTable.GetString2(163716));
            this.imageList1.Images.SetKeyName(6, StringTable.GetString2(162963));
            this.imageList1.Images.SetKeyName(7, StringTable.GetString2(145299));
            this.imageList1.Images.SetKeyName(8, StringTable.GetString2(162843));
            this.imageList1.Images.SetKeyName(9, StringTable.GetString2(145391));
            this.imageList1.Images.SetKeyName(10, StringTable.GetString2(163308));
            this.imageList1.Images.SetKeyName(11, StringTable.GetString2(157986));
            this.imageList1.Images.SetKeyName(12, StringTable.GetString2(145286));
            // 
            // _picError
            // 
            resources.ApplyResources(this._picError, StringTable.GetString2(157962));
            this._errorProvider1.SetError(this._picError, resources.GetString(StringTable.GetString2(157424)));
            this._errorProvider1.SetIconAlignment(this._picError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(157215)))));
            this._errorProvider1.SetIconPadding(this._picError, ((int)(resources.GetObject(StringTable.GetString2(157695)))));
            this._picError.Name = StringTable.GetString2(157962);
            this._picError.TabStop = false;
            this.toolTip1.SetToolTip(this._picError, resources.GetString(StringTable.GetString2(157512)));
            // 
            // _rbEvaluate
            // 
            resources.ApplyResources(this._rbEvaluate, StringTable.GetString2(157490));
            this._errorProvider1.SetError(this._rbEvaluate, resources.GetString(StringTable.GetString2(163352)));
            this._errorProvider1.SetIconAlignment(this._rbEvaluate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(163338)))));
            this._errorProvider1.SetIconPadding(this._rbEvaluate, ((int)(resources.GetObject(StringTable.GetString2(160824)))));
            this._rbEvaluate.Name = StringTable.GetString2(157490);
            this.toolTip1.SetToolTip(this._rbEvaluate, resources.GetString(StringTable.GetString2(161233)));
            this._rbEvaluate.UseVisualStyleBackColor = true;
            this._rbEvaluate.CheckedChanged += new System.EventHandler(this.RbEvaluateCheckedChanged);
            // 
            // _rbHaveKey
            // 
            resources.ApplyResources(this._rbHaveKey, StringTable.GetString2(161195));
            this._rbHaveKey.Checked = true;
            this._errorProvider1.SetError(this._rbHaveKey, resources.GetString(StringTable.GetString2(161190)));
            this._errorProvider1.SetIconAlignment(this._rbHaveKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(161166)))));
            this._errorProvider1.SetIconPadding(this._rbHaveKey, ((int)(resources.GetObject(StringTable.GetString2(161109)))));
            this._rbHaveKey.Name = StringTable.GetString2(161195);
            this._rbHaveKey.TabStop = true;
            this.toolTip1.SetToolTip(this._rbHaveKey, resources.GetString(StringTable.GetString2(230555)));
            this._rbHaveKey.UseVisualStyleBackColor = true;
            this._rbHaveKey.CheckedChanged += new System.EventHandler(this.RbHaveKeyCheckedChanged);
            // 
            // _label1
            // 
            resources.ApplyResources(this._label1, StringTable.GetString2(237115));
            this._errorProvider1.SetError(this._label1, resources.GetString(StringTable.GetString2(236738)));
            this._errorProvider1.SetIconAlignment(this._label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(235891)))));
            this._errorProvider1.SetIconPadding(this._label1, ((int)(resources.GetObject(StringTable.GetString2(236580)))));
            this._label1.Name = StringTable.GetString2(237115);
            this.toolTip1.SetToolTip(this._label1, resources.GetString(StringTable.GetString2(237566)));
            // 
            // _label2
            // 
            resources.ApplyResources(this._label2, StringTable.GetString2(236754));
            this._errorProvider1.SetError(this._label2, resources.GetString(StringTable.GetString2(236592)));
            this._errorProvider1.SetIconAlignment(this._label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(236643)))));
            this._errorProvider1.SetIconPadding(this._label2, ((int)(resources.GetObject(StringTable.GetString2(241359)))));
            this._label2.Name = StringTable.GetString2(236754);
            this.toolTip1.SetToolTip(this._label2, resources.GetString(StringTable.GetString2(238189)));
            // 
            // _txtComputerId
            // 
            resources.ApplyResources(this._txtComputerId, StringTable.GetString2(238138));
            this._txtComputerId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._errorProvider1.SetError(this._txtComputerId, resources.GetString(StringTable.GetString2(238108)));
            this._errorProvider1.SetIconAlignment(this._txtComputerId, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(237751)))));
            this._errorProvider1.SetIconPadding(this._txtComputerId, ((int)(resources.GetObject(StringTable.GetString2(242725)))));
            this._txtComputerId.Name = StringTable.GetString2(238138);
            this.toolTip1.SetToolTip(this._txtComputerId, resources.GetString(StringTable.GetString2(243167)));
            // 
            // _txtLicenseInformation
            // 
            resources.ApplyResources(this._txtLicenseInformation, StringTable.GetString2(162515));
            this._txtLicenseInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._errorProvider1.SetError(this._txtLicenseInformation, resources.GetString(StringTable.GetString2(163137)));
            this._errorProvider1.SetIconAlignment(this._txtLicenseInformation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(163085)))));
            this._errorProvider1.SetIconPadding(this._txtLicenseInformation, ((int)(resources.GetObject(StringTable.GetString2(162537)))));
            this._txtLicenseInformation.Name = StringTable.GetString2(162515);
            this.toolTip1.SetToolTip(this._txtLicenseInformation, resources.GetString(StringTable.GetString2(162432)));
            // 
            // _pictureBox1
            // 
            resources.ApplyResources(this._pictureBox1, StringTable.GetString2(162364));
            this._pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this._errorProvider1.SetError(this._pictureBox1, resources.GetString(StringTable.GetString2(162359)));
            this._errorProvider1.SetIconAlignment(this._pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(162808)))));
            this._errorProvider1.SetIconPadding(this._pictureBox1, ((int)(resources.GetObject(StringTable.GetString2(160916)))));
            this._pictureBox1.Name = StringTable.GetString2(162364);
            this._pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this._pictureBox1, resources.GetString(StringTable.GetString2(161070)));
            // 
            // _lblDisplay
            // 
            resources.ApplyResources(this._lblDisplay, StringTable.GetString2(161032));
            this._lblDisplay.BackColor = System.Drawing.Color.Transparent;
            this._errorProvider1.SetError(this._lblDisplay, resources.GetString(StringTable.GetString2(161028)));
            this._errorProvider1.SetIconAlignment(this._lblDisplay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(160500)))));
            this._errorProvider1.SetIconPadding(this._lblDisplay, ((int)(resources.GetObject(StringTable.GetString2(160319)))));
            this._lblDisplay.Name = StringTable.GetString2(161032);
            this.toolTip1.SetToolTip(this._lblDisplay, resources.GetString(StringTable.GetString2(160759)));
            // 
            // _rbOnline
            // 
            resources.ApplyResources(this._rbOnline, StringTable.GetString2(145547));
            this._rbOnline.Checked = true;
            this._errorProvider1.SetError(this._rbOnline, resources.GetString(StringTable.GetString2(160681)));
            this._errorProvider1.SetIconAlignment(this._rbOnline, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(233386)))));
            this._errorProvider1.SetIconPadding(this._rbOnline, ((int)(resources.GetObject(StringTable.GetString2(145573)))));
            this._rbOnline.Name = StringTable.GetString2(145547);
            this._rbOnline.TabStop = true;
            this.toolTip1.SetToolTip(this._rbOnline, resources.GetString(StringTable.GetString2(145541)));
            this._rbOnline.UseVisualStyleBackColor = true;
            // 
            // _rbOffline
            // 
            resources.ApplyResources(this._rbOffline, StringTable.GetString2(145527));
            this._errorProvider1.SetError(this._rbOffline, resources.GetString(StringTable.GetString2(145505)));
            this._errorProvider1.SetIconAlignment(this._rbOffline, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(145464)))));
            this._errorProvider1.SetIconPadding(this._rbOffline, ((int)(resources.GetObject(StringTable.GetString2(145437)))));
            this._rbOffline.Name = StringTable.GetString2(145527);
            this.toolTip1.SetToolTip(this._rbOffline, resources.GetString(StringTable.GetString2(145411)));
            this._rbOffline.UseVisualStyleBackColor = true;
            this._rbOffline.CheckedChanged += new System.EventHandler(this.rbOnline_CheckedChanged);
            // 
            // _txtLicenseKey
            // 
            resources.ApplyResources(this._txtLicenseKey, StringTable.GetString2(233362));
            this._txtLicenseKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._errorProvider1.SetError(this._txtLicenseKey, resources.GetString(StringTable.GetString2(233258)));
            this._errorProvider1.SetIconAlignment(this._txtLicenseKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(233238)))));
            this._errorProvider1.SetIconPadding(this._txtLicenseKey, ((int)(resources.GetObject(StringTable.GetString2(231012)))));
            this._txtLicenseKey.Name = StringTable.GetString2(233362);
            this.toolTip1.SetToolTip(this._txtLicenseKey, resources.GetString(StringTable.GetString2(230912)));
            this._txtLicenseKey.TextChanged += new System.EventHandler(this.TxtLicenseKeyTextChanged);
            // 
            // _label4
            // 
            resources.ApplyResources(this._label4, StringTable.GetString2(231234));
            this._errorProvider1.SetError(this._label4, resources.GetString(StringTable.GetString2(231184)));
            this._errorProvider1.SetIconAlignment(this._label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(230596)))));
            this._errorProvider1.SetIconPadding(this._label4, ((int)(resources.GetObject(StringTable.GetString2(235802)))));
            this._label4.Name = StringTable.GetString2(231234);
            this.toolTip1.SetToolTip(this._label4, resources.GetString(StringTable.GetString2(235227)));
            // 
            // _groupBoxEvaluation
            // 
            resources.ApplyResources(this._groupBoxEvaluation, StringTable.GetString2(235182));
            this._groupBoxEvaluation.Controls.Add(this._rbOnline);
            this._groupBoxEvaluation.Controls.Add(this._rbOffline);
            this._groupBoxEvaluation.Controls.Add(this._label4);
            this._groupBoxEvaluation.Controls.Add(this._txtComputerId);
            this._groupBoxEvaluation.Controls.Add(this._txtLicenseKey);
            this._groupBoxEvaluation.Controls.Add(this._label1);
            this._groupBoxEvaluation.Controls.Add(this._txtLicenseInformation);
            this._groupBoxEvaluation.Controls.Add(this._picError);
            this._groupBoxEvaluation.Controls.Add(this._label2);
            this._errorProvider1.SetError(this._groupBoxEvaluation, resources.GetString(StringTable.GetString2(243112)));
            this._groupBoxEvaluation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._errorProvider1.SetIconAlignment(this._groupBoxEvaluation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(242360)))));
            this._errorProvider1.SetIconPadding(this._groupBoxEvaluation, ((int)(resources.GetObject(StringTable.GetString2(242320)))));
            this._groupBoxEvaluation.Name = StringTable.GetString2(235182);
            this._groupBoxEvaluation.TabStop = false;
            this.toolTip1.SetToolTip(this._groupBoxEvaluation, resources.GetString(StringTable.GetString2(248877)));
            // 
            // _mainPanel
            // 
            resources.ApplyResources(this._mainPanel, StringTable.GetString2(163211));
            this._mainPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this._mainPanel.BackColor2 = System.Drawing.Color.Gainsboro;
            this._mainPanel.BorderColor = System.Drawing.Color.White;
            this._mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._mainPanel.Controls.Add(this.headerPanel3);
            this._mainPanel.Controls.Add(this._groupBoxEvaluation);
            this._mainPanel.Controls.Add(this._btnGenerateLicense);
            this._mainPanel.Controls.Add(this._btnClose);
            this._mainPanel.Controls.Add(this._btnProxy);
            this._mainPanel.Controls.Add(this._rbHaveKey);
            this._mainPanel.Controls.Add(this._rbEvaluate);
            this._mainPanel.CornerRadius = 8;
            this._mainPanel.CornerCurveMode = CornerCurveMode.BottomRight_BottomLeft;
            this._errorProvider1.SetError(this._mainPanel, resources.GetString(StringTable.GetString2(160867)));
            this._mainPanel.GradientMode = LinearGradientMode.Vertical;
            this._errorProvider1.SetIconAlignment(this._mainPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(163285)))));
            this._errorProvider1.SetIconPadding(this._mainPanel, ((int)(resources.GetObject(StringTable.GetString2(163241)))));
            this._mainPanel.Name = StringTable.GetString2(163211);
            this.toolTip1.SetToolTip(this._mainPanel, resources.GetString(StringTable.GetString2(163178)));
            // 
            // headerPanel3
            // 
            resources.ApplyResources(this.headerPanel3, StringTable.GetString2(154463));
            this.headerPanel3.BackColor = System.Drawing.Color.White;
            this.headerPanel3.BackColor2 = System.Drawing.Color.LightSteelBlue;
            this.headerPanel3.BorderColor = System.Drawing.Color.White;
            this.headerPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerPanel3.Controls.Add(this._lblDisplay);
            this.headerPanel3.Controls.Add(this._pictureBox1);
            this.headerPanel3.CornerRadius = 8;
            this.headerPanel3.CornerCurveMode = CornerCurveMode.BottomRight_BottomLeft;
            this._errorProvider1.SetError(this.headerPanel3, resources.GetString(StringTable.GetString2(154359)));
            this.headerPanel3.ForeColor = System.Drawing.Color.Black;
            this.headerPanel3.GradientMode = LinearGradientMode.Vertical;
            this._errorProvider1.SetIconAlignment(this.headerPanel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(154500)))));
            this._errorProvider1.SetIconPadding(this.headerPanel3, ((int)(resources.GetObject(StringTable.GetString2(154343)))));
            this.headerPanel3.Name = StringTable.GetString2(154463);
            this.toolTip1.SetToolTip(this.headerPanel3, resources.GetString(StringTable.GetString2(154271)));
            // 
            // _btnGenerateLicense
            // 
            resources.ApplyResources(this._btnGenerateLicense, StringTable.GetString2(139411));
            this._errorProvider1.SetError(this._btnGenerateLicense, resources.GetString(StringTable.GetString2(154212)));
            this._errorProvider1.SetIconAlignment(this._btnGenerateLicense, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(154317)))));
            this._errorProvider1.SetIconPadding(this._btnGenerateLicense, ((int)(resources.GetObject(StringTable.GetString2(154295)))));
            this._btnGenerateLicense.Name = StringTable.GetString2(139411);
            this.toolTip1.SetToolTip(this._btnGenerateLicense, resources.GetString(StringTable.GetString2(139278)));
            this._btnGenerateLicense.UseVisualStyleBackColor = true;
            this._btnGenerateLicense.Click += new System.EventHandler(this._btnGenerateLicense_Click);
            // 
            // _btnClose
            // 
            resources.ApplyResources(this._btnClose, StringTable.GetString2(146011));
            this._errorProvider1.SetError(this._btnClose, resources.GetString(StringTable.GetString2(145964)));
            this._errorProvider1.SetIconAlignment(this._btnClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(145638)))));
            this._errorProvider1.SetIconPadding(this._btnClose, ((int)(resources.GetObject(StringTable.GetString2(145613)))));
            this._btnClose.Name = StringTable.GetString2(146011);
            this.toolTip1.SetToolTip(this._btnClose, resources.GetString(StringTable.GetString2(145588)));
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // _btnProxy
            // 
            resources.ApplyResources(this._btnProxy, StringTable.GetString2(235158));
            this._errorProvider1.SetError(this._btnProxy, resources.GetString(StringTable.GetString2(235080)));
            this._errorProvider1.SetIconAlignment(this._btnProxy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(233845)))));
            this._errorProvider1.SetIconPadding(this._btnProxy, ((int)(resources.GetObject(StringTable.GetString2(233815)))));
            this._btnProxy.Name = StringTable.GetString2(235158);
            this.toolTip1.SetToolTip(this._btnProxy, resources.GetString(StringTable.GetString2(233745)));
            this._btnProxy.UseVisualStyleBackColor = true;
            this._btnProxy.Click += new System.EventHandler(this.BtnProxyClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(241397))));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, StringTable.GetString2(145697));
            this.imageList2.Images.SetKeyName(1, StringTable.GetString2(145286));
            this.imageList2.Images.SetKeyName(2, StringTable.GetString2(145391));
            this.imageList2.Images.SetKeyName(3, StringTable.GetString2(145299));
            this.imageList2.Images.SetKeyName(4, StringTable.GetString2(145367));
            // 
            // _pictureBox2
            // 
            resources.ApplyResources(this._pictureBox2, StringTable.GetString2(249317));
            this._errorProvider1.SetError(this._pictureBox2, resources.GetString(StringTable.GetString2(249154)));
            this._errorProvider1.SetIconAlignment(this._pictureBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(247884)))));
            this._errorProvider1.SetIconPadding(this._pictureBox2, ((int)(resources.GetObject(StringTable.GetString2(248158)))));
            this._pictureBox2.Name = StringTable.GetString2(249317);
            this._pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this._pictureBox2, resources.GetString(StringTable.GetString2(248092)));
            // 
            // _label3
            // 
            resources.ApplyResources(this._label3, StringTable.GetString2(145772));
            this._errorProvider1.SetError(this._label3, resources.GetString(StringTable.GetString2(247541)));
            this._label3.ForeColor = System.Drawing.Color.Red;
            this._errorProvider1.SetIconAlignment(this._label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(145868)))));
            this._errorProvider1.SetIconPadding(this._label3, ((int)(resources.GetObject(StringTable.GetString2(145796)))));
            this._label3.Name = StringTable.GetString2(145772);
            this.toolTip1.SetToolTip(this._label3, resources.GetString(StringTable.GetString2(145752)));
            // 
            // _errorProvider1
            // 
            this._errorProvider1.ContainerControl = this;
            resources.ApplyResources(this._errorProvider1, StringTable.GetString2(145740));
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(145723))));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, StringTable.GetString2(145697));
            this.imageList3.Images.SetKeyName(1, StringTable.GetString2(145391));
            this.imageList3.Images.SetKeyName(2, StringTable.GetString2(145367));
            this.imageList3.Images.SetKeyName(3, StringTable.GetString2(145299));
            this.imageList3.Images.SetKeyName(4, StringTable.GetString2(145286));
            // 
            // QlmWebBasicActivationControl
            // 
            resources.ApplyResources(this, StringTable.GetString2(145247));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._mainPanel);
            this._errorProvider1.SetError(this, resources.GetString(StringTable.GetString2(151530)));
            this._errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.GetString2(148846)))));
            this._errorProvider1.SetIconPadding(this, ((int)(resources.GetObject(StringTable.GetString2(154947)))));
            this.Name = StringTable.GetString2(154933);
            this.toolTip1.SetToolTip(this, resources.GetString(StringTable.GetString2(154898)));
            this.Load += new System.EventHandler(this.QlmWebBasicActivationControlLoad);
            this.VisibleChanged += new System.EventHandler(this.QlmWebBasicActivationControlVisibleChanged);
            this.Controls.SetChildIndex(this._mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._picError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox1)).EndInit();
            this._groupBoxEvaluation.ResumeLayout(false);
            this._groupBoxEvaluation.PerformLayout();
            this._mainPanel.ResumeLayout(false);
            this._mainPanel.PerformLayout();
            this.headerPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
	#endregion
}
