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
		/// Fills the background before OnPaint draws the border; OptimizedDoubleBuffer keeps
		/// the erase from flickering.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// The border follows the client rectangle, so a partial repaint keeps it at the panel
			// edges.
			e.Graphics.DrawRectangle(new Pen(ControlPaint.Dark(this.BackColor),2),this.ClientRectangle);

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
