namespace QlmLicenseLib
{
    /// <summary>
    /// Message texts of the licence checks (QlmServerUtils.QlmFraudDetection), read from the
    /// library's resources by name.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Each resource key equals its property's name, so renaming only one side loses the text.
        /// Every getter looks the text up again on each access; nothing is cached.
        /// </summary>
        public static string ActivationProductNotFound { get { return Res.GetString("ActivationProductNotFound"); } }

        public static string ComputerNotActivatedReason { get { return Res.GetString("ComputerNotActivatedReason"); } }

        public static string KeyComputerActivationMismatchForce { get { return Res.GetString("KeyComputerActivationMismatchForce"); } }

        public static string KeyComputerNotActivated { get { return Res.GetString("KeyComputerNotActivated"); } }

        public static string KeyExpired { get { return Res.GetString("KeyExpired"); } }

        public static string KeyNotFound { get { return Res.GetString("KeyNotFound"); } }

        public static string KeyRevoked { get { return Res.GetString("KeyRevoked"); } }

        public static string LicenseValidForComputer { get { return Res.GetString("LicenseValidForComputer"); } }

        /// <summary>
        /// The singular and plural texts are separate entries, here and in the
        /// NumberOfMoreActivation pair. The caller picks one by count.
        /// </summary>
        public static string LicenseValidForComputers { get { return Res.GetString("LicenseValidForComputers"); } }

        public static string MaintenancePlanExpiryDate { get { return Res.GetString("MaintenancePlanExpiryDate"); } }

        public static string MissingActivationKeyOrComputerKey { get { return Res.GetString("MissingActivationKeyOrComputerKey"); } }

        public static string NoMoreActivationsReason { get { return Res.GetString("NoMoreActivationsReason"); } }

        public static string NumberOfMoreActivation { get { return Res.GetString("NumberOfMoreActivation"); } }

        public static string NumberOfMoreActivations { get { return Res.GetString("NumberOfMoreActivations"); } }

        public static string SubscriptionExpiryDate { get { return Res.GetString("SubscriptionExpiryDate"); } }

        public static string TrialDaysRemaining { get { return Res.GetString("TrialDaysRemaining"); } }
    }
}
