/*
 * A rounded, double-buffered panel that hosts one single-line MaskedTextBox docked to fill it, and
 * paints its own background and border around that box. The constructor wires the inner box's
 * focus and text changes to Invalidate, so OnPaint picks the border colour again each time:
 * HighlightColor while the box has focus or IsHighlighted is set, NormalColor otherwise.
 * UpdateRegion clips the control to the shape from CreateRoundedPath, and it runs again on resize
 * and whenever CornerRadius changes. Inner text changes reach ContentChanged only after
 * SubscribeTextEvents has been called. Most properties pass straight through to the inner box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace QlmControls
{
  /// <summary>
  /// Keeps the control out of the designer toolbox; it is only created from code.
  /// </summary>
  [ToolboxItem(false)]
  internal class ActivationTextBox : PanelEx
  {
    private MaskedTextBox innerMaskedBox;
    /// <summary>
    /// Forces the highlight border even when the inner box has no focus; setting it does not
    /// repaint on its own.
    /// </summary>
    private bool isHighlighted;
    /// <summary>
    /// When true, HandleContentChanged trims the inner text and moves the caret to the end before
    /// raising ContentChanged.
    /// </summary>
    private bool isSuspended;
    /// <summary>
    /// Starts at 0, which makes both the region and the painted paths plain rectangles.
    /// </summary>
    private int cornerRadius;
    /// <summary>
    /// Backing delegate for ContentChanged; it is null while nobody is subscribed, and
    /// HandleContentChanged checks for that.
    /// </summary>
    private EventHandler contentChanged;
    public event EventHandler ContentChanged
    {
      // Combines the handler into a snapshot and publishes it only if the field still holds that
      // snapshot; if another thread changed it in between, the loop retries with the newer value,
      // so no handler is lost.
      add
      {
        EventHandler eventHandler1;
        EventHandler eventHandler2 = this.contentChanged;
        do
        {
          eventHandler1 = eventHandler2;
          EventHandler value1 = (EventHandler) Delegate.Combine(eventHandler1, value);
          eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.contentChanged, value1, eventHandler1);
        }
        while (eventHandler2 != eventHandler1);
      }
      // Same compare-and-retry loop as add, using Delegate.Remove.
      remove
      {
        EventHandler eventHandler1;
        EventHandler eventHandler2 = this.contentChanged;
        do
        {
          eventHandler1 = eventHandler2;
          EventHandler eventHandler3 = (EventHandler) Delegate.Remove(eventHandler1, value);
          eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.contentChanged, eventHandler3, eventHandler1);
        }
        while (eventHandler2 != eventHandler1);
      }
    }

    private Color normalColor = Color.LightSteelBlue;
    private Color highlightColor = Color.DodgerBlue;
    /// <summary>
    /// The constructor lowers this starting value of 2 to 1.
    /// </summary>
    private int borderWidth = 2;

    public ActivationTextBox()
    {
      this.DoubleBuffered = true;
      this.innerMaskedBox = new MaskedTextBox();
      this.Dock = DockStyle.Fill;
      this.BorderStyle = BorderStyle.None;
      this.innerMaskedBox.Dock = DockStyle.Fill;
      this.innerMaskedBox.BorderStyle = BorderStyle.None;
      // With radius 0 this sets a plain rectangular region if the panel already has a positive
      // size; later sizes are handled by the Resize handler added below.
      this.UpdateRegion();
      this.innerMaskedBox.Font = new Font(StringTable.GetString2(67319), 12f);
      // The default 12pt font gives Padding 6 here (12 is not below 12, but is below 16), and the
      // next assignment then sets Padding back to 8.
      this.AdjustPadding();
      this.Resize += new EventHandler(this.HandleResize);
      this.Padding = new Padding(8);
      this.innerMaskedBox.Multiline = false;
      this.borderWidth = 1;
      // Focus and text handlers only invalidate, so that OnPaint can choose the border colour from
      // the current focus.
      this.innerMaskedBox.GotFocus += new EventHandler(this.HandleInnerStateChanged);
      // ForeColor reads the inner box's colour; the inner box gets its own before it is added,
      // else it would ask this control back for it without end.
      this.innerMaskedBox.ForeColor = SystemColors.WindowText;
      this.Controls.Add(this.innerMaskedBox);
      this.innerMaskedBox.LostFocus += new EventHandler(this.HandleInnerStateChanged);
      this.innerMaskedBox.TextAlign = HorizontalAlignment.Left;
      this.innerMaskedBox.TextChanged += new EventHandler(this.HandleInnerStateChanged);
    }

    /// <summary>
    /// Uses Width - 1 and Height - 1 so the right and bottom edges of the 1-pixel rectangle land
    /// inside the control.
    /// </summary>
    private void DrawSimpleBorder(object sender, PaintEventArgs e) => e.Graphics.DrawRectangle(new Pen(this.normalColor), 0, 0, this.Width - 1, this.Height - 1);

    private void HandleResize(object sender, EventArgs e) => this.UpdateRegion();

    /// <summary>
    /// Returns early when either side is zero or negative; otherwise it builds the region from the
    /// rounded path and disposes the path afterwards.
    /// </summary>
    private void UpdateRegion()
    {
      if (this.Width <= 0 || this.Height <= 0)
        return;
      GraphicsPath path = CreateRoundedPath(new Rectangle(0, 0, this.Width, this.Height), this.cornerRadius);
      try
      {
        this.Region = new Region(path);
      }
      finally
      {
        if (path != null)
          path.Dispose();
      }
    }

    /// <summary>
    /// Adds four corner arcs clockwise from the top-left, and CloseFigure joins them with straight
    /// edges. The arc square is capped by the shorter side: radius 10 on a 100x30 rect gives
    /// arcSize 20, with squares at (0,0), (80,0), (80,10) and (0,10); radius 20 gives arcSize 30,
    /// which makes both ends full semicircles.
    /// </summary>
    private static GraphicsPath CreateRoundedPath(Rectangle rect, int radius)
    {
      GraphicsPath path = new GraphicsPath();
      if (radius <= 0)
      {
        path.AddRectangle(rect);
        path.CloseFigure();
        return path;
      }
      int arcSize = Math.Min(radius * 2, Math.Min(rect.Width, rect.Height));
      Size size = new Size(arcSize, arcSize);
      Rectangle r = new Rectangle(rect.Location, size);
      path.AddArc(r, 180f, 90f);
      r.X = rect.Right - arcSize;
      path.AddArc(r, 270f, 90f);
      r.Y = rect.Bottom - arcSize;
      path.AddArc(r, 0f, 90f);
      r.X = rect.Left;
      path.AddArc(r, 90f, 90f);
      path.CloseFigure();
      return path;
    }

    /// <summary>
    /// Removes the handler before adding it, so calling this more than once still leaves one
    /// forwarding handler; removing a delegate that is not attached has no effect.
    /// </summary>
    public void SubscribeTextEvents()
    {
      this.TryUnsubscribeTextEvents();
      this.innerMaskedBox.TextChanged += new EventHandler(this.HandleContentChanged);
    }

    /// <summary>
    /// Returns true when the removal completes and false if it throws.
    /// </summary>
    public bool TryUnsubscribeTextEvents()
    {
      bool flag;
      try
      {
        this.innerMaskedBox.TextChanged -= new EventHandler(this.HandleContentChanged);
        flag = true;
      }
      catch
      {
        flag = false;
      }
      return flag;
    }

    private void HandleInnerStateChanged(object sender, EventArgs e) => this.Invalidate();

    private void HandleContentChanged(object sender, EventArgs e)
    {
      if (this.isSuspended)
      {
        this.innerMaskedBox.Text = this.innerMaskedBox.Text.Trim();
        // Zero-length Select at TextLength puts the caret after the last character once the text
        // has been replaced.
        this.innerMaskedBox.Select(this.innerMaskedBox.TextLength, 0);
      }
      if (this.contentChanged == null)
        return;
      this.contentChanged(sender, e);
    }

    /// <summary>
    /// Clears to the parent's back colour so the area outside the rounded fill matches what is
    /// behind the control. It then fills the rounded shape with the inner box's colour and draws
    /// the border inset from the edge.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      e.Graphics.Clear(this.Parent != null ? this.Parent.BackColor : SystemColors.Control);
      // Highlight wins when either the inner box has focus or IsHighlighted is set.
      Color color = !this.innerMaskedBox.Focused && !this.isHighlighted ? this.normalColor : this.highlightColor;
      int x = 0;
      int y = 0;
      Size size = this.Size;
      int width = size.Width - 1;
      size = this.Size;
      int height = size.Height - 1;
      Rectangle rectangle = new Rectangle(x, y, width, height);
      GraphicsPath fillPath = CreateRoundedPath(rectangle, this.cornerRadius);
      try
      {
        SolidBrush solidBrush = new SolidBrush(this.InnerBackColor);
        try
        {
          e.Graphics.FillPath(solidBrush, fillPath);
        }
        finally
        {
          if (solidBrush != null)
            solidBrush.Dispose();
        }
      }
      finally
      {
        if (fillPath != null)
          fillPath.Dispose();
      }
      // A pen is centred on its path, so half the width is moved inward to keep the stroke inside
      // the region. Width 1 or 2 gives inset 1, so a 100x30 control has rectangle (0,0,99,29)
      // shrunk to (1,1,97,27), and radius 10 becomes 9. Width 3 gives inset 2.
      int inset = (int) Math.Ceiling(this.borderWidth / 2.0);
      Rectangle rect = Rectangle.Inflate(rectangle, -inset, -inset);
      int radius = Math.Max(0, this.cornerRadius - inset);
      GraphicsPath borderPath = CreateRoundedPath(rect, radius);
      try
      {
        Pen pen = new Pen(color, this.borderWidth);
        try
        {
          e.Graphics.DrawPath(pen, borderPath);
        }
        finally
        {
          if (pen != null)
            pen.Dispose();
        }
      }
      finally
      {
        if (borderPath != null)
          borderPath.Dispose();
      }
    }

    /// <summary>
    /// Built-in MaskedTextbox accessor.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MaskedTextBox InnerMaskedBox
    {
      get => this.innerMaskedBox;
      // Swaps only the field; the constructor's event handlers and the Controls entry stay with
      // the box created there.
      set => this.innerMaskedBox = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsHighlighted
    {
      get => this.isHighlighted;
      set => this.isHighlighted = value;
    }

    /// <summary>Set the border color.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color NormalColor
    {
      get => this.normalColor;
      set
      {
        // Invalidate only queues a repaint, so the paint still sees the value stored on the next
        // line.
        this.Invalidate();
        this.normalColor = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color HighlightColor
    {
      get => this.highlightColor;
      set
      {
        this.Invalidate();
        this.highlightColor = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color HighlightColorValue
    {
      // Shares the highlightColor field with HighlightColor, but does not invalidate; the new
      // colour shows on the next repaint.
      get => this.highlightColor;
      set => this.highlightColor = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string Text
    {
      get => this.innerMaskedBox.Text;
      set => this.innerMaskedBox.Text = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public HorizontalAlignment TextAlign
    {
      get => this.innerMaskedBox.TextAlign;
      set => this.innerMaskedBox.TextAlign = value;
    }

    /// <summary>Text box background color</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color InnerBackColor
    {
      get => this.innerMaskedBox.BackColor;
      set => this.innerMaskedBox.BackColor = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color ForeColor
    {
      get => this.innerMaskedBox.ForeColor;
      // An empty colour falls back to WindowText, so the inner box never receives Color.Empty.
      set => this.innerMaskedBox.ForeColor = value.IsEmpty ? SystemColors.WindowText : value;
    }

    /// <summary>change the font</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Font Font
    {
      get => this.innerMaskedBox.Font;
      set
      {
        this.innerMaskedBox.Font = value;
        this.AdjustPadding();
      }
    }

    /// <summary>
    /// Larger fonts get less padding: below 12pt gives 8, below 16 gives 6, below 20 gives 4, and
    /// below 24 gives 2; for example 18pt gives 4. At 24pt or more the current padding is left
    /// unchanged.
    /// </summary>
    private void AdjustPadding()
    {
      float fontSize = this.innerMaskedBox.Font.Size;
      if (fontSize < 12f)
        this.Padding = new Padding(8);
      else if (fontSize < 16f)
        this.Padding = new Padding(6);
      else if (fontSize < 20f)
        this.Padding = new Padding(4);
      else if (fontSize < 24f)
        this.Padding = new Padding(2);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BorderStyle InnerBorderStyle
    {
      get => this.innerMaskedBox.BorderStyle;
      set => this.innerMaskedBox.BorderStyle = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool InnerReadOnly
    {
      get => this.innerMaskedBox.ReadOnly;
      set => this.innerMaskedBox.ReadOnly = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Mask
    {
      get => this.innerMaskedBox.Mask;
      set
      {
        // Format and prompt are set before the mask is applied; with ExcludePromptAndLiterals,
        // Text returns only the typed characters, so mask 000-000 filled with 123456 reads back as
        // 123456.
        this.innerMaskedBox.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
        this.innerMaskedBox.PromptChar = ' ';
        this.innerMaskedBox.Mask = value;
        this.innerMaskedBox.HidePromptOnLeave = true;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int BorderWidth
    {
      get => this.borderWidth;
      // Only stores the width; the border uses it at the next paint.
      set => this.borderWidth = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int CornerRadius
    {
      get => this.cornerRadius;
      set
      {
        // The region is rebuilt before the repaint, so the clipping and the painted shape use the
        // same radius.
        this.cornerRadius = value;
        this.UpdateRegion();
        this.Invalidate();
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ControlHeight
    {
      get => this.Height;
      set
      {
        // The inner box is docked to fill, so layout can resize it again after this height is set.
        this.innerMaskedBox.Height = value;
        this.Height = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Size ControlSize
    {
      get => this.Size;
      set
      {
        this.innerMaskedBox.Size = value;
        this.Size = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ReadOnly
    {
      // Same underlying property as InnerReadOnly.
      get => this.innerMaskedBox.ReadOnly;
      set => this.innerMaskedBox.ReadOnly = value;
    }

    /// <summary>Hides the typed characters (passwords).</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsPassword
    {
      get => this.innerMaskedBox.UseSystemPasswordChar;
      set => this.innerMaskedBox.UseSystemPasswordChar = value;
    }

    /// <summary>
    /// Look and input settings the v10 page designers set (hint text, one or more lines, error
    /// state, validation, underline style, colour when disabled); the box keeps them for its host.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PlaceholderText { get; set; } = string.Empty;

    /// <summary>
    /// Stored only; it never reaches the inner box, which the constructor set to single-line.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Multiline { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableValidation { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasError { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UnderlinedStyle { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color DisabledBackColor { get; set; }

    /// <summary>
    /// Read by HandleContentChanged on every inner text change once SubscribeTextEvents has been
    /// called.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsSuspended
    {
      get => this.isSuspended;
      set => this.isSuspended = value;
    }
  }
}
