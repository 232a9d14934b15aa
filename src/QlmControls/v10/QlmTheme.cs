using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Look of the wizard pages: colours (from QlmColors), font, cursor and page images.
    /// </summary>
    internal static class QlmTheme
    {
        /// <summary>
        /// Read on each access, so it follows the system default font.
        /// </summary>
        public static string FontName => SystemFonts.DefaultFont.FontFamily.Name;
        public static Cursor ButtonCursor => Cursors.Hand;
        /// <summary>
        /// Each colour is read from QlmColors on each access, with nothing cached, so a change in
        /// QlmColors shows on the next read.
        /// </summary>
        public static Color PageBackColor => QlmColors.PageBack;
        public static Color TitleForeColor => QlmColors.TextBoxFore;
        public static Color TextForeColor => QlmColors.TextBoxText;
        public static Color BorderColor => QlmColors.VarColorFormsBorder;
        public static Color ButtonBackColor => QlmColors.ButtonBack;
        public static Color ButtonForeColor => QlmColors.ButtonFore;
        public static Color ButtonHoverColor => QlmColors.ButtonHover;
        public static Color ButtonPressedColor => QlmColors.HoverBackColorButtons;
        public static Image OnlineImage => QlmControlResourceBitmaps.activate_48x48_blue;
        public static Image OfflineImage => QlmControlResourceBitmaps.cloud_offline_48x48_blue;
        public static Image ActivationMethodImage => QlmControlResourceBitmaps.activate_method_blue;
    }
}
