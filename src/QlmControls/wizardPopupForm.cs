using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QlmControls
{
	/// <summary>
	/// A borderless pop-up base form. It clips itself to a rounded window region, draws its own
	/// outline in OnPaint and can be dragged by the header panel passed to InitControls. Its style
	/// properties are set-only virtual hooks that a derived form can override.
	/// </summary>
	public class wizardPopupForm : Form
	{
		private Panel pnlHeader;

		private Panel pnlLeft;

		private Panel pnlFooter;

		private Panel pnlBody;

		private Label lblTitle;

		/// <summary>
		/// This is true from a mouse-down on the header until the mouse-up, and only then does
		/// Header_MouseMove move the form.
		/// </summary>
		private bool isDragging;

		/// <summary>
		/// This is the cursor position inside the header at mouse-down, in header client
		/// coordinates.
		/// </summary>
		private Point dragOffset;

		/// <summary>
		/// One radius serves both the window region and the drawn outline. Zero or less gives
		/// square corners in both.
		/// </summary>
		private int popupCornerRadius = 14;

		private float popupBorderWidth = 1.5f;

		protected Color popupBorderColor = QlmColors.VarColorFormsBorder;

		protected Color borderColorButtons = QlmColors.VarColorFormsBorder;

		public wizardPopupForm()
		{
			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint. ResizeRedraw
			// repaints the whole outline on each resize rather than only the newly exposed strips,
			// which would leave old border pixels at the previous edges.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// Call this before InitSettings, because the colour setters do nothing while their panels
		/// are null. pnlHeader must be non-null because its mouse events are subscribed without a
		/// check. pnlBody may be null. Each call adds the three drag handlers again.
		/// </summary>
		public void InitControls(Panel _pnlHeader, Panel _pnlLeft, Panel _pnlFooter, Panel _pnlBody, Label _lblTitle)
		{
			pnlHeader = _pnlHeader;
			pnlLeft = _pnlLeft;
			pnlFooter = _pnlFooter;
			pnlBody = _pnlBody;
			lblTitle = _lblTitle;
			if (pnlBody != null)
			{
				// The body is inset 5 px on each side of the form's width at this moment. For
				// example, a 400 px form gives a 390 px body at Left 5. OnResize does not update
				// it later.
				pnlBody.Width = base.Width - 10;
				pnlBody.Left = 5;
				pnlBody.BorderStyle = BorderStyle.FixedSingle;
			}
			pnlHeader.MouseDown += Header_MouseDown;
			pnlHeader.MouseUp += Header_MouseUp;
			pnlHeader.MouseMove += Header_MouseMove;
		}

		/// <summary>
		/// Passes a whole theme through the virtual setters so that overrides can style their own
		/// controls. The radii are applied only when supplied, and Invalidate then repaints the
		/// outline.
		/// </summary>
		public void InitSettings(Color formBackColor, Color formHeaderBackColor, Color formHeaderForeColor, Color formLeftPanelColor, Color formFooterColor, Color foreColorControls, Color foreColorText, Color foreColorResult, Color backColorButtons, Color foreColorButtons, Color hoverBackColorButtons, Color hoverForeColorButtons, Color hoverColor, Color backColorText, Color borderColorText, Font buttonsFont, Font labelsFont, Font textFont, Color? borderColorButtons = null, int? buttonBorderRadius = null, int? textFieldBorderRadius = null)
		{
			FormHeaderBackColor = formHeaderBackColor;
			FormHeaderForeColor = formHeaderForeColor;
			FormBackColor = formBackColor;
			FormLeftPanelColor = formLeftPanelColor;
			FormFooterColor = formFooterColor;
			ForeColorControls = foreColorControls;
			ForeColorText = foreColorText;
			ForeColorResult = foreColorResult;
			ForeColorButtons = foreColorButtons;
			BackColorButtons = backColorButtons;
			BackColorText = backColorText;
			BorderColorText = borderColorText;
			// The order matters here. The BorderColorText setter above has already set
			// popupBorderColor to the text border, and the next line overwrites it with the button
			// border when one is given. If borderColorButtons is null, the outline keeps
			// borderColorText.
			BorderColorButtons = borderColorButtons ?? borderColorText;
			popupBorderColor = borderColorButtons ?? borderColorText;
			HoverBackColorButtons = hoverBackColorButtons;
			HoverForeColorButtons = hoverForeColorButtons;
			HoverColor = hoverColor;
			ButtonsFont = buttonsFont;
			LabelsFont = labelsFont;
			TextFont = textFont;
			if (buttonBorderRadius.HasValue)
			{
				ButtonBorderRadius = buttonBorderRadius.Value;
			}
			if (textFieldBorderRadius.HasValue)
			{
				TextFieldBorderRadius = textFieldBorderRadius.Value;
			}
			Invalidate();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color FormHeaderBackColor
		{
			set
			{
				if (pnlHeader != null)
				{
					pnlHeader.BackColor = value;
					// The header colour also becomes the form's BackColor, so any form area not
					// covered by a panel shows the header colour. The body inset strips set in
					// InitControls are one such area.
					BackColor = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color FormHeaderForeColor
		{
			set
			{
				if (lblTitle != null)
				{
					lblTitle.ForeColor = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color FormBackColor
		{
			set
			{
				if (pnlBody != null)
				{
					pnlBody.BackColor = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color FormLeftPanelColor
		{
			set
			{
				if (pnlLeft != null)
				{
					pnlLeft.BackColor = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color FormFooterColor
		{
			set
			{
				if (pnlFooter != null)
				{
					pnlFooter.BackColor = value;
				}
			}
		}

		/// <summary>
		/// This and the other empty setters store nothing. A value passed through InitSettings
		/// takes effect only in a derived form that overrides the setter.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color ForeColorControls
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color ForeColorText
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color ForeColorResult
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color BackColorButtons
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color BackColorText
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color BorderColorText
		{
			set
			{
				// The text-field border colour also becomes the pop-up outline colour.
				popupBorderColor = value;
				Invalidate();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color BorderColorButtons
		{
			set
			{
				// This value is stored for derived forms. OnPaint does not use it.
				borderColorButtons = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ButtonBorderRadius
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TextFieldBorderRadius
		{
			set
			{
			}
		}

		/// <summary>
		/// Scales a requested radius against a base of 25 and does nothing for a null button. For
		/// example, requestedRadius 10 with defaultRadius 20 gives a scale of 0.8 and a radius of
		/// floor(8.0) = 8. Negative results are clamped to 0.
		/// </summary>
		protected static void SetButtonBorderRadius(QlmButton button, int requestedRadius, int defaultRadius)
		{
			if (button == null)
			{
				return;
			}
			// The 25d literal makes the division floating point. Integer division would truncate
			// 20/25 to 0 and give every button a radius of 0.
			double scale = defaultRadius / 25d;
			int radius = (int)Math.Floor(requestedRadius * scale);
			button.BorderRadius = Math.Max(0, radius);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color ForeColorButtons
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color HoverBackColorButtons
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color HoverForeColorButtons
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color HoverColor
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Font ButtonsFont
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Font LabelsFont
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Font TextFont
		{
			set
			{
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PopupCornerRadius
		{
			get
			{
				return popupCornerRadius;
			}
			set
			{
				popupCornerRadius = value;
				// This repaints only the outline. The window region keeps the old radius until
				// OnLoad or OnResize rebuilds it.
				Invalidate();
			}
		}

		/// <summary>
		/// Back colour of the pop-up and of its body panel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color PopupBackColor
		{
			get
			{
				return BackColor;
			}
			set
			{
				BackColor = value;
				if (pnlBody != null)
				{
					pnlBody.BackColor = value;
				}
			}
		}

		/// <summary>A designer setting of the add-bundle pop-up (no licence report is sent from a pop-up); kept as set.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SendLicenseReport { get; set; }

		/// <summary>
		/// Colour of the outline OnPaint draws.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color PopupBorderColor
		{
			get
			{
				return popupBorderColor;
			}
			set
			{
				popupBorderColor = value;
				Invalidate();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float PopupBorderWidth
		{
			get
			{
				return popupBorderWidth;
			}
			set
			{
				// The form stays borderless at any width, and the outline is drawn in OnPaint.
				if (value > 0f)
				{
					base.FormBorderStyle = FormBorderStyle.None;
				}
				else
				{
					base.FormBorderStyle = FormBorderStyle.None;
				}
				// This is the pen width OnPaint uses. Half of it lies outside the outline path.
				popupBorderWidth = value;
				Invalidate();
			}
		}

		private void Header_MouseDown(object sender, MouseEventArgs e)
		{
			isDragging = true;
			dragOffset = e.Location;
		}

		private void Header_MouseMove(object sender, MouseEventArgs e)
		{
			if (isDragging)
			{
				// The new location is the cursor's screen point minus the mouse-down offset, so
				// the grabbed point stays under the cursor. For example, with an offset of (30,10)
				// and the cursor mapped to screen (530,210), the form moves to (500,200).
				Point point = PointToScreen(e.Location);
				Location = new Point(point.X - dragOffset.X, point.Y - dragOffset.Y);
			}
		}

		private void Header_MouseUp(object sender, MouseEventArgs e)
		{
			isDragging = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The region is built at load and again on each resize, so the clipping follows the
			// form's size.
			UpdateRegion();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateRegion();
		}

		private void UpdateRegion()
		{
			// A minimised or not-yet-sized form has no area to shape, so the current region is
			// left as it is.
			if (Width <= 0 || Height <= 0)
			{
				return;
			}
			if (popupCornerRadius <= 0)
			{
				// A null Region restores the plain rectangular window.
				Region = null;
				return;
			}
			using (GraphicsPath path = GetRoundedRectPath(new Rectangle(0, 0, Width, Height), popupCornerRadius))
			{
				Region = new Region(path);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Width <= 0 || Height <= 0)
			{
				return;
			}
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The path is one pixel smaller than the form because a rectangle of Width by Height
			// has its Right at Width, the first pixel outside the client area. The right and
			// bottom strokes would then be cut off by the region built in UpdateRegion.
			using (GraphicsPath roundedRectPath = GetRoundedRectPath(new Rectangle(0, 0, Width - 1, Height - 1), popupCornerRadius))
			{
				// The pen is centred on the path, so about half its width at the outer edges falls
				// outside the clipped window region.
				using (Pen pen = new Pen(popupBorderColor, popupBorderWidth))
				{
					e.Graphics.DrawPath(pen, roundedRectPath);
				}
			}
		}

		/// <summary>
		/// Builds the outline from four quarter arcs, going clockwise from the top-left corner at
		/// 180 degrees. GDI+ joins each arc to the next with a straight edge, and CloseFigure adds
		/// the left edge. For radius 14 on a 400 by 300 rectangle, the corner boxes are 28 by 28 at
		/// (0,0), (372,0), (372,272) and (0,272). The caller owns the returned path and disposes
		/// it.
		/// </summary>
		protected static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			if (radius <= 0)
			{
				// A radius of zero or less gives a plain rectangle, matching UpdateRegion's
				// square-corner case.
				graphicsPath.AddRectangle(rect);
				return graphicsPath;
			}
			int diameter = radius * 2;
			graphicsPath.AddArc(rect.Left, rect.Top, diameter, diameter, 180f, 90f);
			graphicsPath.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270f, 90f);
			graphicsPath.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0f, 90f);
			graphicsPath.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90f, 90f);
			graphicsPath.CloseFigure();
			return graphicsPath;
		}
	}
}
