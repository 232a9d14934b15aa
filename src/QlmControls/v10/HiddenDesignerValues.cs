// Stand-in: the designer colours, images, cursor and captions these proxies return are hidden in the
// sources (the obfuscator moved them out of the designer code). No value is put in their place:
// a colour is Color.Empty (each control keeps its own default colour), an image or cursor is none
// (the control's default), a caption reads as its own name, as a missing resource string does.
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// baam feeds the back, cancel, continue and finish buttons and buttonPanel. A change here
    /// recolours all of them at once.
    /// </summary>
    internal static class SingletonHolder339
    {
        /// <summary>
        /// Assigning Color.Empty to a WinForms BackColor or ForeColor makes the control take the
        /// ambient value from its parent again.
        /// </summary>
        internal static Color baam() { return Color.Empty; }
        internal static Color GetColor() { return Color.Empty; }
    }

    /// <summary>
    /// bcop is the hover colour of the back, cancel, continue and finish buttons.
    /// </summary>
    internal static class ButtonColorProvider
    {
        internal static Color bcop() { return Color.Empty; }
        internal static Color GetColor() { return Color.Empty; }
    }

    /// <summary>
    /// bgkz sets ForeColor and Textcolor of the minimize and close buttons in the header.
    /// </summary>
    internal static class ecz { internal static Color bgkz() { return Color.Empty; } }
    internal static class ecv { internal static Color bgkr() { return Color.Empty; } }
    /// <summary>
    /// Used only as the DisabledColor of ButtonFinish.
    /// </summary>
    internal static class jzf { internal static Color bscm() { return Color.Empty; } }
    internal static class Holder46 { internal static Color GetColor() { return Color.Empty; } }
    internal static class Holder547 { internal static Color bgbh() { return Color.Empty; } }
    internal static class InstanceHolder168 { internal static Color GetColor() { return Color.Empty; } }
    /// <summary>
    /// Used as the ForeColor of LabelHeader. Empty lets the label follow statusPanel.
    /// </summary>
    internal static class SingletonHolder0772 { internal static Color bdaj() { return Color.Empty; } }

    /// <summary>
    /// Each image here is assigned to both Iconimage and ImageActive of one header button, so both
    /// slots always hold the same value.
    /// </summary>
    internal static class InstanceHolder537 { internal static Image bpvs() { return null; } }
    internal static class InstanceHolder538 { internal static Image bpvu() { return null; } }
    internal static class InstanceHolder540 { internal static Image bpvy() { return null; } }
    internal static class jyz { internal static Image bsca() { return null; } }
    internal static class InstanceHolder399 { internal static Cursor GetCursor() { return null; } }

    /// <summary>
    /// Each caption is its own class name through nameof. Renaming the class changes the text
    /// shown, and a caption is never null or empty.
    /// </summary>
    internal static class InstanceHolder476 { internal static string bpra() { return nameof(InstanceHolder476); } }
    internal static class InstanceHolder477 { internal static string bprc() { return nameof(InstanceHolder477); } }
    internal static class InstanceHolder478 { internal static string bpre() { return nameof(InstanceHolder478); } }
    internal static class InstanceHolder479 { internal static string bprg() { return nameof(InstanceHolder479); } }
    internal static class InstanceHolder488 { internal static string bpry() { return nameof(InstanceHolder488); } }
    internal static class InstanceHolder490 { internal static string bpsc() { return nameof(InstanceHolder490); } }
    internal static class InstanceHolder495 { internal static string bpsm() { return nameof(InstanceHolder495); } }
    internal static class InstanceHolder498 { internal static string bpss() { return nameof(InstanceHolder498); } }
    internal static class InstanceHolder505 { internal static string bptg() { return nameof(InstanceHolder505); } }
    internal static class InstanceHolder517 { internal static string bpue() { return nameof(InstanceHolder517); } }
    internal static class InstanceHolder518 { internal static string bpug() { return nameof(InstanceHolder518); } }
    internal static class InstanceHolder519 { internal static string bpui() { return nameof(InstanceHolder519); } }
    internal static class InstanceHolder521 { internal static string bpum() { return nameof(InstanceHolder521); } }
    internal static class InstanceHolder543 { internal static string bpwe() { return nameof(InstanceHolder543); } }
    internal static class InstanceHolder550 { internal static string bpws() { return nameof(InstanceHolder550); } }
    internal static class InstanceHolder558 { internal static string GetCaption() { return nameof(InstanceHolder558); } }
    internal static class SingletonHolderBob { internal static string Get() { return nameof(SingletonHolderBob); } }
    internal static class SingletonHolderBof { internal static string Get() { return nameof(SingletonHolderBof); } }
    internal static class SingletonHolderBoh { internal static string Get() { return nameof(SingletonHolderBoh); } }

    internal static class WelcomeImageProvider { internal static Image GetImage() { return null; } }
    internal static class BundleImageProvider { internal static Image GetImage() { return null; } }
    internal static class ActivationImageProvider { internal static Image GetImage() { return null; } }
    internal static class RegisterImageProvider { internal static Image GetImage() { return null; } }
    internal static class FloatingImageProvider { internal static Image GetImage() { return null; } }
    internal static class DeactivationImageProvider { internal static Image GetImage() { return null; } }
    internal static class ProgressImageSource { internal static Image GetImage() { return null; } }
    internal static class TrayImageSource { internal static Image GetImage() { return null; } }

    /// <summary>
    /// The properties and GetScanQrCodeText return their own member names, while GetCaption returns
    /// the class name.
    /// </summary>
    internal static class CaptionResources
    {
        /// <summary>
        /// Same text as QrCodeTitle.Get, so the two sources cannot differ.
        /// </summary>
        internal static string QrCodeTitle { get { return nameof(QrCodeTitle); } }
        internal static string CloseButtonText { get { return nameof(CloseButtonText); } }
        internal static string GetCaption() { return nameof(CaptionResources); }
        internal static string GetScanQrCodeText() { return nameof(GetScanQrCodeText); }
    }

    internal static class PageIconResource { internal static Image Get() { return null; } }
    internal static class KeyImageResource { internal static Image Get() { return null; } }
    internal static class BrandImageResource { internal static Image Get() { return null; } }
    internal static class CopyButtonImage { internal static Image Get() { return null; } }
    internal static class ReadOnlyTextColor { internal static Color GetColor() { return Color.Empty; } }
    internal static class QrLinkColor { internal static Color GetColor() { return Color.Empty; } }
    internal static class CodeLabelCaption { internal static string Get() { return nameof(CodeLabelCaption); } }
    internal static class ResponseLabelCaption { internal static string Get() { return nameof(ResponseLabelCaption); } }
    internal static class SecondaryCodeCaption { internal static string Get() { return nameof(SecondaryCodeCaption); } }
    internal static class TitleCaption { internal static string Get() { return nameof(TitleCaption); } }

    /// <summary>
    /// Returns the class name, not the method name as WizardText does.
    /// </summary>
    internal static class ProductKeyMessages { internal static string GetInvalidKeyMessage() { return nameof(ProductKeyMessages); } }
    internal static class EmptyKeyMessageProvider { internal static string GetMessage() { return nameof(EmptyKeyMessageProvider); } }
    /// <summary>
    /// The text holds no format items, so string.Format with a day count returns it unchanged and
    /// drops the count.
    /// </summary>
    internal static class DefaultRemainingDaysFormat { internal static string Get() { return nameof(DefaultRemainingDaysFormat); } }
    internal static class DefaultMessageProvider { internal static string GetMessage() { return nameof(DefaultMessageProvider); } }
    internal static class EvaluationErrorMessage { internal static string Get() { return nameof(EvaluationErrorMessage); } }
    internal static class ActivationErrorMessage { internal static string Get() { return nameof(ActivationErrorMessage); } }
    internal static class MissingActivationKeyMessage { internal static string Get() { return nameof(MissingActivationKeyMessage); } }
    internal static class RegistryDeactivationMessage { internal static string Get() { return nameof(RegistryDeactivationMessage); } }
    internal static class LicenseFileDeactivatedMessage { internal static string Get() { return nameof(LicenseFileDeactivatedMessage); } }
    internal static class DeactivationFailedMessage { internal static string Get() { return nameof(DeactivationFailedMessage); } }
    internal static class OfflineKeyRequiredMessage { internal static string Get() { return nameof(OfflineKeyRequiredMessage); } }
    internal static class MissingUnlockCodeMessage { internal static string Get() { return nameof(MissingUnlockCodeMessage); } }
    internal static class InvalidUnlockCodeMessage { internal static string Get() { return nameof(InvalidUnlockCodeMessage); } }
    internal static class StoreKeysFailedMessageProvider { internal static string GetMessage() { return nameof(StoreKeysFailedMessageProvider); } }
    internal static class ErrorTextProvider { internal static string GetErrorText() { return nameof(ErrorTextProvider); } }
    internal static class QrCodeTitle { internal static string Get() { return nameof(QrCodeTitle); } }
    internal static class PrivacyPolicyTitleText { internal static string Get() { return nameof(PrivacyPolicyTitleText); } }
    internal static class PreviousButtonText { internal static string Get() { return nameof(PreviousButtonText); } }
    internal static class WizardText
    {
        /// <summary>
        /// The method names themselves are the texts returned.
        /// </summary>
        internal static string GetEulaTitle() { return nameof(GetEulaTitle); }
        internal static string GetOfflineButtonText() { return nameof(GetOfflineButtonText); }
    }
}
