namespace DrameTix
{
    /// <summary>
    /// Stand-in for the analytics page's resource strings: the resources are not in the repo, so each
    /// string is its own resource name.
    /// </summary>
    internal static class ResourceAnalytics
    {
        /// <summary>
        /// Each property returns its own name, e.g. ALL_PRODUCTS reads "ALL_PRODUCTS". The
        /// expression bodies are evaluated on every read and store nothing.
        /// </summary>
        public static string ALL_MINOR_VERSIONS => nameof(ALL_MINOR_VERSIONS);
        public static string ALL_PRODUCTS => nameof(ALL_PRODUCTS);
        public static string BOTH_MINOR_VERSIONS_WITH_SERVE_SOLUTIONS => nameof(BOTH_MINOR_VERSIONS_WITH_SERVE_SOLUTIONS);
        public static string CANNOT_LOAD_PRODUCT_CBO => nameof(CANNOT_LOAD_PRODUCT_CBO);
        public static string EDITIONS_BY_CUSTOMER_USAGE => nameof(EDITIONS_BY_CUSTOMER_USAGE);
        public static string EDITIONS_BY_USAGE => nameof(EDITIONS_BY_USAGE);
        public static string EDITION_MOST_EDITION => nameof(EDITION_MOST_EDITION);
        public static string EDITION_MOST_PRODUCT => nameof(EDITION_MOST_PRODUCT);
        public static string ERR_LOAD_ANALYTICS => nameof(ERR_LOAD_ANALYTICS);
        public static string ERR_LOAD_ANALYTICS_FROM_CACHE => nameof(ERR_LOAD_ANALYTICS_FROM_CACHE);
        public static string ERR_LOAD_GUI_LAYOUT_FAIL => nameof(ERR_LOAD_GUI_LAYOUT_FAIL);
        public static string ERR_RESTORE_MINMIZE_SIZE => nameof(ERR_RESTORE_MINMIZE_SIZE);
        /// <summary>
        /// This is the whole word "FILTER_SEPARATOR", not a single character. Splitting or joining
        /// filter text with it uses that full string.
        /// </summary>
        public static string FILTER_SEPARATOR => nameof(FILTER_SEPARATOR);
        public static string MAINTENANCE => nameof(MAINTENANCE);
        public static string NOT_PRODUCT_OWNER => nameof(NOT_PRODUCT_OWNER);
        public static string ONLY_SERVE_SOLUTIONS => nameof(ONLY_SERVE_SOLUTIONS);
    }
}
