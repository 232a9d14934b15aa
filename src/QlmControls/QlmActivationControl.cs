/*
 * Provides a WinForms control where the user enters a license key, chooses online or offline
 * activation, and sees the outcome as an icon, a tooltip and status text. LoadData fills the boxes
 * from stored keys, from a QlmReadKeys handler or from the evaluation key, and restores proxy
 * settings from an encrypted file. Key edits and Activate both run ValidateLicenseKey, which
 * records the engine's status in baseProps.QlmLicenseStatus and picks icons from its bits;
 * Activate then validates the machine license or falls back to ActivateOnline. Keys are stored
 * through StoreKeysEx unless a QlmWriteKeys handler takes over, and events report keys and status
 * to the host.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using QlmLicenseLib;
using System.Xml;

namespace QlmControls
{
    /// <summary>
    /// Gets baseProps (license engine and settings) and basePropsUI from QlmBaseControl. Most QLM
    /// properties below just forward to them, so those values are kept there and not in this
    /// control's fields.
    /// </summary>
    [ToolboxItem(false)]
    /// <summary>
    /// Class that allows you to enter a license key and computer key if the license
    /// is for a fixed computer.
    /// </summary>
    public class QlmActivationControl : QlmBaseControl
    {
        /// <summary>
        /// Delegate for the event QlmClose. The QlmClose event is triggered 
        /// when the user selects the "Close" button.
        /// </summary>
        public delegate void QlmCloseHandler();
        /// <summary>
        /// Delegate for the event QlmEvaluate.
        /// </summary>
        public delegate void QlmEvaluateHandler(object sender, EvaluateEventArgs args);
        /// <summary>
        /// Delegate for the event QlmActivate. The QlmActivate event is triggered 
        /// when the user selects the "Activate" button.
        /// </summary>
        public delegate void QlmActivateHandler(object sender, ActivateEventArgs args);
        /// <summary>
        /// Delegate for the event QlmOfflineActivationHandler. This event is triggered 
        /// when the user changes the "Offline" radio button.
        /// </summary>
        public delegate void QlmOfflineActivationHandler(object sender, ActivateEventArgs args);
        /// <summary>
        /// Delegate for the event QlmReadKeys. This event is triggered when the keys
        /// are loaded and allows the host to supply them.
        /// </summary>
        public delegate void QlmReadKeysHandler(object sender, ReadKeysEventArgs args);
        /// <summary>
        /// Delegate for the event QlmWriteKeys. This event is triggered when the keys
        /// must be stored and allows the host to store them.
        /// </summary>
        public delegate void QlmWriteKeysHandler(object sender, WriteKeysEventArgs args);

        //=====================================================

        public event QlmCloseHandler QlmClose;
        /// <summary>
        /// Raised at the end of Activate, after the outcome is shown. ActivateEventArgs carries the
        /// keys, computer ID, status text and status. The early returns for a missing license key,
        /// a missing computer key or an invalid offline key skip it.
        /// </summary>
        public event QlmActivateHandler QlmActivate;
        [Browsable(false)]
        public event QlmEvaluateHandler QlmEvaluate;
        /// <summary>
        /// Raised each time radioOffline's Checked state changes, in either direction, after the
        /// fields are enabled or disabled for the new mode.
        /// </summary>
        public event QlmOfflineActivationHandler QlmOfflineActivation;
        /// <summary>
        /// With any handler attached, LoadData takes the keys from the handler's ReadKeysEventArgs
        /// and does not call baseProps.license.ReadKeys. Both keys must come back non-null, because
        /// LoadData then reads activationKey.Trim() and computerKey.Length.
        /// </summary>
        public event QlmReadKeysHandler QlmReadKeys;
        /// <summary>
        /// With any handler attached, Activate and ActivateOnline pass the keys to it and skip
        /// StoreKeysEx, so no storage error is shown. LoadData then does not store the evaluation
        /// key at all.
        /// </summary>
        public event QlmWriteKeysHandler QlmWriteKeys;

        /// <summary>
        /// Container for the image lists, tooltip and error provider built in InitializeComponent;
        /// Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListAll;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Icons for pictureResult, looked up by key name. The names are assigned in
        /// InitializeComponent, and the keys used in ValidateLicenseKey, Activate and
        /// ActivateOnline are resolved against them.
        /// </summary>
        private System.Windows.Forms.ImageList imageListResult;
        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelComputerID;
        private System.Windows.Forms.Label labelComputerKey;
        /// <summary>
        /// Shows the resolved computer ID. EnableFields keeps it read-only in both modes.
        /// </summary>
        private System.Windows.Forms.TextBox keyComputerID;
        /// <summary>
        /// Computer key box. Activate clears it in online mode, ActivateOnline fills it with the
        /// key returned by the server, and offline activation requires the user to type it.
        /// </summary>
        private System.Windows.Forms.TextBox keyComputerKey;
        private System.Windows.Forms.PictureBox pictureResult;
        private System.Windows.Forms.Label labelResult;
        /// <summary>
        /// Icon and tooltip beside the license key box. Each validation updates them whatever the
        /// updateStatus flag is.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureActivateKey;
        /// <summary>
        /// Checked in InitializeComponent, so the control starts in online mode. Activate reads
        /// radioOnline.Checked to choose between the online and offline paths.
        /// </summary>
        private System.Windows.Forms.RadioButton radioOnline;
        /// <summary>
        /// Only this button's CheckedChanged is wired. Both buttons sit in groupBoxLicense, so
        /// checking radioOnline unchecks this one and still runs the handler.
        /// </summary>
        private System.Windows.Forms.RadioButton radioOffline;
        /// <summary>
        /// License key entry. Each text change runs ValidateLicenseKey through
        /// keyLicenseKey_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox keyLicenseKey;
        private System.Windows.Forms.Label labelLicenseKey;
        private System.Windows.Forms.GroupBox groupBoxLicense;
        /// <summary>
        /// Parent of the group box, the buttons and panelResult. Its two colors form a vertical
        /// gradient and are passed to the proxy settings dialog.
        /// </summary>
        private GradientPanel panelBackground;
        private System.Windows.Forms.Button buttonActivate;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonProxySettings;
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Panel holding labelResult and pictureResult. ArrangeControls places it under the button
        /// row, and QlmHeaderVisible shows or hides it.
        /// </summary>
        internal GradientPanel panelResult;
        /// <summary>
        /// Icons for pictureActivateKey. It uses the same five key names as imageListResult, in a
        /// different order.
        /// </summary>
        private System.Windows.Forms.ImageList imageListLicenseKey;
        /// <summary>
        /// Each glow wrapper contains one key text box. QlmGlowColor sets all three wrappers
        /// together.
        /// </summary>
        private QlmGlowTextBox glowLicenseKey;
        private QlmGlowTextBox glowComputerKey;
        private QlmGlowTextBox glowComputerID;

        /// <summary>
        /// Constructor
        /// </summary>
        public QlmActivationControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the child controls already exist when baseProps
            // is bound to this control.
            baseProps.OwnerControl = this;
        }

        //=====================================================
        // Events

        /// <summary>
        /// Event that is triggered when the user selects the "Activate" button.
        /// </summary>
        void buttonActivate_Click(object sender, EventArgs e)
        {
            // Activate is public and virtual, so a derived class's override also handles button
            // clicks.
            Activate(sender, e);
        }

        /// <summary>
        /// Event that is triggered when the control is loaded.
        /// </summary>
        void QlmActivationControl_Load(object sender, EventArgs e)
        {
            // At design time only a warning is shown and no keys are read or validated. The
            // refreshes and the layout below still run.
            if (DesignMode)
            {
                MessageBox.Show(this, Properties.Resources.DesignModeMessage, StringTable.GetString2(67798),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // LoadData puts the stored keys into the boxes. The designer-wired TextChanged
                // handler therefore validates the loaded license key. LoadData also sets
                // keyComputerID from ResolveComputerId.
                LoadData(sender, e);
                keyLicenseKey.TextChanged += new EventHandler(keyLicenseKey_TextChanged);
            }

            buttonActivate.Refresh();
            radioOffline.Refresh();
            radioOnline.Refresh();
            // The button layout depends on QlmCloseButtonVisible, so it is computed after the
            // refreshes, once the properties have been applied.
            ArrangeControls();
        }

        /// <summary>
        /// Event that is triggered when the user changes the activation mode.
        /// </summary>
        void radioOffline_CheckedChanged(object sender, EventArgs e)
        {
            // The fields are switched to the new mode before the host is told, so a handler sees
            // the boxes already enabled or disabled.
            EnableFields(radioOnline.Checked);
            OnQlmOfflineActivation(sender, e);
        }

        /// <summary>
        /// Event that is triggered when the user enters text on the license key textbox.
        /// </summary>
        void keyLicenseKey_TextChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            // Validate the license key
            ValidateLicenseKey(keyLicenseKey.Text, true, true);
        }

        /// <summary>
        /// Event that is triggered when the user selects the "Close" button. 
        /// </summary>
        void buttonClose_Click(object sender, EventArgs e)
        {
            // QlmCloseHandler takes no parameters, so OnQlmClose drops sender and e.
            OnQlmClose(sender, e);
        }

        /// <summary>
        /// Event that is triggered when the user selects the "Proxy Settings" button. 
        /// </summary>
        void buttonProxySettings_Click(object sender, EventArgs e)
        {
            // The proxy dialog is given the background's two gradient colors.
            ShowProxySettings(panelBackground.BackColor, panelBackground.BackColor2);
        }

        /// <summary>
        /// Event that is triggered when the user changes a key.
        /// </summary>
        void keyComputerKey_TextChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            RevalidateKeys();
        }

        /// <summary>
        /// Event that is triggered when the user asks to evaluate the product.
        /// </summary>
        void buttonEvaluate_Click(object sender, EventArgs e)
        {
            // The layout is arranged even in design mode; only validation and the event are
            // skipped there.
            ArrangeControls();
            if (!DesignMode)
            {
                RevalidateKeys();
                OnQlmEvaluate(sender, e);
            }
        }

        /// <summary>
        /// Event that is triggered when the visibility of the control changes.
        /// Reloads the keys if the computer ID was changed.
        /// </summary>
        void QlmActivationControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                if (Visible)
                {
                    // The QlmComputerID setter sets LicenseDirty. A changed computer ID therefore
                    // reinitializes the license and reloads the keys the next time the control
                    // becomes visible. LoadData gets a null sender and null args, and a
                    // QlmReadKeys handler receives them as they are.
                    if (baseProps.LicenseDirty)
                    {
                        baseProps.InitializeLicense();
                        LoadData(null, null);
                    }
                }
            }
        }

        //======================
        // External methods

        /// <summary>
        /// Validates the keys entered on the form and activates the license.
        /// </summary>
        public virtual void Activate(object sender, EventArgs e)
        {
            try
            {
                // Calls baseProps.InitializeLicense before anything else in this method reads
                // baseProps.license.
                baseProps.InitializeLicense();

                // The trimmed key is kept in the activationKey field. OnQlmActivate and
                // OnQlmWriteKeys later pass that field to their handlers.
                activationKey = keyLicenseKey.Text.Trim();

                // Validate the license key
                if (string.IsNullOrEmpty(activationKey))
                {
                    labelResult.Text = Properties.Resources.LicenseKeyRequired;
                    pictureResult.Image = imageListResult.Images[StringTable.GetString2(68061)];
                    toolTip.SetToolTip(pictureActivateKey, Properties.Resources.LicenseKeyRequired);
                    // Returning here also skips OnQlmActivate at the end of the method.
                    return;
                }

                // Validation uses ResolveComputerId, while the events report QlmComputerID, which
                // reads baseProps.ComputerId.
                string computerID = baseProps.ResolveComputerId();
                string lockedComputerKey = string.Empty;
                if (radioOnline.Checked)
                {
                    // Online mode throws away any typed computer key, so the machine license is
                    // checked with an empty computer key. If that fails, ActivateOnline fills the
                    // box from the server's reply.
                    keyComputerKey.Text = string.Empty;
                }
                else
                {
                    // Offline mode needs a computer key typed by the user, trimmed like the
                    // license key.
                    lockedComputerKey = keyComputerKey.Text.Trim();

                    // Validate the computer key
                    if (string.IsNullOrEmpty(lockedComputerKey))
                    {
                        labelResult.Text = Properties.Resources.ComputerKeyRequired;
                        pictureResult.Image = imageListResult.Images[StringTable.GetString2(68061)];
                        return;
                    }

                    // The license key is checked here, not the computer key, with
                    // allowInvalidVersion true. This also updates the icons. If the check fails
                    // but status bit 64 is set, activation goes on. Otherwise the method returns
                    // without raising QlmActivate.
                    if (!ValidateLicenseKey(activationKey, true, true))
                    {
                        int status = (int)baseProps.license.GetStatus();
                        if (!IsStatusSet(status, 64))
                        {
                            labelResult.Text = Properties.Resources.LicenseKeyInvalid;
                            return;
                        }
                    }
                }

                //---------------------
                // Validate the license
                string message = string.Empty;
                // Checks the license key against the computer key and the resolved ID. A non-empty
                // message returned in message replaces the default success text.
                if (baseProps.license.ValidateMachineLicenseEx(activationKey, lockedComputerKey, computerID, ref message))
                {
                    // Update status message on form with information
                    if (string.IsNullOrEmpty(message))
                        labelResult.Text = Properties.Resources.LicenseValid;
                    else
                        labelResult.Text = message;

                    pictureResult.Image = imageListResult.Images[StringTable.GetString2(68028)];
                    pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(68028)];

                    bool userStored = true;
                    bool machineStored = true;
                    string storeError = string.Empty;
                    // The stored computer key is the box's untrimmed text. In online mode it is
                    // empty, because the box was cleared above.
                    computerKey = keyComputerKey.Text;

                    if (QlmWriteKeys == null)
                    {
                        // A storage failure is shown only when the per-user store failed, or when
                        // the per-machine store failed and the options ask for more than per-user
                        // storage. Example: with EStoreKeysPerUser, a failed machine store and a
                        // successful user store show nothing.
                        if (!baseProps.license.StoreKeysEx(activationKey, computerKey, out userStored, out machineStored, out storeError))
                        {
                            if (!userStored || (!machineStored && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                            {
                                MessageBox.Show(this, storeError, StringTable.GetString2(67959),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        // A handler replaces StoreKeysEx completely. It receives activationKey and
                        // keyComputerKey.Text in WriteKeysEventArgs.
                        OnQlmWriteKeys(sender, e);
                    }

                    toolTip.SetToolTip(pictureActivateKey, Properties.Resources.LicenseValid);
                }
                else if (baseProps.license.IsActivationLicense(baseProps.license.LicenseType) && radioOnline.Checked)
                {
                    // If online activation is selected, activate through the license server
                    ActivateOnline();
                }
                else
                {
                    // Reached when the machine license fails and either the license is not an
                    // activation license or offline mode is selected. The engine's message follows
                    // the error text after a separator string.
                    labelResult.Text = string.Concat(Properties.Resources.ActivationError, StringTable.GetString2(67942), message);
                    pictureResult.Image = imageListResult.Images[StringTable.GetString2(68061)];
                    toolTip.SetToolTip(pictureActivateKey, Properties.Resources.ActivationError);
                }
            }
            catch (Exception ex)
            {
                // Update status message on form with information
                labelResult.Text = string.Concat(Properties.Resources.ActivationError, StringTable.GetString2(67942), ex.Message);
                // Any exception from the engine or the UI goes to the result label, and
                // QlmActivate is still raised afterwards.
                pictureResult.Image = imageListResult.Images[StringTable.GetString2(68061)];
                toolTip.SetToolTip(pictureActivateKey, Properties.Resources.ActivationError);
            }

            // Now call the event
            OnQlmActivate(sender, e);
        }

        //======================
        // Internal Methods

        /// <summary>
        /// Activates the license key through the license server.
        /// </summary>
        private void ActivateOnline()
        {
            // Resolved outside the try, so an exception here goes up to Activate's catch and is
            // not handled in this method.
            string computerID = baseProps.ResolveComputerId();
            string response = string.Empty;
            try
            {
                baseProps.InitializeLicense();

                string licenseKey = keyLicenseKey.Text.Trim();
                // Sends the key, the computer ID, the machine name, QlmVersion and qlmUserData to
                // the server at QlmWebServiceUrl. The raw reply is returned in response.
                baseProps.license.ActivateLicense(baseProps.QlmWebServiceUrl, licenseKey, computerID,
                                                  Environment.MachineName, baseProps.QlmVersion, qlmUserData, out response);
                ILicenseInfo licenseInfo = new LicenseInfo();
                string message = string.Empty;

                // ParseResults fills licenseInfo, including the server's computer key, and message
                // from the reply. A false result is recorded below as
                // EKeyExceededAllowedInstances.
                if (baseProps.license.ParseResults(response, ref licenseInfo, ref message))
                {
                    // The computer key from the server is validated locally before anything is
                    // shown or stored. The resulting status is saved for the events.
                    bool valid = baseProps.license.ValidateMachineLicenseEx(licenseKey, licenseInfo.ComputerKey, computerID, ref message);
                    baseProps.QlmLicenseStatus = baseProps.license.GetStatus();
                    if (valid)
                    {
                        labelResult.Text = Properties.Resources.LicenseValid;
                        // The server's computer key goes into the box, which OnQlmWriteKeys and
                        // OnQlmActivate read later.
                        keyComputerKey.Text = licenseInfo.ComputerKey;
                        pictureResult.Image = imageListResult.Images[StringTable.GetString2(67450)];
                        pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(67450)];
                        licenseInfo.ActivationKey = licenseKey;

                        bool userStored = true;
                        bool machineStored = true;
                        string storeError = string.Empty;
                        // The fields are updated so OnQlmWriteKeys, and the OnQlmActivate call
                        // that follows in Activate, report the activated keys.
                        activationKey = licenseInfo.ActivationKey;
                        computerKey = licenseInfo.ComputerKey;

                        if (QlmWriteKeys == null)
                        {
                            if (!baseProps.license.StoreKeysEx(activationKey, computerKey, out userStored, out machineStored, out storeError))
                            {
                                if (!userStored || (!machineStored && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                                {
                                    // Unlike in Activate, this message box has no owner window and
                                    // an empty caption.
                                    MessageBox.Show(storeError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                        else
                        {
                            // The handler is raised with this control as sender and null args, not
                            // with the button's sender and args.
                            OnQlmWriteKeys(this, null);
                        }

                        toolTip.SetToolTip(pictureActivateKey, Properties.Resources.LicenseValid);
                    }
                    else
                    {
                        labelResult.Text = string.Concat(Properties.Resources.ActivationError, StringTable.GetString2(67407), message);
                        pictureResult.Image = imageListResult.Images[StringTable.GetString2(67385)];
                        toolTip.SetToolTip(pictureActivateKey, Properties.Resources.ActivationError);
                    }
                }
                else
                {
                    // Any reply that ParseResults rejects is recorded as
                    // EKeyExceededAllowedInstances, whatever the server's reason. The message from
                    // ParseResults is shown.
                    baseProps.QlmLicenseStatus = ELicenseStatus.EKeyExceededAllowedInstances;
                    labelResult.Text = string.Concat(Properties.Resources.ActivationError, StringTable.GetString2(67407), message);
                    pictureResult.Image = imageListResult.Images[StringTable.GetString2(67385)];
                    toolTip.SetToolTip(pictureActivateKey, Properties.Resources.ActivationError);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the server call or the engine are recorded as EKeyInvalid, and
                // the following OnQlmActivate reports that status.
                baseProps.QlmLicenseStatus = ELicenseStatus.EKeyInvalid;
                labelResult.Text = string.Concat(Properties.Resources.ActivationError, StringTable.GetString2(67407), ex.Message);
                pictureResult.Image = imageListResult.Images[StringTable.GetString2(67385)];
                toolTip.SetToolTip(pictureActivateKey, Properties.Resources.ActivationError);
            }
        }

        //======================
        public virtual bool ValidateLicenseKey(string licenseKey, bool updateStatus)
        {
            // Passes allowInvalidVersion false. The control's own callers use the protected
            // overload, mostly with true.
            return ValidateLicenseKey(licenseKey, false, updateStatus);
        }

        //======================
        protected bool ValidateLicenseKey(string licenseKey, bool allowInvalidVersion, bool updateStatus)
        {
            // In the designer, every key counts as acceptable and nothing in the UI changes.
            if (DesignMode) return true;

            // Starts true, so an exception later in the method returns true after the error box,
            // unless a branch already cleared it.
            bool allowEvaluate = true;
            try
            {
                // licenseKey must not be null. Calling Trim on null throws inside the try, which
                // shows the error box and returns true.
                licenseKey = licenseKey.Trim();

                baseProps.InitializeLicense();
                // The engine keeps the outcome internally. GetStatus reads it back as an integer
                // status whose single bits are tested with IsStatusSet.
                baseProps.license.ValidateLicenseEx(licenseKey, baseProps.ResolveComputerId());
                ELicenseStatus licenseStatus = baseProps.license.GetStatus();
                // Saved for OnQlmActivate and OnQlmOfflineActivation, which prefer it to asking
                // the engine again.
                baseProps.QlmLicenseStatus = licenseStatus;
                // The engine's message for this status. Later branches may replace it.
                string resultMsg = baseProps.license.GetErrorMessage(licenseKey, (int)licenseStatus);

                // An invalid version is accepted when the key still has to be activated
                bool acceptInvalidVersion = false;
                // Bit 32 with bit 16 clear is tolerated for activation licenses when the caller
                // allows it. Example: status 36 (bits 4 and 32) on an activation license with
                // allowInvalidVersion true skips the rejection below. Status 48 (bits 16 and 32)
                // does not.
                if (allowInvalidVersion &&
                    IsStatusSet((int)licenseStatus, 32) &&
                    !IsStatusSet((int)licenseStatus, 16) &&
                    baseProps.license.IsActivationLicense(baseProps.license.LicenseType))
                {
                    allowEvaluate = true;
                    acceptInvalidVersion = true;
                }

                // Any of bits 8, 16, 32, 128 or 256 rejects the key, unless the exception above
                // applied. pictureResult changes only when updateStatus is true.
                if (!acceptInvalidVersion &&
                    (IsStatusSet((int)licenseStatus, 8) ||
                     IsStatusSet((int)licenseStatus, 16) ||
                     IsStatusSet((int)licenseStatus, 32) ||
                     IsStatusSet((int)licenseStatus, 256) ||
                     IsStatusSet((int)licenseStatus, 128)))
                {
                    pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(66636)];
                    if (updateStatus)
                        pictureResult.Image = imageListResult.Images[StringTable.GetString2(66636)];
                    allowEvaluate = false;
                }

                // If license is at least valid, then check for additional license key issues
                if (allowEvaluate)
                {
                    // Bit 4 together with bit 64 clears allowEvaluate. Bit 4 without bit 64 keeps
                    // it. Each case sets its own icons.
                    if (IsStatusSet((int)licenseStatus, 4))
                    {
                        if (IsStatusSet((int)licenseStatus, 64))
                        {
                            pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(66610)];
                            if (updateStatus)
                                pictureResult.Image = imageListResult.Images[StringTable.GetString2(66610)];
                            allowEvaluate = false;
                        }
                        else
                        {
                            // In this branch the key icon and the result icon use different image
                            // keys.
                            pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(72198)];
                            if (updateStatus)
                                pictureResult.Image = imageListResult.Images[StringTable.GetString2(72622)];
                            allowEvaluate = true;
                        }
                    }

                    // Check to see if activation is required.
                    if (baseProps.license.IsActivationLicense(baseProps.license.LicenseType))
                    {
                        // Once past the rejection, activation licenses always end here.
                        // allowEvaluate is set back to true even if the bit-64 branch cleared it,
                        // pictureResult is set whatever updateStatus is, and the message becomes
                        // GetErrorMessage for 512.
                        pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(72593)];
                        pictureResult.Image = imageListResult.Images[StringTable.GetString2(72593)];
                        resultMsg = baseProps.license.GetErrorMessage(licenseKey, 512);
                        allowEvaluate = true;
                    }
                    else if (IsStatusSet((int)licenseStatus, 2))
                    {
                        // Bit 2 on a license that is not an activation license is treated as fully
                        // valid.
                        pictureActivateKey.Image = imageListLicenseKey.Images[StringTable.GetString2(72622)];
                        if (updateStatus)
                            pictureResult.Image = imageListResult.Images[StringTable.GetString2(72622)];
                        resultMsg = Properties.Resources.LicenseValid;
                        if (baseProps.license.LicenseType != ELicenseType.PermanentGeneric)
                            keyComputerKey.Text = FormatKey(licenseKey);
                        allowEvaluate = true;
                    }
                }

                // The tooltip gets the final message even when updateStatus is false.
                toolTip.SetToolTip(pictureActivateKey, resultMsg);

                // Display the license information.
                if (updateStatus)
                {
                    labelResult.Text = resultMsg;
                }
                else
                {
                    // Without updateStatus the result area is cleared, including any image the
                    // activation-license branch set above.
                    pictureResult.Image = null;
                    labelResult.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors go to a message box, not the result label. The method still returns
                // allowEvaluate.
                MessageBox.Show(ex.Message, StringTable.GetString2(72506), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return allowEvaluate;
        }

        /// <summary>
        /// Method to load data from a file or registry into the 
        /// form. The method will parse the activation and computer
        /// keys from the data.
        /// </summary>
        public virtual void LoadData(object sender, EventArgs e)
        {
            buttonProxySettings.Enabled = true;

            // Both fields are reset before reading, so keys from an earlier load are not reused if
            // the source supplies nothing.
            activationKey = string.Empty;
            computerKey = string.Empty;
            string licInfo = string.Empty;
            if (QlmReadKeys == null)
            {
                // read keys from this object
                baseProps.license.ReadKeys(ref activationKey, ref computerKey);
            }
            else
            {
                // read keys from external source
                OnQlmReadKeys(sender, e);
            }

            // save keys in edit boxes
            bool allowInvalidVersion = true;
            // A non-empty license key is formatted for display. Setting Text raises TextChanged,
            // which validates it straight away.
            if (!string.IsNullOrEmpty(activationKey))
            {
                keyLicenseKey.Text = FormatKey(activationKey);
                licInfo = activationKey;
            }
            else
            {
                keyLicenseKey.Text = activationKey.Trim();
                licInfo = activationKey;
            }
            // A stored computer key takes precedence: it becomes the key to validate, and the
            // invalid-version allowance is turned off. Example: license key K with computer key C
            // validates C with allowInvalidVersion false; K alone validates K with true.
            if (computerKey.Length > 0)
            {
                keyComputerKey.Text = FormatKey(computerKey);
                licInfo = computerKey;
                allowInvalidVersion = false;
            }

            // if no license key then use the evaluation license
            bool tryEvaluationLicense = false;
            // When neither key is stored, the evaluation key, if there is one, is shown, validated
            // and marked to be stored.
            if (string.IsNullOrEmpty(licInfo))
            {
                licInfo = baseProps.QlmEvaluationLicenseKey;
                if (string.IsNullOrEmpty(licInfo))
                    keyLicenseKey.Text = string.Empty;
                else
                    keyLicenseKey.Text = FormatKey(licInfo);
                tryEvaluationLicense = true;
            }

            if (!string.IsNullOrEmpty(licInfo))
            {
                // The non-short-circuit & means ValidateLicenseKey runs even for stored keys, so
                // the UI is always updated. Keys are stored only when validation succeeds and the
                // key came from the evaluation fallback.
                if (ValidateLicenseKey(licInfo, allowInvalidVersion, true) & tryEvaluationLicense)
                {
                    bool userStored = true;
                    bool machineStored = true;
                    string storeError = string.Empty;
                    // Only the built-in store is used here. With a QlmWriteKeys handler, the
                    // evaluation key is not stored.
                    if (QlmWriteKeys == null)
                    {
                        // The evaluation key is stored as the activation key, with an empty
                        // computer key.
                        if (!baseProps.license.StoreKeysEx(licInfo, string.Empty, out userStored, out machineStored, out storeError))
                        {
                            if (!userStored || (!machineStored && baseProps.license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser))
                            {
                                MessageBox.Show(this, storeError, StringTable.GetString2(71528),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }

            //-----------------
            // Update the UI with machine data
            keyComputerID.Text = baseProps.ResolveComputerId();

            // Load the proxy settings
            try
            {
                // The settings file name comes from StringTable and is joined straight onto
                // StoreKeysCommonDataFolder. If the file is missing or unreadable, the read throws
                // and the outer catch ignores it.
                string settings = File.ReadAllText(string.Concat(baseProps.license.StoreKeysCommonDataFolder, StringTable.GetString2(71501)));
                if (settings.Length > 0)
                {
                    // Decrypted with GetProxySettingsKey. Any exception from decryption also goes
                    // to the outer catch and leaves the proxy settings unchanged.
                    settings = PelreBex.IsCrypt.Decrypt(settings, GetProxySettingsKey());
                    char[] separators = new char[] { ';' };
                    string[] parts = settings.Split(separators, StringSplitOptions.None);
                    // Expected layout: enabled;user;domain;password, optionally followed by
                    // host;port. Example: six parts give ProxyHost from parts[4] and ProxyPort
                    // from parts[5] parsed as decimal. With four or five parts only the first four
                    // are used.
                    if (parts.Length >= 4)
                    {
                        // Convert.ToBoolean accepts only the words true or false, in any case.
                        // Other text throws before any proxy value is applied.
                        proxyEnabled = Convert.ToBoolean(parts[0]);
                        proxyUser = parts[1];
                        proxyDomain = parts[2];
                        // The password is kept both as a SecureString in proxyPwd and as a plain
                        // string on the license engine.
                        proxyPwd = new System.Net.NetworkCredential(string.Empty, parts[3]).SecurePassword;
                        baseProps.license.ProxyUser = proxyUser;
                        baseProps.license.ProxyDomain = proxyDomain;
                        baseProps.license.ProxyPassword = parts[3];
                        baseProps.license.UseProxyServer = proxyEnabled;
                        // Host and port are read only when there are exactly six parts. A bad port
                        // is ignored by the inner catch, after ProxyHost has already been set.
                        if (parts.Length == 6)
                        {
                            try
                            {
                                baseProps.license.ProxyHost = parts[4];
                                baseProps.license.ProxyPort = Convert.ToInt32(parts[5].Trim(), 10);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the fields first, then checks the chosen button. When this changes radioOffline's
        /// state, radioOffline_CheckedChanged runs EnableFields again and raises
        /// QlmOfflineActivation.
        /// </summary>
        public virtual void SetActivationMode(bool online)
        {
            EnableFields(online);
            if (online)
            {
                radioOnline.Checked = true;
            }
            else
            {
                radioOffline.Checked = true;
            }
        }

        /// <summary>
        /// Method to control the mode of the license activation engine.
        /// Internal method.
        /// </summary>
        public virtual void EnableFields(bool online)
        {
            // The computer ID box is read-only in both modes. Online mode also disables both
            // boxes; offline mode enables them and lets the user edit the computer key.
            if (online)
            {
                keyComputerID.Enabled = false;
                keyComputerID.ReadOnly = true;
                keyComputerKey.Enabled = false;
                keyComputerKey.ReadOnly = true;
            }
            else
            {
                keyComputerID.Enabled = true;
                keyComputerID.ReadOnly = true;
                keyComputerKey.Enabled = true;
                keyComputerKey.ReadOnly = false;
            }
        }

        //===========================
        // Event raisers

        public void OnQlmClose(object sender, EventArgs e)
        {
            if (QlmClose != null)
            {
                QlmClose();
            }
        }

        public void OnQlmActivate(object sender, EventArgs e)
        {
            // Arguments are built only when a handler is attached. computerKey is the box's
            // current text, not the computerKey field.
            if (QlmActivate != null)
            {
                ActivateEventArgs args = new ActivateEventArgs();
                args.activationKey = activationKey;
                args.computerID = QlmComputerID;
                args.computerKey = keyComputerKey.Text;
                args.message = labelResult.Text;
                // The status from the last validation or activation is preferred. The engine is
                // queried only while the status is still EKeyNotSet.
                if (baseProps.QlmLicenseStatus != ELicenseStatus.EKeyNotSet)
                    args.status = baseProps.QlmLicenseStatus;
                else
                    args.status = baseProps.license.GetStatus();
                QlmActivate(sender, args);
            }
        }

        public void OnQlmEvaluate(object sender, EventArgs e)
        {
            if (QlmEvaluate != null)
            {
                EvaluateEventArgs args = new EvaluateEventArgs();
                // evaluate starts false and is not read back after the handler returns.
                args.evaluate = false;
                QlmEvaluate(sender, args);
            }
        }

        public void OnQlmOfflineActivation(object sender, EventArgs e)
        {
            if (QlmOfflineActivation != null)
            {
                // Same payload as OnQlmActivate, with the same preference for the saved status.
                ActivateEventArgs args = new ActivateEventArgs();
                args.activationKey = activationKey;
                args.computerID = QlmComputerID;
                args.computerKey = keyComputerKey.Text;
                args.message = labelResult.Text;
                if (baseProps.QlmLicenseStatus != ELicenseStatus.EKeyNotSet)
                    args.status = baseProps.QlmLicenseStatus;
                else
                    args.status = baseProps.license.GetStatus();
                QlmOfflineActivation(sender, args);
            }
        }

        public void OnQlmReadKeys(object sender, EventArgs e)
        {
            // The handler's keys overwrite the activationKey and computerKey fields, even when
            // they are null. LoadData reads them right after.
            if (QlmReadKeys != null)
            {
                ReadKeysEventArgs args = new ReadKeysEventArgs();
                QlmReadKeys(sender, args);
                activationKey = args.activationKey;
                computerKey = args.computerKey;
            }
        }

        public void OnQlmWriteKeys(object sender, EventArgs e)
        {
            if (QlmWriteKeys != null)
            {
                // activationKey holds the key last handled by Activate, ActivateOnline or
                // LoadData. The computer key is taken from the box.
                WriteKeysEventArgs args = new WriteKeysEventArgs();
                args.activationKey = activationKey;
                args.computerKey = keyComputerKey.Text;
                QlmWriteKeys(sender, args);
            }
        }

        //===========================
        // Helpers

        /// <summary>
        /// Clears the status and validates the computer key, or the license key if no computer key was entered.
        /// </summary>
        private void RevalidateKeys()
        {
            // Clearing first means a validation that throws leaves the result area empty, apart
            // from the error box.
            pictureResult.Image = null;
            pictureActivateKey.Image = null;
            labelResult.Text = string.Empty;
            labelResult.Text = string.Empty;

            // A non-empty computer key box is validated in preference to the license key, the same
            // order LoadData uses.
            string key = string.Empty;
            if (!string.IsNullOrEmpty(keyComputerKey.Text))
                key = keyComputerKey.Text;
            else
                key = keyLicenseKey.Text;

            // Always allows an invalid version, unlike LoadData when a computer key is present.
            ValidateLicenseKey(key.Trim(), true, true);
        }

        /// <summary>
        /// Positions the group box, buttons and result panel.
        /// </summary>
        private void ArrangeControls()
        {
            // Example: a 200-pixel group box at top 10 puts the button row at 220, with 10 pixels
            // below the box. With 23-pixel buttons, panelResult then sits at 253.
            int spacing = 10;
            int top = 0;

            groupBoxLicense.Visible = true;
            groupBoxLicense.Top = 10;
            top = groupBoxLicense.Height + spacing;
            top += spacing;
            buttonProxySettings.Top = top;
            buttonClose.Top = top;
            buttonActivate.Top = top;
            top += buttonActivate.Height + spacing;
            panelResult.Top = top;

            // With Close visible, Activate sits 10 pixels to its left; for example, Close.Left 400
            // and width 75 give Activate.Left 315. Otherwise Activate takes Close's place.
            if (QlmCloseButtonVisible)
            {
                buttonActivate.Left = buttonClose.Left - 10 - buttonActivate.Width;
                return;
            }
            buttonActivate.Left = buttonClose.Left;
        }

        /// <summary>
        /// Formats a key for display.
        /// </summary>
        private string FormatKey(string key)
        {
            // The key is trimmed on both paths, so it must not be null. With formatting on,
            // QlmLicense.FormatLicenseKey groups it using the configured group sizes.
            if (baseProps.QlmFormatLicenseKey)
            {
                return QlmLicense.FormatLicenseKey(key.Trim(), baseProps.QlmFormatLicenseKeyGroupSize,
                                                       baseProps.QlmFormatLicenseKeyMaxGroupSize);
            }
            return key.Trim();
        }

        //=======================
        #region Designer properties

        [Category("QLM Activation Control")]
        [Description("Computer ID to use when generating computer bound key.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmComputerID
        {
            get
            {
                return baseProps.ComputerId;
            }
            set
            {
                // Compared case-sensitively. Only a real change marks the license dirty, which
                // makes the next VisibleChanged reload the keys.
                if (string.Compare(baseProps.ComputerId, value, false) != 0)
                {
                    baseProps.ComputerId = value;
                    baseProps.LicenseDirty = true;
                    try
                    {
                        // Any exception while updating the box is ignored, because the ID is
                        // already stored in baseProps.
                        keyComputerID.Text = value;
                    }
                    catch
                    {
                    }
                }
            }
        }

        [Category("QLM Activation Control")]
        [Description("Specifies the license key to use when the evaluation option is selected")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationLicenseKey
        {
            get
            {
                return baseProps.QlmEvaluationLicenseKey;
            }
            set
            {
                // The raw, unformatted value goes into the license key box. If the text changes,
                // TextChanged validates it outside design mode.
                baseProps.QlmEvaluationLicenseKey = value;
                try
                {
                    if (string.IsNullOrEmpty(value))
                        keyLicenseKey.Text = string.Empty;
                    else
                        keyLicenseKey.Text = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control")]
        [Description("Specifies the help text to display for the evaluation option if the user does not have a license key and wants to evaluate.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEvaluationTrialHelpText
        {
            get
            {
                return basePropsUI.EvaluationTrialHelpText;
            }
            set
            {
                // The help text stays in the result label until the next validation overwrites it.
                basePropsUI.EvaluationTrialHelpText = value;
                labelResult.Text = value;
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Background color of the control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmFormBackColor
        {
            get
            {
                // Both background colors live on panelBackground itself, not in basePropsUI.
                return panelBackground.BackColor;
            }
            set
            {
                try
                {
                    panelBackground.BackColor = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Second Background color to display a gradient color on the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmFormBackColor2
        {
            get
            {
                return panelBackground.BackColor2;
            }
            set
            {
                try
                {
                    panelBackground.BackColor2 = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Foreground color of all control fields such as labels and buttons.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmForeColorControls
        {
            get
            {
                // The license key label's color is reported as the color of every control set
                // below.
                return labelLicenseKey.ForeColor;
            }
            set
            {
                try
                {
                    labelLicenseKey.ForeColor = value;
                    labelComputerID.ForeColor = value;
                    labelComputerKey.ForeColor = value;
                    radioOnline.ForeColor = value;
                    radioOffline.ForeColor = value;
                    buttonActivate.ForeColor = value;
                    buttonClose.ForeColor = value;
                    buttonProxySettings.ForeColor = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Foreground color of all text fields.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmForeColorText
        {
            get
            {
                // The license key box's color is reported as the color of all three text fields.
                return keyLicenseKey.ForeColor;
            }
            set
            {
                try
                {
                    keyLicenseKey.ForeColor = value;
                    keyComputerID.ForeColor = value;
                    keyComputerKey.ForeColor = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Foreground color of the result field that displays the status message.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmForeColorResult
        {
            get
            {
                return labelResult.ForeColor;
            }
            set
            {
                try
                {
                    labelResult.ForeColor = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Color of shadow around text fields when in focus.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmGlowColor
        {
            get
            {
                // The license key wrapper's color is reported as the color of all three glow
                // wrappers.
                return glowLicenseKey.GlowColor;
            }
            set
            {
                try
                {
                    glowLicenseKey.GlowColor = value;
                    glowComputerID.GlowColor = value;
                    glowComputerKey.GlowColor = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Show the Close button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmCloseButtonVisible
        {
            get
            {
                // Returns the button's Visible property, which WinForms reports as false while a
                // parent is hidden, even if it was set true. ArrangeControls reads this value.
                return buttonClose.Visible;
            }
            set
            {
                try
                {
                    // Changing it does not re-run ArrangeControls. The Activate button moves on
                    // the next load or evaluate click.
                    buttonClose.Visible = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Show the Proxy Settings button")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmProxyButtonVisible
        {
            get
            {
                return buttonProxySettings.Visible;
            }
            set
            {
                try
                {
                    buttonProxySettings.Visible = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Show the header panel")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmHeaderVisible
        {
            get
            {
                // Shows or hides panelResult, the status icon and text area.
                return panelResult.Visible;
            }
            set
            {
                try
                {
                    panelResult.Visible = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This and the following QLM settings forward to baseProps and keep no local state or
        /// checks.
        /// </summary>
        [Category("QLM Activation Control")]
        [Description("Option to enable the QLM SOAP Extension.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEnableSoapExtension
        {
            get { return baseProps.QlmEnableSoapExtension; }
            set { baseProps.QlmEnableSoapExtension = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Encryption key associated with the product. Not required for QLM version 5 or higher.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmEncryptionKey
        {
            get { return baseProps.QlmEncryptionKey; }
            set { baseProps.QlmEncryptionKey = value; }
        }

        /// <summary>
        /// XmlIgnore leaves this property out of XmlSerializer output.
        /// </summary>
        [Category("QLM Activation Control")]
        [Description("GUID associated with the product. The GUID can be found in the Define Products page in the QLM Console.")]
        [System.Xml.Serialization.XmlIgnore]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmGUID
        {
            get { return baseProps.QlmGUID; }
            set { baseProps.QlmGUID = value; }
        }

        [Category("QLM Activation Control UI")]
        [Description("Background color to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmHeaderBackColor
        {
            get
            {
                return basePropsUI.HeaderBackColor;
            }
            set
            {
                try
                {
                    basePropsUI.HeaderBackColor = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control UI")]
        [Description("Second Background color to display a gradient color on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color QlmHeaderBackColor2
        {
            get
            {
                return basePropsUI.HeaderBackColor2;
            }
            set
            {
                try
                {
                    basePropsUI.HeaderBackColor2 = value;
                }
                catch
                {
                }
            }
        }

        [Category("QLM Activation Control")]
        [Description("Type of license key.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public QlmBaseControl.LicenseType QlmLicenseType
        {
            get { return baseProps.QlmLicenseType; }
            set { baseProps.QlmLicenseType = value; }
        }

        [Category("QLM Activation Control UI")]
        [Description("Font to use on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font QlmLogoFont
        {
            get { return basePropsUI.LogoFont; }
            set { basePropsUI.LogoFont = value; }
        }

        [Category("QLM Activation Control UI")]
        [Description("Image to display on the header of the form.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image QlmLogoImage
        {
            get
            {
                return basePropsUI.LogoImage;
            }
            set
            {
                try
                {
                    basePropsUI.LogoImage = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// DefaultValue only affects designer serialization and reset. It does not set the initial
        /// text.
        /// </summary>
        [Category("QLM Activation Control UI")]
        [Description("Text to display on the header of the form.")]
        [DefaultValue(typeof(string), "License Activation Form")]
        public string QlmLogoText
        {
            get { return basePropsUI.LogoText; }
            set { basePropsUI.LogoText = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Major version of the product. The major version can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmMajorVersion
        {
            get { return baseProps.QlmMajorVersion; }
            set { baseProps.QlmMajorVersion = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Minor version of the product. The minor version can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmMinorVersion
        {
            get { return baseProps.QlmMinorVersion; }
            set { baseProps.QlmMinorVersion = value; }
        }

        [Category("QLM Activation Control")]
        [Description("ID associated with the product. The product ID can be found in the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmProductID
        {
            get { return baseProps.QlmProductID; }
            set { baseProps.QlmProductID = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Formats the license key by adding dash separators")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmFormatLicenseKey
        {
            get { return baseProps.QlmFormatLicenseKey; }
            set { baseProps.QlmFormatLicenseKey = value; }
        }

        /// <summary>
        /// XmlAttribute makes XmlSerializer write this value as an attribute; it does not affect
        /// the designer.
        /// </summary>
        [Category("QLM Activation Control")]
        [Description("Size of group of characters in a formattted license. The QlmFormatLicenseKey property must be true.")]
        [System.Xml.Serialization.XmlAttribute]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmFormatLicenseKeyGroupSize
        {
            get { return baseProps.QlmFormatLicenseKeyGroupSize; }
            set { baseProps.QlmFormatLicenseKeyGroupSize = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Max size of group of characters in a formattted license. The QlmFormatLicenseKey property must be true.")]
        [System.Xml.Serialization.XmlAttribute]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int QlmFormatLicenseKeyMaxGroupSize
        {
            get { return baseProps.QlmFormatLicenseKeyMaxGroupSize; }
            set { baseProps.QlmFormatLicenseKeyMaxGroupSize = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Name of the product.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmProductName
        {
            get { return baseProps.QlmProductName; }
            set { baseProps.QlmProductName = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Public Key. The public key can be found in the Keys tab on the Define Products page in the QLM Console.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmPublicKey
        {
            get { return baseProps.QlmPublicKey; }
            set { baseProps.QlmPublicKey = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Location where to store the license keys. Keys can be stored in a file on the end user system or in the registry. EFileCommonData stores the keys in the Windows CommonData folder (C:\\ProgramData) where the keys will be accessible to any user on the system.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public EStoreKeysTo QlmStoreKeysLocation
        {
            get { return baseProps.QlmStoreKeysLocation; }
            set { baseProps.QlmStoreKeysLocation = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Change the default registry key where QLM stores license key information. This is strictly for permanent licenses and does not affect trial licenses.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmOverrideKeyStoreRegistry
        {
            get { return baseProps.QlmOverrideKeyStoreRegistry; }
            set { baseProps.QlmOverrideKeyStoreRegistry = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Option to specify whether evaluation information will be stored per user or per machine.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEvaluationPerUser
        {
            get { return baseProps.QlmEvaluationPerUser; }
            set { baseProps.QlmEvaluationPerUser = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Option to specify whether the keys will be stored per user, per machine or both.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public EStoreKeysOptions QlmStoreKeysOptions
        {
            get { return baseProps.QlmStoreKeysOptions; }
            set { baseProps.QlmStoreKeysOptions = value; }
        }

        [Category("QLM Activation Control")]
        [Description("If a license key is stored both at the user level and the machine level, set this property to true to favor the key stored at the machine level.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmFavorMachineLevelLicenseKey
        {
            get { return baseProps.QlmFavorMachineLevelLicenseKey; }
            set { baseProps.QlmFavorMachineLevelLicenseKey = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Validate the certificate of the QLM DLL.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmValidateCertificate
        {
            get { return baseProps.QlmValidateCertificate; }
            set { baseProps.QlmValidateCertificate = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Version of QLM Engine used to create license keys.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmVersion
        {
            get { return baseProps.QlmVersion; }
            set { baseProps.QlmVersion = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Key used to encrypt communication with the QLM License Server. The communication encryption key can be found in the Manage Keys tab in the Sites options.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmCommunicationEncryptionKey
        {
            get { return baseProps.QlmCommunicationEncryptionKey; }
            set { baseProps.QlmCommunicationEncryptionKey = value; }
        }

        [Category("QLM Activation Control")]
        [Description("URL to the QLM License Server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmWebServiceUrl
        {
            get { return baseProps.QlmWebServiceUrl; }
            set { baseProps.QlmWebServiceUrl = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Name of the file in the CommonData folder where license keys will be stored.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmStoreKeysCommonDataFilename
        {
            get { return baseProps.QlmStoreKeysCommonDataFilename; }
            set { baseProps.QlmStoreKeysCommonDataFilename = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Name of the folder in the CommonData folder where license keys will be stored.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmStoreKeysCommonDataFolder
        {
            get { return baseProps.QlmStoreKeysCommonDataFolder; }
            set { baseProps.QlmStoreKeysCommonDataFolder = value; }
        }

        [Category("QLM Activation Control")]
        [Description("Option to support computer IDs with multibyte strings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool QlmEnableMultiByte
        {
            get { return baseProps.QlmEnableMultiByte; }
            set { baseProps.QlmEnableMultiByte = value; }
        }

        #endregion

        //=======================
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. base.Dispose disposes the child
            // controls as members of Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the key boxes go into glow wrappers inside groupBoxLicense,
        /// which sits with the buttons and panelResult in panelBackground. It wires the button
        /// clicks, the radioOffline and keyLicenseKey changes, Load and VisibleChanged. It also
        /// names each ImageList's images so lookups by key work.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmActivationControl));
            this.imageListAll = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureActivateKey = new System.Windows.Forms.PictureBox();
            this.labelComputerID = new System.Windows.Forms.Label();
            this.labelComputerKey = new System.Windows.Forms.Label();
            this.keyComputerID = new System.Windows.Forms.TextBox();
            this.keyComputerKey = new System.Windows.Forms.TextBox();
            this.pictureResult = new System.Windows.Forms.PictureBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.radioOnline = new System.Windows.Forms.RadioButton();
            this.radioOffline = new System.Windows.Forms.RadioButton();
            this.keyLicenseKey = new System.Windows.Forms.TextBox();
            this.labelLicenseKey = new System.Windows.Forms.Label();
            this.groupBoxLicense = new System.Windows.Forms.GroupBox();
            this.glowComputerKey = new QlmGlowTextBox();
            this.glowComputerID = new QlmGlowTextBox();
            this.glowLicenseKey = new QlmGlowTextBox();
            this.panelBackground = new GradientPanel();
            this.panelResult = new GradientPanel();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonProxySettings = new System.Windows.Forms.Button();
            this.imageListResult = new System.Windows.Forms.ImageList(this.components);
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageListLicenseKey = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureActivateKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureResult)).BeginInit();
            this.groupBoxLicense.SuspendLayout();
            this.glowComputerKey.SuspendLayout();
            this.glowComputerID.SuspendLayout();
            this.glowLicenseKey.SuspendLayout();
            this.panelBackground.SuspendLayout();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListAll
            // 
            this.imageListAll.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(83434))));
            this.imageListAll.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAll.Images.SetKeyName(0, StringTable.GetString2(84564));
            this.imageListAll.Images.SetKeyName(1, StringTable.GetString2(85850));
            this.imageListAll.Images.SetKeyName(2, StringTable.GetString2(80307));
            this.imageListAll.Images.SetKeyName(3, StringTable.GetString2(85631));
            this.imageListAll.Images.SetKeyName(4, StringTable.GetString2(80235));
            this.imageListAll.Images.SetKeyName(5, StringTable.GetString2(85886));
            this.imageListAll.Images.SetKeyName(6, StringTable.GetString2(84587));
            this.imageListAll.Images.SetKeyName(7, StringTable.GetString2(80588));
            this.imageListAll.Images.SetKeyName(8, StringTable.GetString2(80710));
            this.imageListAll.Images.SetKeyName(9, StringTable.GetString2(80861));
            this.imageListAll.Images.SetKeyName(10, StringTable.GetString2(80744));
            this.imageListAll.Images.SetKeyName(11, StringTable.GetString2(80542));
            this.imageListAll.Images.SetKeyName(12, StringTable.GetString2(80770));
            // 
            // pictureActivateKey
            // 
            resources.ApplyResources(this.pictureActivateKey, StringTable.GetString2(80556));
            this.pictureActivateKey.Name = StringTable.GetString2(80556);
            this.pictureActivateKey.TabStop = false;
            this.toolTip.SetToolTip(this.pictureActivateKey, resources.GetString(StringTable.GetString2(84548)));
            // 
            // labelComputerID
            // 
            resources.ApplyResources(this.labelComputerID, StringTable.GetString2(84501));
            this.labelComputerID.Name = StringTable.GetString2(84501);
            // 
            // labelComputerKey
            // 
            resources.ApplyResources(this.labelComputerKey, StringTable.GetString2(84482));
            this.labelComputerKey.Name = StringTable.GetString2(84482);
            // 
            // keyComputerID
            // 
            resources.ApplyResources(this.keyComputerID, StringTable.GetString2(80106));
            this.keyComputerID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.keyComputerID.Name = StringTable.GetString2(80106);
            // 
            // keyComputerKey
            // 
            resources.ApplyResources(this.keyComputerKey, StringTable.GetString2(80067));
            this.keyComputerKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.keyComputerKey.Name = StringTable.GetString2(80067);
            // 
            // pictureResult
            // 
            this.pictureResult.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureResult, StringTable.GetString2(80023));
            this.pictureResult.Name = StringTable.GetString2(80023);
            this.pictureResult.TabStop = false;
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, StringTable.GetString2(81152));
            this.labelResult.BackColor = System.Drawing.Color.Transparent;
            this.labelResult.Name = StringTable.GetString2(81152);
            // 
            // radioOnline
            // 
            resources.ApplyResources(this.radioOnline, StringTable.GetString2(80623));
            this.radioOnline.Checked = true;
            this.radioOnline.Name = StringTable.GetString2(80623);
            this.radioOnline.TabStop = true;
            this.radioOnline.UseVisualStyleBackColor = true;
            // 
            // radioOffline
            // 
            resources.ApplyResources(this.radioOffline, StringTable.GetString2(80652));
            this.radioOffline.Name = StringTable.GetString2(80652);
            this.radioOffline.UseVisualStyleBackColor = true;
            this.radioOffline.CheckedChanged += new System.EventHandler(this.radioOffline_CheckedChanged);
            // 
            // keyLicenseKey
            // 
            resources.ApplyResources(this.keyLicenseKey, StringTable.GetString2(80121));
            this.keyLicenseKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.keyLicenseKey.ForeColor = System.Drawing.Color.Black;
            this.keyLicenseKey.Name = StringTable.GetString2(80121);
            this.keyLicenseKey.TextChanged += new System.EventHandler(this.keyLicenseKey_TextChanged);
            // 
            // labelLicenseKey
            // 
            resources.ApplyResources(this.labelLicenseKey, StringTable.GetString2(76547));
            this.labelLicenseKey.Name = StringTable.GetString2(76547);
            // 
            // groupBoxLicense
            // 
            resources.ApplyResources(this.groupBoxLicense, StringTable.GetString2(75833));
            this.groupBoxLicense.Controls.Add(this.glowComputerKey);
            this.groupBoxLicense.Controls.Add(this.glowComputerID);
            this.groupBoxLicense.Controls.Add(this.glowLicenseKey);
            this.groupBoxLicense.Controls.Add(this.radioOnline);
            this.groupBoxLicense.Controls.Add(this.radioOffline);
            this.groupBoxLicense.Controls.Add(this.labelLicenseKey);
            this.groupBoxLicense.Controls.Add(this.labelComputerID);
            this.groupBoxLicense.Controls.Add(this.pictureActivateKey);
            this.groupBoxLicense.Controls.Add(this.labelComputerKey);
            this.groupBoxLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxLicense.Name = StringTable.GetString2(75833);
            this.groupBoxLicense.TabStop = false;
            // 
            // glowComputerKey
            // 
            resources.ApplyResources(this.glowComputerKey, StringTable.GetString2(78144));
            this.glowComputerKey.Controls.Add(this.keyComputerKey);
            this.glowComputerKey.GlowColor = System.Drawing.Color.DodgerBlue;
            this.glowComputerKey.Name = StringTable.GetString2(78144);
            // 
            // glowComputerID
            // 
            resources.ApplyResources(this.glowComputerID, StringTable.GetString2(78131));
            this.glowComputerID.Controls.Add(this.keyComputerID);
            this.glowComputerID.GlowColor = System.Drawing.Color.DodgerBlue;
            this.glowComputerID.Name = StringTable.GetString2(78131);
            // 
            // glowLicenseKey
            // 
            resources.ApplyResources(this.glowLicenseKey, StringTable.GetString2(89284));
            this.glowLicenseKey.Controls.Add(this.keyLicenseKey);
            this.glowLicenseKey.GlowColor = System.Drawing.Color.DodgerBlue;
            this.glowLicenseKey.Name = StringTable.GetString2(89284);
            // 
            // panelBackground
            // 
            this.panelBackground.BackColor = System.Drawing.Color.White;
            this.panelBackground.BackColor2 = System.Drawing.Color.Gainsboro;
            this.panelBackground.BorderColor = System.Drawing.Color.White;
            this.panelBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBackground.Controls.Add(this.panelResult);
            this.panelBackground.Controls.Add(this.groupBoxLicense);
            this.panelBackground.Controls.Add(this.buttonActivate);
            this.panelBackground.Controls.Add(this.buttonClose);
            this.panelBackground.Controls.Add(this.buttonProxySettings);
            this.panelBackground.CornerRadius = 8;
            this.panelBackground.CornerCurveMode = CornerCurveMode.None;
            resources.ApplyResources(this.panelBackground, StringTable.GetString2(76371));
            this.panelBackground.GradientMode = LinearGradientMode.Vertical;
            this.panelBackground.Name = StringTable.GetString2(76371);
            // 
            // panelResult
            // 
            this.panelResult.BackColor = System.Drawing.Color.White;
            this.panelResult.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.panelResult.BorderColor = System.Drawing.Color.White;
            this.panelResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelResult.Controls.Add(this.labelResult);
            this.panelResult.Controls.Add(this.pictureResult);
            this.panelResult.CornerRadius = 8;
            this.panelResult.CornerCurveMode = CornerCurveMode.None;
            resources.ApplyResources(this.panelResult, StringTable.GetString2(69876));
            this.panelResult.ForeColor = System.Drawing.Color.Black;
            this.panelResult.GradientMode = LinearGradientMode.Vertical;
            this.panelResult.Name = StringTable.GetString2(69876);
            // 
            // buttonActivate
            // 
            resources.ApplyResources(this.buttonActivate, StringTable.GetString2(76418));
            this.buttonActivate.Name = StringTable.GetString2(76418);
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, StringTable.GetString2(80674));
            this.buttonClose.Name = StringTable.GetString2(80674);
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonProxySettings
            // 
            resources.ApplyResources(this.buttonProxySettings, StringTable.GetString2(80667));
            this.buttonProxySettings.Name = StringTable.GetString2(80667);
            this.buttonProxySettings.UseVisualStyleBackColor = true;
            this.buttonProxySettings.Click += new System.EventHandler(this.buttonProxySettings_Click);
            // 
            // imageListResult
            // 
            this.imageListResult.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(79964))));
            this.imageListResult.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListResult.Images.SetKeyName(0, StringTable.GetString2(80307));
            this.imageListResult.Images.SetKeyName(1, StringTable.GetString2(80770));
            this.imageListResult.Images.SetKeyName(2, StringTable.GetString2(80861));
            this.imageListResult.Images.SetKeyName(3, StringTable.GetString2(80235));
            this.imageListResult.Images.SetKeyName(4, StringTable.GetString2(80588));
            // 
            // pictureLogo
            // 
            resources.ApplyResources(this.pictureLogo, StringTable.GetString2(87696));
            this.pictureLogo.Name = StringTable.GetString2(87696);
            this.pictureLogo.TabStop = false;
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, StringTable.GetString2(87674));
            this.labelTitle.ForeColor = System.Drawing.Color.Black;
            this.labelTitle.Name = StringTable.GetString2(87674);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // imageListLicenseKey
            // 
            this.imageListLicenseKey.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(87660))));
            this.imageListLicenseKey.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLicenseKey.Images.SetKeyName(0, StringTable.GetString2(80307));
            this.imageListLicenseKey.Images.SetKeyName(1, StringTable.GetString2(80861));
            this.imageListLicenseKey.Images.SetKeyName(2, StringTable.GetString2(80235));
            this.imageListLicenseKey.Images.SetKeyName(3, StringTable.GetString2(80588));
            this.imageListLicenseKey.Images.SetKeyName(4, StringTable.GetString2(80770));
            // 
            // QlmActivationControl
            // 
            resources.ApplyResources(this, StringTable.GetString2(87618));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBackground);
            this.Name = StringTable.GetString2(89895);
            this.Load += new System.EventHandler(this.QlmActivationControl_Load);
            this.VisibleChanged += new System.EventHandler(this.QlmActivationControl_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBackground, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureActivateKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureResult)).EndInit();
            this.groupBoxLicense.ResumeLayout(false);
            this.groupBoxLicense.PerformLayout();
            this.glowComputerKey.ResumeLayout(false);
            this.glowComputerKey.PerformLayout();
            this.glowComputerID.ResumeLayout(false);
            this.glowComputerID.PerformLayout();
            this.glowLicenseKey.ResumeLayout(false);
            this.glowLicenseKey.PerformLayout();
            this.panelBackground.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        //================================
        #region EventClasses

        public class ActivateEventArgs : EventArgs
        {
            /// <summary>
            /// Public fields, not properties, filled in by OnQlmActivate and
            /// OnQlmOfflineActivation.
            /// </summary>
            public string activationKey;
            public string computerKey;
            public string computerID;
            /// <summary>
            /// The saved baseProps.QlmLicenseStatus, or the engine's status while the saved one is
            /// still EKeyNotSet.
            /// </summary>
            public ELicenseStatus status;
            public string message;

            public ActivateEventArgs()
            {
            }
        }

        public class ReadKeysEventArgs : EventArgs
        {
            /// <summary>
            /// The handler should set both fields. OnQlmReadKeys copies them back as they are, null
            /// included.
            /// </summary>
            public string activationKey;
            public string computerKey;

            public ReadKeysEventArgs()
            {
            }
        }

        public class WriteKeysEventArgs : EventArgs
        {
            /// <summary>
            /// Filled from the activationKey field and the computer key box before the handler
            /// runs. Changes the handler makes are not read back.
            /// </summary>
            public string activationKey;
            public string computerKey;

            public WriteKeysEventArgs()
            {
            }
        }

        public class EvaluateEventArgs : EventArgs
        {
            public bool evaluate;

            public EvaluateEventArgs()
            {
            }
        }

        #endregion
    }
} //========== End of file ============================== 
