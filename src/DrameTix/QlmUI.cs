using System.Drawing;

namespace QlmUI
{
    /// <summary>Values the console's windows share.</summary>
    public static class QlmGlobals
    {
        /// <summary>The font the skin draws the application with (set from the systemFont settings).</summary>
        public static Font SkinAppFont;
    }

    /// <summary>The console's text lookup: no translations ship, so a text is shown as given.</summary>
    public static class QlmLanguageSupport
    {
        public static string __(string text)
        {
            return text;
        }
    }
}
