using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace QlmControls
{
	[ToolboxItem(false)]
	public class PanelEx : Panel
	{

		public PanelEx()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer|ControlStyles.ResizeRedraw|ControlStyles.UserPaint,true); 
		}

		/// <summary>
		/// Left empty because OnPaint redraws everything under AllPaintingInWmPaint, so erasing
		/// first would only flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Only the clip rectangle gets the border, so a partial repaint draws edges inside the
			// panel.
			e.Graphics.DrawRectangle(new Pen(ControlPaint.Dark(this.BackColor),2),e.ClipRectangle);

		}

		public override System.Drawing.Rectangle DisplayRectangle
		{
			get
			{
				Rectangle rect = base.DisplayRectangle;
				// Shrinks the child area one pixel per side, so docked children leave the border
				// visible.
				rect.Inflate(-1,-1);
				return rect;
			}
		}
	}
}
