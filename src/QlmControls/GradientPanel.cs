using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QlmControls
{
    /// <summary>
    /// Panel that fills its background with a gradient from BackColor to BackColor2 and draws a
    /// border whose corners (CornerCurveMode) are rounded by CornerRadius.
    /// </summary>
    [ToolboxItem(false)]
    public class GradientPanel : Panel
    {
        private Color backColor2 = Color.White;
        private Color borderColor = Color.Gray;
        private int cornerRadius;
        private CornerCurveMode cornerCurveMode = CornerCurveMode.All;
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;

        public GradientPanel()
        {
            // UserPaint with AllPaintingInWmPaint routes background painting through
            // OnPaintBackground during WM_PAINT, double buffering avoids flicker, and ResizeRedraw
            // repaints on resize because the gradient and corners depend on the size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color BackColor2 { get => backColor2; set { backColor2 = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public int CornerRadius { get => cornerRadius; set { cornerRadius = value; Invalidate(); } }
        public CornerCurveMode CornerCurveMode { get => cornerCurveMode; set { cornerCurveMode = value; Invalidate(); } }
        public LinearGradientMode GradientMode { get => gradientMode; set { gradientMode = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // One pixel smaller than the control, so the right and bottom border lines fall inside
            // the visible area.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            // A zero-sized control would give an empty rectangle, and a gradient brush cannot be
            // built on one.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = CreatePath(rect))
            {
                if (gradientMode == LinearGradientMode.None)
                {
                    using (SolidBrush brush = new SolidBrush(BackColor))
                        e.Graphics.FillPath(brush, path);
                }
                else
                {
                    // The cast relies on this enum's values matching System.Drawing's
                    // LinearGradientMode.
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, BackColor, backColor2, (System.Drawing.Drawing2D.LinearGradientMode)gradientMode))
                        e.Graphics.FillPath(brush, path);
                }
                // Every border style other than None draws the same one-pixel line in BorderColor.
                if (BorderStyle != BorderStyle.None)
                {
                    using (Pen pen = new Pen(borderColor))
                        e.Graphics.DrawPath(pen, path);
                }
            }
        }

        private GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            // The arc diameter is capped by the shorter side: radius 30 on a 40x100 rectangle
            // gives d = min(60, 40) = 40.
            int d = System.Math.Min(cornerRadius * 2, System.Math.Min(rect.Width, rect.Height));
            // A zero or negative radius also yields a plain rectangle.
            if (d <= 0 || cornerCurveMode == CornerCurveMode.None)
            {
                path.AddRectangle(rect);
                return path;
            }
            // Corners are added clockwise from top-left, and the path joins consecutive segments
            // with straight lines, so this order forms the edges.
            AddCorner(path, CornerCurveMode.TopLeft, new Rectangle(rect.X, rect.Y, d, d), 180, rect.X, rect.Y);
            AddCorner(path, CornerCurveMode.TopRight, new Rectangle(rect.Right - d, rect.Y, d, d), 270, rect.Right, rect.Y);
            AddCorner(path, CornerCurveMode.BottomRight, new Rectangle(rect.Right - d, rect.Bottom - d, d, d), 0, rect.Right, rect.Bottom);
            AddCorner(path, CornerCurveMode.BottomLeft, new Rectangle(rect.X, rect.Bottom - d, d, d), 90, rect.X, rect.Bottom);
            path.CloseFigure();
            return path;
        }

        private void AddCorner(GraphicsPath path, CornerCurveMode corner, Rectangle arc, float startAngle, int x, int y)
        {
            // CornerCurveMode is combined as flags; a corner is rounded only when all of its bits
            // are set.
            if ((cornerCurveMode & corner) == corner)
                path.AddArc(arc, startAngle, 90);
            else
                path.AddLine(x, y, x, y);
        }
    }
}
