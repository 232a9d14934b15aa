using System.Drawing;

namespace QlmControls
{
    /// <summary>
    /// Colours the wizard pages and pop-ups share. The hover colours of the buttons can be changed
    /// through the wizard's properties and then apply to every page.
    /// </summary>
    public static class QlmColors
    {
        public static Color Accent = Color.FromArgb(0, 120, 215);
        public static Color Light = Color.White;
        public static Color PageBack = Color.FromArgb(240, 240, 243);
        public static Color VarColorFormsBorder = Color.LightGray;
        public static Color ButtonBack = Color.FromArgb(0, 120, 215);
        public static Color ButtonFore = Color.White;
        public static Color ButtonHover = Color.FromArgb(0, 90, 170);
        public static Color TextBoxFore = Color.FromArgb(30, 30, 45);
        public static Color TextBoxText = Color.FromArgb(30, 30, 45);
        public static Color HoverColorButtons = Color.FromArgb(0, 90, 170);
        public static Color HoverBackColorButtons = Color.FromArgb(0, 90, 170);
        public static Color HoverForeColorButtons = Color.White;
    }
}
