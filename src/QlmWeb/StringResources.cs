namespace QlmWeb
{
    /// <summary>
    /// The StringResources resource class. Its .resx is not in the sources, so each string is
    /// read through the placeholder manager and is its own resource name when not embedded.
    /// </summary>
    internal class StringResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first read and reused after.
                if (resourceMan == null)
                {
                    // Lookups find the embedded strings only if the resource is named
                    // "QlmWeb.StringResources".
                    resourceMan = new global::QlmControls.PlaceholderResourceManager("QlmWeb.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// A null Culture makes ResourceManager use the current UI culture.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// The key is the string literal, not the property name. Renaming a property leaves its
        /// lookup unchanged.
        /// </summary>
        private static string GetString(string name) => ResourceManager.GetString(name, Culture);

        /// <summary>
        /// Keys are looked up exactly as written, so they must match the resource names as spelt
        /// and cased here.
        /// </summary>
        internal static string ServiceQueriesFileNotValid => GetString("ServiceQueriesFileNotValid");
        internal static string ServiceStartFailed => GetString("ServiceStartFailed");
        internal static string ServiceStopFailed => GetString("ServiceStopFailed");
        internal static string AffiliateTotalExceedsLimit => GetString("AffiliateTotalExceedsLimit");
        internal static string AffiliateReserveExceedsLimit => GetString("AffiliateReserveExceedsLimit");
        internal static string LicenseFileFilter => GetString("LicenseFileFilter");
        internal static string ProductPropertiesFileFilter => GetString("ProductPropertiesFileFilter");
        internal static string LicenseExpiryRequired => GetString("LicenseExpiryRequired");
        internal static string LicenseExpiryNotAllowed => GetString("LicenseExpiryNotAllowed");
        internal static string LicenseDurationTooLong => GetString("LicenseDurationTooLong");
        internal static string MsgGettingData => GetString("MsgGettingData");
        internal static string DuplicateServerSettingKey => GetString("DuplicateServerSettingKey");
        internal static string ProfilesCount => GetString("ProfilesCount");
        internal static string SearchesFileNotValid => GetString("SearchesFileNotValid");
        internal static string ActivationsTableName => GetString("ActivationsTableName");
        internal static string AtLeastOneKeyShoudBeSelectedMsg => GetString("AtLeastOneKeyShoudBeSelectedMsg");
        internal static string CalendarImageFileName => GetString("CalendarImageFileName");
        internal static string CantOpenExpirationDateCalendarForMoreThanOneKeyWarningMsg => GetString("CantOpenExpirationDateCalendarForMoreThanOneKeyWarningMsg");
        internal static string Images => GetString("Images");
        internal static string Quantity_Restored => GetString("Quantity_Restored");
        internal static string msgLoadSettingsFailed => GetString("msgLoadSettingsFailed");
        internal static string msgUnsupportedSettingsFile => GetString("msgUnsupportedSettingsFile");
    }
}
