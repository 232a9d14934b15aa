/*
 * Declares the delegate types and enums nested in the wizard control, for use by its other partial
 * parts; the activate, deactivate and floating-license registration handlers receive a sender and
 * event arguments, while the rest take no arguments.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QlmControls.v10
{
    #region QlmWizardControl

    public partial class QlmWizardControl : UserControl, System.ComponentModel.ISupportInitialize
    {
        public delegate void QlmActivateHandler(object sender, ActivateEventArgs args);
        public delegate void QlmBuyNowHandler();
        public delegate void QlmCancelHandler();
        public delegate void QlmCloseHandler();
        public delegate void QlmDeactivateHandler(object sender, DeactivateEventArgs args);
        public delegate void QlmEULAHandler();
        public delegate void QlmHowToGetComputerKeyHandler();
        public delegate void QlmRegisterFloatingLicenseHandler(object sender, RegisterFloatingLicenseEventArgs args);
        public delegate void QlmTryHandler();

        static DateTime aidn = new DateTime(1899, 12, 30);

        public enum EConnectionStatus
        {
            NotSet = 0,
            Online,
            Offline
        }

        public enum EPrivacyConsentStatus
        {
            /// <summary>
            /// Accepted, Refused and Published take the values 1, 2 and 4, so 3 is not used.
            /// </summary>
            NotSet = 0,
            Accepted = 1,
            Refused = 2,
            Published = 4,
        }
        public enum EShowButton
        {
            Never,
            Always,
            Trial,
            /// <summary>
            /// None is an alias, so None and Never are both 0 and compare equal.
            /// </summary>
            None = Never
        }

        public enum ESupportedLocales
        {
            /// <summary>
            /// none is 0, which is the default value of an unassigned field; each locale code has a
            /// fixed value from 1 to 8.
            /// </summary>
            none = 0,
            en = 1,
            de = 2,
            es = 3,
            fr = 4,
            it = 5,
            ja = 6,
            pt = 7,
            sv = 8,
        }
        public enum EUserRegistrationPageVisibility
        {
            /// <summary>
            /// NotSet is -1 so it stays distinct from Never at 0; Never, Always and Trial take 0, 1
            /// and 2, the same numbers as in EShowButton.
            /// </summary>
            NotSet = -1,
            Never,
            Always,
            Trial,
            /// <summary>
            /// TryButton is set explicitly to 4, skipping 3.
            /// </summary>
            TryButton = 4
        }
    }

    #endregion
}
