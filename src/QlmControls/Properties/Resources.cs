namespace QlmControls.Properties
{
    /// <summary>
    /// Strongly typed resources of the activation controls. The .resx is not in the sources:
    /// each string reads as its own resource name and each image is a blank placeholder until
    /// the resources are embedded.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Built on first read of ResourceManager. The check and assignment are not locked, so two
        /// threads on the first read can each build a manager; the last assignment is the one kept.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Every property below goes through this getter, so all strings and images share one
        /// manager.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new PlaceholderResourceManager("QlmControls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Passed to every lookup below. Setting it switches all strings and images at once; left
        /// null, the choice of culture falls to the resource manager.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read looks the resource up again, with nothing cached here, so a change to Culture
        /// shows on the next read.
        /// </summary>
        internal static string PublishedLicenseNoticeHeading => ResourceManager.GetString("PublishedLicenseNoticeHeading", Culture);
        /// <summary>
        /// The string literal is the resource key and the property name only mirrors it. Renaming
        /// the property does not rename the key.
        /// </summary>
        internal static string btnBack => ResourceManager.GetString("btnBack", Culture);
        internal static string btnCancel => ResourceManager.GetString("btnCancel", Culture);
        internal static string btnFinish => ResourceManager.GetString("btnFinish", Culture);
        internal static string btnNext => ResourceManager.GetString("btnNext", Culture);
        internal static string lblEmailHint => ResourceManager.GetString("lblEmailHint", Culture);
        internal static string ActivateButtonText => ResourceManager.GetString("ActivateButtonText", Culture);
        internal static string ActivationError => ResourceManager.GetString("ActivationError", Culture);
        internal static string ActivationFailed => ResourceManager.GetString("ActivationFailed", Culture);
        internal static string ActivationSucceeded => ResourceManager.GetString("ActivationSucceeded", Culture);
        internal static string AuthorizationCodeCaption => ResourceManager.GetString("AuthorizationCodeCaption", Culture);
        internal static string AuthorizationCodePrompt => ResourceManager.GetString("AuthorizationCodePrompt", Culture);
        internal static string AuthorizationCodeTitle => ResourceManager.GetString("AuthorizationCodeTitle", Culture);
        internal static string BundleInfoCloseText => ResourceManager.GetString("BundleInfoCloseText", Culture);
        internal static string BundleInfoContentsCaption => ResourceManager.GetString("BundleInfoContentsCaption", Culture);
        internal static string BundleInfoExpiryCaption => ResourceManager.GetString("BundleInfoExpiryCaption", Culture);
        internal static string BundleInfoLicensesCaption => ResourceManager.GetString("BundleInfoLicensesCaption", Culture);
        internal static string BundleInfoNameCaption => ResourceManager.GetString("BundleInfoNameCaption", Culture);
        internal static string BundleInfoNoExpiry => ResourceManager.GetString("BundleInfoNoExpiry", Culture);
        internal static string BundleInfoTitle => ResourceManager.GetString("BundleInfoTitle", Culture);
        internal static string ButtonCancel => ResourceManager.GetString("ButtonCancel", Culture);
        internal static string ButtonOK => ResourceManager.GetString("ButtonOK", Culture);
        internal static string CancelButtonText => ResourceManager.GetString("CancelButtonText", Culture);
        internal static string CheckForUpdatesButtonText => ResourceManager.GetString("CheckForUpdatesButtonText", Culture);
        /// <summary>
        /// The direct cast yields null for a missing resource but throws InvalidCastException when
        /// the name holds an object that is not a Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap CheckForUpdatesImage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("CheckForUpdatesImage", Culture);
        internal static global::System.Drawing.Bitmap ArrowRight_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ArrowRight_32x32", Culture);
        internal static global::System.Drawing.Bitmap Handshake_256x256 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Handshake_256x256", Culture);
        internal static global::System.Drawing.Bitmap CheckMark => (global::System.Drawing.Bitmap)ResourceManager.GetObject("CheckMark", Culture);
        internal static global::System.Drawing.Bitmap CloseIcon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("CloseIcon", Culture);
        internal static string ComputerKeyRequired => ResourceManager.GetString("ComputerKeyRequired", Culture);
        internal static string CurrentVersionCaption => ResourceManager.GetString("CurrentVersionCaption", Culture);
        internal static string DeactivateButtonText => ResourceManager.GetString("DeactivateButtonText", Culture);
        internal static string DeactivationCaption => ResourceManager.GetString("DeactivationCaption", Culture);
        internal static global::System.Drawing.Bitmap DeactivationIcon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("DeactivationIcon", Culture);
        internal static string DeactivationTitle => ResourceManager.GetString("DeactivationTitle", Culture);
        internal static string DesignModeMessage => ResourceManager.GetString("DesignModeMessage", Culture);
        internal static string DownloadButtonText => ResourceManager.GetString("DownloadButtonText", Culture);
        internal static global::System.Drawing.Bitmap DownloadImage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("DownloadImage", Culture);
        internal static string FinishButtonText => ResourceManager.GetString("FinishButtonText", Culture);
        internal static global::System.Drawing.Bitmap FooterLogo => (global::System.Drawing.Bitmap)ResourceManager.GetObject("FooterLogo", Culture);
        internal static global::System.Drawing.Bitmap Help => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Help", Culture);
        internal static global::System.Drawing.Bitmap InfoImage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("InfoImage", Culture);
        internal static string InvalidActivationKey => ResourceManager.GetString("InvalidActivationKey", Culture);
        internal static global::System.Drawing.Bitmap KeyImage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("KeyImage", Culture);
        internal static string LicenseKeyInvalid => ResourceManager.GetString("LicenseKeyInvalid", Culture);
        internal static string LicenseKeyRequired => ResourceManager.GetString("LicenseKeyRequired", Culture);
        internal static string LicenseKeyValid => ResourceManager.GetString("LicenseKeyValid", Culture);
        internal static string LicenseValid => ResourceManager.GetString("LicenseValid", Culture);
        internal static string NoUpdateAvailableText => ResourceManager.GetString("NoUpdateAvailableText", Culture);
        internal static string ReleaseNotesLinkText => ResourceManager.GetString("ReleaseNotesLinkText", Culture);
        internal static string TrialButtonText => ResourceManager.GetString("TrialButtonText", Culture);
        internal static global::System.Drawing.Bitmap UpToDateImage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("UpToDateImage", Culture);
        internal static string UserPwdCaseSensitive => ResourceManager.GetString("UserPwdCaseSensitive", Culture);
        internal static string UserPwdPassword => ResourceManager.GetString("UserPwdPassword", Culture);
        internal static string UserPwdTitle => ResourceManager.GetString("UserPwdTitle", Culture);
        internal static string UserPwdUser => ResourceManager.GetString("UserPwdUser", Culture);
        internal static global::System.Drawing.Bitmap WizardEula => (global::System.Drawing.Bitmap)ResourceManager.GetObject("WizardEula", Culture);
        /// <summary>
        /// Lower-case names are kept because they must match the resource keys exactly.
        /// </summary>
        internal static global::System.Drawing.Bitmap privacypolicy => (global::System.Drawing.Bitmap)ResourceManager.GetObject("privacypolicy", Culture);
        internal static global::System.Drawing.Bitmap proxy => (global::System.Drawing.Bitmap)ResourceManager.GetObject("proxy", Culture);
    }
}
