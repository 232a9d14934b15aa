/*
 * Draws a horizontal separator on a Label: a Paint handler strokes a line across the middle of the
 * client area in LineColor, with a pen as wide as LineThickness, which is the control's Height.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls
{
public class QlmSeparator : Label
{
    /// <summary>
    /// Colour the paint handler reads on each repaint.
    /// </summary>
    private System.Drawing.Color lineColor = System.Drawing.SystemColors.ControlDark;

    public QlmSeparator()
    {
        this.Paint += new PaintEventHandler(this.OnSeparatorPaint);
        this.BorderStyle = BorderStyle.Fixed3D;
        this.AutoSize = false;
        this.Padding = new Padding(10);
        this.Height = 2;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Drawing.Color LineColor
    {
        get
        {
            return lineColor;
        }
        set
        {
            lineColor = value;
            // Invalidate makes a new colour show at once.
            this.Invalidate();
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int LineThickness
    {
        get
        {
            // Thickness stores nothing of its own, so setting it to 4 makes the control 4 pixels
            // tall.
            return this.Height;
        }
        set
        {
            this.Height = value;
        }
    }

    private void OnSeparatorPaint(object sender, PaintEventArgs e)
    {
        System.Drawing.Graphics graphics = e.Graphics;
        // The finally block disposes the pen even if drawing throws.
        Pen pen = new Pen(lineColor, this.LineThickness);
        try
        {
            // A pen as wide as the line thickness, centred vertically, fills the control's height.
            float y = this.ClientRectangle.Top + this.ClientRectangle.Height / 2f;
            graphics.DrawLine(pen, this.ClientRectangle.Left, y, this.ClientRectangle.Right, y);
        }
        finally
        {
            if (pen != null)
            {
                pen.Dispose();
            }
        }
    }
}
}
