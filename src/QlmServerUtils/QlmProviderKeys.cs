namespace QlmServerUtils
{
    /// <summary>
    /// Names of the request arguments that QlmProvider.ParseUrl reads into its table.
    /// </summary>
    public partial class QlmProvider
    {
        public const string KEY_PRODUCTID = "is_productid";
        public const string KEY_MAJORVERSION = "is_majorversion";
        public const string KEY_MINORVERSION = "is_minorversion";
        public const string KEY_VENDOR = "is_vendor";
        public const string KEY_QLMVERSION = "is_qlmversion";
        public const string KEY_FEATURES = "is_features";
        public const string KEY_USERDATA1 = "is_userdata1";
        public const string KEY_AFFILIATEID = "is_affiliateid";
        public const string KEY_FLOATING = "is_floating";
        public const string KEY_EXPIRY_DAYS = "is_expduration";
        public const string KEY_EXPIRY_DATE = "is_expdate";
        public const string KEY_USE_MULTIPLE_ACTIVATIONS_KEY = "is_usemultipleactivationskey";
        public const string KEY_USE_SINGLE_ACTIVATION_KEY = "is_usesingleactivationkey";
        public const string KEY_ACTIVATION_KEY = "is_avkey";
        public const string KEY_QUANTITY = "is_quantity";
        public const string KEY_ON_DEMAND_QTY = "quantity";
        public const string KEY_NUM_ACTIVATIONS_PER_KEY = "is_numberofactivationsperkey";
        public const string KEY_LICENSEMODEL = "is_licensemodel";
        public const string KEY_REVOKE = "is_revoke";
        public const string KEY_ORDERSTATUS = "is_orderstatus";

        /// <summary>
        /// Separates the name=value pairs packed into "user_text".
        /// </summary>
        public const string param_seperator = "&";

        public const string PROPERTY_DATE_FORMAT = "yyyy-MM-dd";
        public const string PROPERTY_DATE_FORMAT_ALT = "yyyy-MM-dd HH:mm:ss";
    }
}
