#pragma warning disable CS0108
namespace QlmControls.v10;

using System;

using System.Collections.Generic;

using System.ComponentModel;


using System.Diagnostics.CodeAnalysis;

using System.IO;

using System.Threading;

using System.Windows.Forms;

using System.Xml.Serialization;

using DevExpress.XtraWizard;

using global::QlmLicenseLib;

public partial class QlmWizardControl : UserControl, ISupportInitialize
{
    /// <summary>
    /// Validates the offline page input, activates, stores keys and logs the result; every failure
    /// path sets the red 48 and 24 pixel images together with the message, and success sets the
    /// green ones.
    /// </summary>
    public virtual void ActivateOffline(object? sender, EventArgs e)
    {
        try
        {
            // Per-attempt state is reset first, so a failed attempt cannot leave
            // activationCompleted true or keep log text from an earlier run.
            this.IsTrialAvailable = false;
            this.activationInfo = string.Empty;
            WizardStateResetter.Reset(this);
            this.activationKey = this.offlineActivationPage.ActivationKeyBox.Text.Trim();
            this.activationCompleted = false;
            // An empty key is rejected only in product activation mode; otherwise an empty key
            // goes on to the unlock code checks. Like the other early returns in the try block,
            // this return skips the log append and the completion notification at the end of the
            // method.
            if (string.IsNullOrEmpty(this.activationKey) && ProductActivationChecker.IsProductActivation(this))
            {
                ShowLicenseResult(Properties.Resources.LicenseKeyRequired, true);
                SetResultImages(QlmResultErrorImage48, true);
                SetActivationImages(QlmResultErrorImage24, true);
                return;
            }

            // All three conditions must hold: the offline key requirement check and key validation
            // both pass while offline activation is not supported, and only then is the offline
            // key error shown.
            if (ActivationKeyChecker.Check(OfflineKeyRequirement.Get(this))
                && LicenseKeyValidator.Validate(this.license, this.activationKey)
                && !OfflineActivationSupport.IsSupported(this))
            {
                ShowLicenseResult(OfflineKeyRequiredMessage.Get(), true);
                SetResultImages(QlmResultErrorImage48, true);
                SetActivationImages(QlmResultErrorImage24, true);
                return;
            }

            // The identifier is derived from the unlock code box text as typed, before trimming,
            // while appMac below holds the trimmed text.
            var computerId = GetLicenseIdentifier(this.offlineActivationPage.SecondaryCodeBox.Text);
            var appMac = string.Empty;
            appMac = this.offlineActivationPage.SecondaryCodeBox.Text.Trim();
            // Because the text was trimmed, a box holding only whitespace counts as a missing
            // unlock code.
            if (string.IsNullOrEmpty(appMac))
            {
                ShowLicenseResult(MissingUnlockCodeMessage.Get(), true);
                SetResultImages(QlmResultErrorImage48, true);
                SetActivationImages(QlmResultErrorImage24, true);
                return;
            }

            if (UnlockCodeChecker.IsInvalid(this, appMac))
            {
                ShowLicenseResult(InvalidUnlockCodeMessage.Get(), true);
                SetResultImages(QlmResultErrorImage48, true);
                SetActivationImages(QlmResultErrorImage24, true);
                return;
            }

            // activationInfo gathers log text through the method and is written to ActivationLog
            // in one call near the end.
            this.activationInfo += string.Format(StringTable.GetString2(159132), appMac);
            var activationMessage = string.Empty;
            var activate = true;
            var activated = false;
            if (ProductActivationChecker.IsProductActivation(this))
            {
                // Product activation reports through its ref arguments; only its boolean result is
                // used here.
                if (ProductActivator.Activate(this, this.activationKey, true, true, true, ref activate, ref activationMessage, ref activated))
                {
                    this.activationInfo += string.Format(StringTable.GetString2(158702), this.activationKey);
                }
                else
                {
                    // When product activation fails, status bit 64 decides the path: if set, the
                    // failure is logged and offline evaluation still runs; if clear, the method
                    // logs and returns, so neither the log append nor the notification happens.
                    var status = (int)this.license.GetStatus();
                    if (LicenseStatusFlagChecker.HasFlag(this, status, 64))
                    {
                        this.activationInfo += string.Format(StringTable.GetString2(156748), this.activationKey);
                    }
                    else
                    {
                        this.activationInfo += string.Format(StringTable.GetString2(156708), this.activationKey);
                        return;
                    }
                }
            }

            var saveHash = string.Empty;
            // saveHash is filled by the evaluator and appended to both the success and the error
            // message shown below.
            if (OfflineKeyEvaluator.Evaluate(this.license, this.activationKey, appMac, computerId, ref saveHash))
            {
                this.licenseStatus = (int)this.license.GetStatus();
                string statusMessage;
                // A demo key that has its own activation message shows that message; in every
                // other success case the text is EvaluationErrorMessage followed by saveHash.
                if (HasFlags((ELicenseStatus)this.licenseStatus, ELicenseStatus.EKeyDemo)
                    && !string.IsNullOrEmpty(LicenseActivationMessageReader.GetMessage(this)))
                {
                    statusMessage = LicenseActivationMessageReader.GetMessage(this);
                }
                else
                {
                    statusMessage = string.Format("{0} {1}", EvaluationErrorMessage.Get(), saveHash);
                }

                ShowLicenseResult(statusMessage, true);
                SetResultImages(QlmResultSuccessImage48, true);
                SetActivationImages(QlmResultSuccessImage24, true);
                this.activationCompleted = true;
                // Outside product activation the unlock code is copied into the deactivation
                // page's code box, which Deactivate later reads as the key to release.
                if (!ProductActivationChecker.IsProductActivation(this))
                {
                    this.deactivationPage.codeTextBox.Text = appMac;
                }

                ActivationStateUpdater.Update(this);
                var storedActivationKey = string.Empty;
                var storedComputerKey = string.Empty;
                // The previously stored keys are read before the new ones are stored, so the
                // comparison further down sees the old computer key.
                LicenseKeyExtractor.GetKeys(this.license, ref storedActivationKey, ref storedComputerKey);
                var keyFound = false;
                var keyReplaced = false;
                var storeMessage = string.Empty;
                // A failed store shows an error box only when the key was not found, or when it
                // was found but not replaced and the error policy asks for a report; for example,
                // found but not replaced with reporting off stays silent.
                if (!LicenseKeyStorer.Store(this.license, this.activationKey, appMac, ref keyFound, ref keyReplaced, ref storeMessage)
                    && (!keyFound || (!keyReplaced && LicenseErrorPolicy.ShouldReport(this.license))))
                {
                    MessageBox.Show(this, storeMessage, InstanceHolder558.GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // computerKey is later passed to ActivationSupportNotifier during deactivation.
                this.computerKey = appMac;
                // A mode of -1 skips the comparison between the stored and new computer keys and
                // the log line that goes with it.
                if (ActivationModeReader.GetMode(this) != -1)
                {
                    if (!KeyComparer.AreEqual(storedComputerKey, appMac))
                    {
                        ActivationLog.Append(this, string.Format(StringTable.GetString2(157127), storedComputerKey, appMac));
                        // A changed computer key clears the license's cached validation results.
                        this.license.ClearValidationResults();
                    }
                    else
                    {
                        ActivationLog.Append(this, string.Format(StringTable.GetString2(157052), storedComputerKey, appMac));
                    }
                }
            }
            else
            {
                // The failed evaluation is shown to the user and also added to the log text with
                // the unlock code and saveHash.
                var errorMessage = string.Format("{0} {1}", ActivationErrorMessage.Get(), saveHash);
                ShowLicenseResult(errorMessage, true);
                SetResultImages(QlmResultErrorImage48, true);
                SetActivationImages(QlmResultErrorImage24, true);
                this.activationInfo += string.Format(StringTable.GetString2(156969), appMac, saveHash);
            }
        }
        catch (Exception ex)
        {
            // Exceptions are shown as the activation error followed by the exception message;
            // control then falls through to the log append and the notification.
            var msg = string.Format("{0} {1}", ActivationErrorMessage.Get(), ex.Message);
            ShowLicenseResult(msg, true);
            SetResultImages(QlmResultErrorImage48, true);
            SetActivationImages(QlmResultErrorImage24, true);
        }

        // This is reached after a success, a failed evaluation or an exception, but not after any
        // early return in the try block.
        ActivationLog.Append(this, this.activationInfo);
        ActivationCompletedNotifier.Notify(this, sender, e);
    }

    /// <summary>
    /// Joins two messages with " | ", skipping either one that is empty: ("A","B") gives "A | B",
    /// ("","B") gives "B", and ("A","") or ("A",null) gives "A".
    /// </summary>
    private string AppendMessage(string message, string appendMessage)
    {
        if (string.IsNullOrEmpty(appendMessage) == false)
        {
            if (!string.IsNullOrEmpty(message))
            {
                return string.Concat(message, " | ", appendMessage);
            }

            return appendMessage;
        }

        return message;
    }

    /// <summary>
    /// The code box may hold the unlock code copied there by a successful non-product offline
    /// activation.
    /// </summary>
    public virtual void Deactivate(object? sender, EventArgs e)
    {
        this.activationKey = this.deactivationPage.codeTextBox.Text.Trim();
        this.DeactivateLicense(sender, e, this.activationKey);
    }

    /// <summary>
    /// Deletes stored keys from the license's configured location and then from the file,
    /// common-data file and registry locations; StoreKeysLocation is switched for each extra call
    /// and restored afterwards.
    /// </summary>
    private bool TryStoreKeyInAllLocations(out string errorMessage)
    {
        var errorMessage2 = "";
        errorMessage = string.Empty;
        EStoreKeysTo eStoreKeysTo = LicenseKeySource.GetStoreKeysTo(this.license);
        var result = false;

        try
        {
            // Only this first deletion decides the return value and fills errorMessage; the later
            // calls write to errorMessage2, which is never returned.
            result = KeyDeleter.DeleteKeys(this.license, EncryptionAlgorithmFactory.Create(this), true, false, true, ref errorMessage);
            // This test compares against the enum's default value, not against EFile, so the file
            // deletion runs whenever the configured location is anything but that default.
            if (eStoreKeysTo != default(EStoreKeysTo))
            {
                this.license.StoreKeysLocation = EStoreKeysTo.EFile;
                _ = KeyDeleter.DeleteKeys(this.license, EncryptionAlgorithmFactory.Create(this), true, false, true, ref errorMessage2);
            }

            if (eStoreKeysTo != EStoreKeysTo.EFileCommonData)
            {
                this.license.StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                _ = KeyDeleter.DeleteKeys(this.license, EncryptionAlgorithmFactory.Create(this), true, false, true, ref errorMessage2);
            }

            if (eStoreKeysTo != EStoreKeysTo.ERegistry)
            {
                this.license.StoreKeysLocation = EStoreKeysTo.ERegistry;
                _ = KeyDeleter.DeleteKeys(this.license, EncryptionAlgorithmFactory.Create(this), true, false, true, ref errorMessage2);
            }
        }
        catch
        {
        }
        finally
        {
            // The configured location is restored even after an exception, so the license keeps
            // storing keys where it did before the call.
            this.license.StoreKeysLocation = eStoreKeysTo;
        }

        return result;
    }

    /// <summary>
    /// Releases the license for the given key; IsEulaAccepted is used here as the success flag that
    /// later steps check.
    /// </summary>
    public virtual void DeactivateLicense(object? sender, EventArgs e, string activationKey)
    {
        var generatedMac = "";
        var deactivationResult = string.Empty;
        var requestDate = default(DateTime);
        this.deactivationMessage = string.Empty;
        this.IsEulaAccepted = false;
        try
        {
            var message = string.Empty;
            var key = activationKey;
            // With multiple computers, the stored activation key from the license replaces the key
            // that was passed in.
            if (MultipleComputerChecker.HasMultipleComputers(this))
            {
                var storedComputerKey = this.computerKey;
                LicenseKeyExtractor.GetKeys(this.license, ref key, ref storedComputerKey);
            }

            // With no key to release the method returns before DeactivationCompletedNotifier runs.
            if (string.IsNullOrEmpty(key))
            {
                message = MissingActivationKeyMessage.Get();
                this.deactivationPage.noteLabel.Text = message;
                this.deactivationPage.checkIcon.Image = QlmResultErrorImage24;
                this.deactivationPage.footerIcon.Image = QlmResultErrorImage48;
                return;
            }

            // A failed product deactivation only adds a note to the message; the remaining release
            // steps still run.
            if (!ProductDeactivator.Deactivate(this, key, true, true, ref deactivationResult))
            {
                message = this.AppendMessage(message, RegistryDeactivationMessage.Get());
            }

            if (FloatingLicenseChecker.UsesFloatingLicense(this))
            {
                var floatingLicenseMgr = new QlmFloatingLicenseMgr(string.Empty, this.license);
                var path = string.Empty;
                floatingLicenseMgr.ReadFloatingLicenseLocation(ref path);
                if (!string.IsNullOrEmpty(path))
                {
                    // The floating license file is deleted only when a location was read;
                    // generatedMac may be filled here and is shown if the release fails.
                    FloatingLicenseFileDeleter.Delete(this, path, ref generatedMac);
                }
            }

            _ = GetLicenseIdentifier(activationKey);
            // This result is used only when the server release branch below is not taken.
            var flag = SingletonHolderRnv.DeactivateLicenseFile(this, ref generatedMac);
            if (FloatingLicenseOption.IsEnabled(this))
            {
                SingletonHolderRnx.RemoveCommand(this, "Source:GACINSTALL");
                SingletonHolderRnx.RemoveCommand(this, "Source:REFERENCE");
            }

            if (InternetLicenseOption.IsEnabled(this))
            {
                SingletonHolderRnx.RemoveCommand(this, "Source:WEB");
                SingletonHolderRnx.RemoveCommand(this, "Source:RECOVERY");
            }

            // The stored license key is overwritten with an empty string before any server release
            // is tried.
            LicenseKeyWriter.Write(this, string.Empty);
            var text = string.Empty;
            // The server release path needs a valid license type and non-empty license data;
            // otherwise the license file result decides the outcome.
            if (this.license.IsLicenseTypeValid(this.license.LicenseType)
                && !string.IsNullOrEmpty(LicenseDataReader.GetData(this.license)))
            {
                if (ComputerKeyReader.TryRead(this.license, string.Empty, ref text, ref requestDate))
                {
                    var dosInstallerStyle = InternetLicenseChecker.IsInternetLicense(this);
                    // The internet license flag is passed twice, once negated and once as is, as
                    // two separate release options.
                    this.license.ReleaseLicense(string.Empty, key, GetLicenseIdentifier(key), string.Empty, !dosInstallerStyle, dosInstallerStyle, out text);
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // Only a parsed server response counts as success; on failure the reader's
                    // deactivationMessage is appended and shown instead.
                    if (LicenseReader.Read(this.license, text, ref licenseInfo, ref this.deactivationMessage))
                    {
                        ReferenceCount.DecrementCount(this.referenceCount, key);
                        message = this.AppendMessage(message, SingletonHolderBob.Get());
                        this.deactivationPage.noteLabel.Text = message;
                        this.deactivationPage.checkIcon.Image = QlmResultSuccessImage24;
                        this.deactivationPage.footerIcon.Image = QlmResultSuccessImage48;
                        this.IsEulaAccepted = true;
                        this.activationCompleted = false;
                    }
                    else
                    {
                        message = this.AppendMessage(message, this.deactivationMessage);
                        this.deactivationPage.noteLabel.Text = message;
                        this.deactivationPage.checkIcon.Image = QlmResultErrorImage24;
                        this.deactivationPage.footerIcon.Image = QlmResultErrorImage48;
                    }

                    SingletonHolderBod.Refresh(this);
                }
                else if (MessageBox.Show(this, SingletonHolderBof.Get(), InstanceHolder558.GetCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var win = new QlmScanQrCodeFrm(this, SingletonHolderBoh.Get(), this.QlmCustomerSiteUrl, "Source:QRCODE", FloatingLicenseOption.IsEnabled(this), InternetLicenseOption.IsEnabled(this));
                    win.InitSettings(this.QlmFormBackColor, this.QlmFormHeaderBackColor, this.QlmFormHeaderForeColor, this.QlmFormLeftPanelColor, this.QlmFormFooterColor, this.QlmForeColorControls, this.QlmForeColorText, this.QlmForeColorResult, this.QlmBackColorButtons, this.QlmForeColorButtons, this.QlmHoverBackColorButtons, this.QlmHoverForeColorButtons, this.QlmHoverColor, this.QlmBackColorText, this.QlmBorderColorText, this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText, this.QlmBorderColorButtons, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);
                    win.ShowDialog(this);
                    // The dialog result is not checked, so closing the form counts as success.
                    this.IsEulaAccepted = true;
                    this.activationCompleted = false;
                }
                else
                {
                    var computerId = GetLicenseIdentifier(key);
                    var verificationCode = DeactivationCodeGenerator.Generate(this.license, key, computerId, ELicenseBinding.None);
                    var win2 = VerificationFormFactory.Create(LicenseKeyProvider.GetLicenseKey(this), computerId, verificationCode, false);
                    win2.InitSettings(this.QlmFormBackColor, this.QlmFormHeaderBackColor, this.QlmFormHeaderForeColor, this.QlmFormLeftPanelColor, this.QlmFormFooterColor, this.QlmForeColorControls, this.QlmForeColorText, this.QlmForeColorResult, this.QlmBackColorButtons, this.QlmForeColorButtons, this.QlmHoverBackColorButtons, this.QlmHoverForeColorButtons, this.QlmHoverColor, this.QlmBackColorText, this.QlmBorderColorText, this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText, this.QlmBorderColorButtons, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);
                    win2.ShowDialog(this);
                    this.IsEulaAccepted = true;
                    this.activationCompleted = false;
                }

                if (this.IsEulaAccepted)
                {
                    // Every successful path in this branch decrements the count by customer email;
                    // the parsed server path has already decremented it by key as well.
                    ReferenceCount.DecrementCount(this.referenceCount, this.customerEmail);
                    ActivationSupportNotifier.Notify(this, this.computerKey);
                }

                // Success with no message collected shows the standard success text.
                if (string.IsNullOrEmpty(message) && this.IsEulaAccepted)
                {
                    message = SingletonHolderBob.Get();
                }

                // The label is set again here; the error images from a failed server response
                // stay, because only success replaces them.
                this.deactivationPage.noteLabel.Text = message;
                if (this.IsEulaAccepted)
                {
                    this.deactivationPage.checkIcon.Image = QlmResultSuccessImage24;
                    this.deactivationPage.footerIcon.Image = QlmResultSuccessImage48;
                }
            }
            else if (flag)
            {
                message = this.AppendMessage(message, LicenseFileDeactivatedMessage.Get());
                this.deactivationPage.noteLabel.Text = message;
                this.deactivationPage.checkIcon.Image = QlmResultSuccessImage24;
                this.deactivationPage.footerIcon.Image = QlmResultSuccessImage48;
                this.IsEulaAccepted = true;
                ActivationSupportNotifier.Notify(this, this.computerKey);
            }
            else
            {
                // The failure text carries generatedMac, which may have been filled during the
                // floating or license file removal.
                message = this.AppendMessage(DeactivationFailedMessage.Get(), generatedMac);
                this.deactivationPage.noteLabel.Text = message;
                this.deactivationPage.checkIcon.Image = QlmResultErrorImage24;
                this.deactivationPage.footerIcon.Image = QlmResultErrorImage48;
            }
        }
        catch (Exception ex)
        {
            // The exception text is shown and the method still runs the completion notifier below.
            this.deactivationPage.noteLabel.Text = ex.Message;
            this.deactivationPage.checkIcon.Image = QlmResultErrorImage24;
            this.deactivationPage.footerIcon.Image = QlmResultErrorImage48;
        }

        DeactivationCompletedNotifier.Notify(this, sender, e);
    }

    /// <summary>
    /// Appends the deactivated key, with a fixed substring removed and trimmed, to a user data
    /// field, separated by a space: existing "A" and key "B" become "A B".
    /// </summary>
    private void ReportDeactivation(string deactivatedKey)
    {
        var isWritten = false;
        var isUpdated = false;
        var writeMessage = string.Empty;
        try
        {
            var data = string.Empty;
            UserDataReader.Read(this.license, StringTable.GetString2(162497), StringTable.GetString2(162328), 0, ref data);
            if (string.IsNullOrEmpty(data) == false)
            {
                data = string.Concat(data, " ");
            }

            data = string.Concat(data, deactivatedKey.Replace(StringTable.GetString2(162787), "").Trim());
            UserDataWriter.Write(this.license, data, StringTable.GetString2(162328), 0, ref isWritten, ref isUpdated, ref writeMessage);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Subscription is lock-free: the handler list is rebuilt and swapped with CompareExchange, and
    /// the loop retries when another thread changed the field between the read and the swap.
    /// </summary>
    public event QlmCloseHandler? QlmClose
    {
        add
        {
            QlmCloseHandler qlmCloseHandler;
            var qlmCloseHandler2 = this.closeHandler;
            do
            {
                qlmCloseHandler = qlmCloseHandler2;
                QlmCloseHandler value2 = (QlmCloseHandler)Delegate.Combine(qlmCloseHandler, value);
                qlmCloseHandler2 = Interlocked.CompareExchange(ref this.closeHandler, value2, qlmCloseHandler);
            }
            while (qlmCloseHandler2 != qlmCloseHandler);
        }

        remove
        {
            QlmCloseHandler qlmCloseHandler;
            var qlmCloseHandler2 = this.closeHandler;
            do
            {
                qlmCloseHandler = qlmCloseHandler2;
                QlmCloseHandler value2 = (QlmCloseHandler)Delegate.Remove(qlmCloseHandler, value);
                qlmCloseHandler2 = Interlocked.CompareExchange(ref this.closeHandler, value2, qlmCloseHandler);
            }
            while (qlmCloseHandler2 != qlmCloseHandler);
        }
    }

    /// <summary>
    /// Uses the same compare-and-swap retry loop as QlmClose, over buyNowHandler.
    /// </summary>
    public event QlmBuyNowHandler? QlmBuyNow
    {
        add
        {
            QlmBuyNowHandler qlmBuyNowHandler;
            var qlmBuyNowHandler2 = this.buyNowHandler;
            do
            {
                qlmBuyNowHandler = qlmBuyNowHandler2;
                QlmBuyNowHandler value2 = (QlmBuyNowHandler)Delegate.Combine(qlmBuyNowHandler, value);
                qlmBuyNowHandler2 = Interlocked.CompareExchange(ref this.buyNowHandler, value2, qlmBuyNowHandler);
            }
            while (qlmBuyNowHandler2 != qlmBuyNowHandler);
        }

        remove
        {
            QlmBuyNowHandler qlmBuyNowHandler;
            var qlmBuyNowHandler2 = this.buyNowHandler;
            do
            {
                qlmBuyNowHandler = qlmBuyNowHandler2;
                QlmBuyNowHandler value2 = (QlmBuyNowHandler)Delegate.Remove(qlmBuyNowHandler, value);
                qlmBuyNowHandler2 = Interlocked.CompareExchange(ref this.buyNowHandler, value2, qlmBuyNowHandler);
            }
            while (qlmBuyNowHandler2 != qlmBuyNowHandler);
        }
    }

    /// <summary>
    /// LicenseManager.UsageMode covers design-time cases where DesignMode alone is false, such as
    /// inside constructors or in nested controls.
    /// </summary>
    internal bool IsDesignMode => this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;
}
