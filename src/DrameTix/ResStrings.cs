namespace DrameTix
{
    /// <summary>
    /// Stand-in for the product form's resource strings (DefineProductsFrm's checks): the resources are not
    /// in the repo, so each string is its own resource name.
    /// </summary>
    internal static class ResStrings
    {
        internal static class StrResources
        {
            public static string IDS_ADAPT_THEIR_LICENSES_TOO => nameof(IDS_ADAPT_THEIR_LICENSES_TOO);
            public static string IDS_THIS_PROD_EXISTS => nameof(IDS_THIS_PROD_EXISTS);
            public static string EVT_LOG_SAVE_PROD_FAILED => nameof(EVT_LOG_SAVE_PROD_FAILED);
        }
    }

    /// <summary>Stand-in for the product-property check's message (resources not in the repo): its own name.</summary>
    internal static class MessageTexts
    {
        public static string GetValidationText()
        {
            return nameof(GetValidationText);
        }
    }

    /// <summary>Stand-in for the numbered common error messages (resources not in the repo): each is its own name and number.</summary>
    internal static class MiscFunc
    {
        public static string CommonErrMsg(int id)
        {
            return nameof(CommonErrMsg) + id;
        }

        /// <summary>Opens the company's site in the default browser with the form's help topic as its parameter.</summary>
        public static void InternetIconSiteHelp(string topic)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(PelreBex.TelroNex.COMPANY_URL, topic, false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }
    }
}
