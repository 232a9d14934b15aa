namespace QlmServerUtils
{
    /// <summary>
    /// Names of the core license attributes (QlmOptions.IsFieldRequired: the fields every license carries).
    /// </summary>
    public static class QlmLicenseAttributes
    {
        public const string ATTRIBUTE_PRODUCT_NAME = "ProductName";
        public const string ATTRIBUTE_LICENSED_TO_COMPANY_NAME = "LicensedToCompanyName";
        public const string ATTRIBUTE_KEY_STATUS = "KeyStatus";
        public const string ATTRIBUTE_REMARKS = "Remarks";
        public const string ATTRIBUTE_EXPIRATION_DATE = "ExpirationDate";
        public const string ATTRIBUTE_RETAINT_MAX_COUNT = "RetaintMaxCount";
        public const string ATTRIBUTE_RETAINT_USAGECNT = "RetaintUsageCount";
        public const string ATTRIBUTE_MAX_USER_COUNT = "MaxUserCount";
        public const string ATTRIBUTE_MAX_USAGE_COUNT = "MaxUsageCount";
        public const string ATTRIBUTE_MAX_COMPUTER_ACTIVATION_COUNT = "MaxComputerActivationCount";
        public const string ATTRIBUTE_ALLOW_FLOAT = "AllowFloat";
        public const string ATTRIBUTE_ALLOW_FLOAT_FOR_TSE = "AllowFloatForTse";
        public const string ATTRIBUTE_FLOAT_SESSION_TIMEOUT = "FloatSessionTimeout";
        public const string ATTRIBUTE_MAX_FLOAT_USERS = "MaxFloatUsers";
        public const string ATTRIBUTE_AUTO_PROLONG_TRIAL = "AutoProlongTrial";
        public const string ATTRIBUTE_IGNORE_MISSING_HOSTS = "IgnoreMissingHosts";
        public const string ATTRIBUTE_RETAIN_ON_SYSTEM_RESTORE = "RetainOnSystemRestore";
    }

    /// <summary>
    /// Names of the server properties QlmOptions reads.
    /// </summary>
    public static class QlmPropertyConstants
    {
        /// <summary>The computer IDs the server refuses, one a line (category and name of the server property).</summary>
        public const string PROPERTY_BLOCKED_COMPUTER_IDS = "BlockedComputerIDs";
    }
}
