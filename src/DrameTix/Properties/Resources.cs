// Stand-in for the console's resources, which are not in the repo: each image is a blank
// placeholder bitmap and each string returns its own resource name.
using System.Drawing;

namespace DrameTix.Properties
{
    /// <summary>
    /// Every getter builds its value on each read and keeps no state. Images are new 16 by 16
    /// bitmaps, and strings are the member's own name.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Each call returns a new Bitmap, so every caller owns and disposes its own. Two reads of
        /// the same property never give the same object.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Compare these images by content, never by reference, because every read is a different
        /// instance. Cache one if it is drawn often, since each read allocates.
        /// </summary>
        public static Bitmap ActiveCustomersTileImage { get { return Blank(); } }
        public static Bitmap AlertTileImage { get { return Blank(); } }
        public static Bitmap AppIcon { get { return Blank(); } }
        public static Bitmap CustomersTileImage { get { return Blank(); } }
        public static Bitmap FileAssociation { get { return Blank(); } }
        public static Bitmap InfoIcon { get { return Blank(); } }
        public static Bitmap InstallsTileImage { get { return Blank(); } }
        public static Bitmap OpenFile { get { return Blank(); } }
        public static Bitmap OrdersTileImage { get { return Blank(); } }
        public static Bitmap ProductsTileImage { get { return Blank(); } }
        public static Bitmap RenewalsTileImage { get { return Blank(); } }
        public static Bitmap SaveAndClose { get { return Blank(); } }
        public static Bitmap SummaryTileImage { get { return Blank(); } }
        public static Bitmap WindowsTileImage { get { return Blank(); } }

        /// <summary>
        /// Each string is its member name, e.g. AllProducts reads "AllProducts". Any UI text or
        /// comparison built on these sees that name.
        /// </summary>
        public static string AllProducts { get { return nameof(AllProducts); } }
        public static string DashboardFrmId { get { return nameof(DashboardFrmId); } }
        public static string DashboardFrmTitle { get { return nameof(DashboardFrmTitle); } }
        public static string ErrSignFile { get { return nameof(ErrSignFile); } }
        public static string LogFileNotFound { get { return nameof(LogFileNotFound); } }
        public static string MsgOverwriteFile { get { return nameof(MsgOverwriteFile); } }
        public static string SaveSettingsError { get { return nameof(SaveSettingsError); } }
        /// <summary>
        /// These texts hold no format placeholders. A string.Format call with arguments on them
        /// therefore yields just the name.
        /// </summary>
        public static string SupportEmailBody { get { return nameof(SupportEmailBody); } }
        public static string SupportEmailDetails { get { return nameof(SupportEmailDetails); } }
        public static string SupportEmailSubject { get { return nameof(SupportEmailSubject); } }
        public static string SupportEmailWithLog { get { return nameof(SupportEmailWithLog); } }
        public static string LicenseTypePermanentGeneric { get { return nameof(LicenseTypePermanentGeneric); } }
        public static string LicenseTypeComputerName { get { return nameof(LicenseTypeComputerName); } }
        public static string LicenseTypePermanentComputerKey { get { return nameof(LicenseTypePermanentComputerKey); } }
        public static string LicenseTypeActivation { get { return nameof(LicenseTypeActivation); } }
        /// <summary>
        /// The message and help texts below are names too. A dialog that shows one displays the
        /// identifier itself, e.g. "MsgLicenseExpired".
        /// </summary>
        public static string MsgLicenseExpired { get { return nameof(MsgLicenseExpired); } }
        public static string MsgLicenseInvalid { get { return nameof(MsgLicenseInvalid); } }
        public static string MsgEngineVersionNotSupported { get { return nameof(MsgEngineVersionNotSupported); } }
        public static string MsgComputerNameRequired { get { return nameof(MsgComputerNameRequired); } }
        public static string HelpPermanentGeneric { get { return nameof(HelpPermanentGeneric); } }
        public static string HelpActivation { get { return nameof(HelpActivation); } }
        public static string HelpComputerName { get { return nameof(HelpComputerName); } }
        public static string HelpPermanentComputerKey { get { return nameof(HelpPermanentComputerKey); } }
        public static string CodeGenDescription { get { return nameof(CodeGenDescription); } }
        public static string FinishReviewText { get { return nameof(FinishReviewText); } }
        public static string FinishCredentialsText { get { return nameof(FinishCredentialsText); } }
        public static string FinishHeaderText { get { return nameof(FinishHeaderText); } }
        public static string FinishConfigPageText { get { return nameof(FinishConfigPageText); } }
        public static string FinishCodeGenText { get { return nameof(FinishCodeGenText); } }
        public static string AcceptWarningText { get { return nameof(AcceptWarningText); } }
        public static string AcceptReviewText { get { return nameof(AcceptReviewText); } }
        public static string AcceptCredentialsText { get { return nameof(AcceptCredentialsText); } }
        public static string AcceptHeaderText { get { return nameof(AcceptHeaderText); } }
        public static string AcceptConfigPageText { get { return nameof(AcceptConfigPageText); } }
        public static string AcceptCodeGenText { get { return nameof(AcceptCodeGenText); } }
        public static string MsgFileNotFound { get { return nameof(MsgFileNotFound); } }
        public static string MsgCannotDeleteProduct { get { return nameof(MsgCannotDeleteProduct); } }
        public static string MsgDeleteProductFailed { get { return nameof(MsgDeleteProductFailed); } }
        public static string MsgLicenseNotValid { get { return nameof(MsgLicenseNotValid); } }
        public static string MsgEvaluationNotice { get { return nameof(MsgEvaluationNotice); } }
        public static string MsgProductLimit { get { return nameof(MsgProductLimit); } }
        public static string MsgConfirmDeleteProduct { get { return nameof(MsgConfirmDeleteProduct); } }
        public static string ExpiredLicenseMessage { get { return nameof(ExpiredLicenseMessage); } }
        public static string InvalidLicenseMessage { get { return nameof(InvalidLicenseMessage); } }
        public static string SaveErrorMessage { get { return nameof(SaveErrorMessage); } }
        public static string FeatureLimitMessage { get { return nameof(FeatureLimitMessage); } }
        public static string ReminderCheckboxText { get { return nameof(ReminderCheckboxText); } }
        /// <summary>
        /// A question box built on these has the name as its whole prompt. The buttons' result is
        /// unaffected.
        /// </summary>
        public static string NewKeyPairWarning { get { return nameof(NewKeyPairWarning); } }
        public static string RegenerateKeysQuestion { get { return nameof(RegenerateKeysQuestion); } }
        public static string RegenerateCodesQuestion { get { return nameof(RegenerateCodesQuestion); } }
    }
}
