namespace IsBrowserUtils
{
    public static partial class BrowserMethods
    {
        public static void InvokeLoadWebPageUrl(DrameTix.QlmMainFrm mainForm, string url, bool openBrowser)
        {
            // Forwards both arguments unchanged, so mainForm must not be null.
            mainForm.InvokeLoadUrl(url, openBrowser);
        }
    }
}
