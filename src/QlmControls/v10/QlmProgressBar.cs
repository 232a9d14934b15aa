using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Flat progress bar of the wizard: fills Value/Maximum of its width with BarColor.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmProgressBar : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private Color barColor = Color.FromArgb(0, 120, 215);

        public QlmProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Minimum { get => minimum; set { minimum = value; Invalidate(); } }
        public int Maximum { get => maximum; set { maximum = value; Invalidate(); } }
        /// <summary>
        /// Clamped against the current Minimum and Maximum only, so set those first. Changing them
        /// later does not re-clamp Value. If Minimum is above Maximum, Value becomes Minimum.
        /// </summary>
        public int Value { get => value; set { this.value = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); } }
        public Color BarColor { get => barColor; set { barColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int range = maximum - minimum;
            // A zero or negative range draws only the background and avoids a division by zero.
            if (range <= 0)
                return;
            // The long keeps (value - minimum) * Width from overflowing. Example: value 50 with
            // range 0 to 100 and Width 300 gives 150 px.
            int width = (int)((long)(value - minimum) * Width / range);
            using (SolidBrush brush = new SolidBrush(barColor))
                e.Graphics.FillRectangle(brush, 0, 0, width, Height);
        }
    }
}
