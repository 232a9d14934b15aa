using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls
{
    /// <summary>
    /// Panel that hosts a text box and draws a glow of GlowColor around it while it has focus.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmGlowTextBox : Panel
    {
        private Color glowColor = Color.DodgerBlue;

        public QlmGlowTextBox()
        {
            // UserPaint and ResizeRedraw make the panel redraw the glow after every resize. Double
            // buffering keeps the rings from flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Three pixels of padding match the three rings drawn outside each child's bounds.
            Padding = new Padding(3);
        }

        public Color GlowColor { get => glowColor; set { glowColor = value; Invalidate(); } }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // A focus change in a child does not repaint the panel by itself. These handlers are
            // never removed, even when the child is taken out of the panel.
            e.Control.GotFocus += (s, a) => Invalidate();
            e.Control.LostFocus += (s, a) => Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ContainsFocus)
                return;
            foreach (Control child in Controls)
            {
                Rectangle r = child.Bounds;
                for (int i = 1; i <= 3; i++)
                {
                    // Alpha 160 / i gives 160, 80 and 53 for rings 1 to 3, so the glow fades
                    // outward. The width is 2i - 1 wider because DrawRectangle covers one pixel
                    // beyond its width.
                    using (Pen pen = new Pen(Color.FromArgb(160 / i, glowColor)))
                        e.Graphics.DrawRectangle(pen, r.X - i, r.Y - i, r.Width + 2 * i - 1, r.Height + 2 * i - 1);
                }
            }
        }
    }
}
