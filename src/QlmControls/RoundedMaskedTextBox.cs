using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace QlmControls
{
  [ToolboxItem(false)]
  internal class ActivationTextBox : PanelEx
  {
    private MaskedTextBox innerMaskedBox;
    private bool isHighlighted;
    private bool isSuspended;
    private int cornerRadius;
    private EventHandler contentChanged;
    public event EventHandler ContentChanged
    {
      add
      {
        // A lock-free subscribe. If another thread changed the delegate between the read and the
        // exchange, the loop retries with the newer value, so no handler is lost.
        EventHandler eventHandler1;
        EventHandler eventHandler2 = this.contentChanged;
        do
        {
          eventHandler1 = eventHandler2;
          EventHandler value1 = (EventHandler) DelegateCombiner.bjqx(eventHandler1, value);
          eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.contentChanged, value1, eventHandler1);
        }
        while (eventHandler2 != eventHandler1);
      }
      remove
      {
        // Same retry loop as add, for removal.
        EventHandler eventHandler1;
        EventHandler eventHandler2 = this.contentChanged;
        do
        {
          eventHandler1 = eventHandler2;
          EventHandler eventHandler3 = (EventHandler) DelegateRemover.bjqz(eventHandler1, value);
          eventHandler2 = Interlocked.CompareExchange<EventHandler>(ref this.contentChanged, eventHandler3, eventHandler1);
        }
        while (eventHandler2 != eventHandler1);
      }
    }

    private Color normalColor = SingletonHolder334.baac();
    private Color highlightColor = edc.bglf();
    private int borderWidth = 2;

    public ActivationTextBox()
    {
      bpp.bblt(this, true);
      InstanceHolder230.boyc(this, InstanceHolder229.boya());
      ControlDockSetter.aycc(this, DockStyle.Fill);
      InstanceHolder094.bonp(this, BorderStyle.None);
      ControlDockSetter.aycc(InstanceHolder231.boye(this), DockStyle.Fill);
      hzc.boco(InstanceHolder231.boye(this), BorderStyle.None);
      InstanceHolder235.boym(this);
      ControlFontSetter.bgjp(InstanceHolder231.boye(this), SingletonHolder494.bamk(StringTable.GetString2(67319), 12f));
      InstanceHolder232.boyg(this);
      Holder137.bevt(this, new EventHandler(this.HandleResize));
      // Starting padding matches the smallest-font step in AdjustPadding.
      InstanceHolder096.bont(this, new Padding(8));
      ControlVisibilitySetter.bbkt(InstanceHolder231.boye(this), false);
      // This replaces the field's starting value of 2, so a new instance draws a 1 pixel border.
      this.borderWidth = 1;
      SingletonHolder1612.bdgv(InstanceHolder231.boye(this), new EventHandler(this.HandleInnerStateChanged));
      ControlAdder.ayca(FormControlsAccessor.ayhs(this), InstanceHolder231.boye(this));
      SingletonHolder0352.bcxd(InstanceHolder231.boye(this), new EventHandler(this.HandleInnerStateChanged));
      InstanceHolder234.boyk(InstanceHolder231.boye(this), HorizontalAlignment.Left);
      InstanceHolder233.boyi(InstanceHolder231.boye(this), new EventHandler(this.HandleInnerStateChanged));
    }

    private void DrawSimpleBorder(object sender, PaintEventArgs e) => fti.bjrh(SingletonHolder408.bafu(e), SingletonHolder407.bafs(this.normalColor), 0, 0, SingletonHolder420.bags(this) - 1, Holder320.bfjv(this) - 1);

    private void HandleResize(object sender, EventArgs e) => InstanceHolder235.boym(this);

    private void UpdateRegion()
    {
      // A zero or negative size is skipped, so no region is built for an empty rectangle.
      if (SingletonHolder420.bags(this) <= 0 || Holder320.bfjv(this) <= 0)
        return;
      GraphicsPath path = InstanceHolder236.boyo(new Rectangle(0, 0, SingletonHolder420.bags(this), Holder320.bfjv(this)), this.cornerRadius);
      try
      {
        // The path is disposed right after the region is made from it.
        SingletonHolder2063.biiq(this, SingletonHolder391.baem(path));
      }
      finally
      {
        if (path != null)
          StreamCloser.DisposeResource(path);
      }
    }

    /// <summary>
    /// Builds a closed outline for the given rectangle. A radius of zero or less gives a plain
    /// rectangle with no arcs.
    /// </summary>
    private static GraphicsPath CreateRoundedPath(Rectangle rect, int radius)
    {
      GraphicsPath path = SingletonHolder439.baie();
      if (radius <= 0)
      {
        SingletonHolder440.baig(path, rect);
        SingletonHolder446.bais(path);
        return path;
      }
      // The arc box size comes from twice the radius and the rectangle's two dimensions, so a
      // radius too large for the box cannot push the arcs past it. For example, radius 6 gives a
      // 12 by 12 arc box.
      int num1 = SingletonHolder2823.biom(radius * 2, SingletonHolder2823.biom(SingletonHolder2543.bimi(ref rect), Holder461.bfur(ref rect)));
      Size size = new Size(num1, num1);
      Rectangle r = new Rectangle(InstanceHolder237.boyq(ref rect), size);
      // The four quarter arcs go round the box clockwise: start angles 180, 270, 0 and 90 with a
      // 90 degree sweep each. The arc box is shifted between calls so each arc sits in its own
      // corner. Closing the figure joins the arcs with straight edges.
      InstanceHolder238.boys(path, r, 180f, 90f);
      SingletonHolder3883.biwr(ref r, SingletonHolder444.baio(ref rect) - num1);
      InstanceHolder238.boys(path, r, 270f, 90f);
      SingletonHolder3343.bism(ref r, SingletonHolder445.baiq(ref rect) - num1);
      InstanceHolder238.boys(path, r, 0f, 90f);
      SingletonHolder3883.biwr(ref r, SingletonHolder1802.bdih(ref rect));
      InstanceHolder238.boys(path, r, 90f, 90f);
      SingletonHolder446.bais(path);
      return path;
    }

    public void SubscribeTextEvents()
    {
      InstanceHolder239.boyu(this);
      KeyDownBinder.bbvz(InstanceHolder231.boye(this), new EventHandler(this.HandleContentChanged));
    }

    /// <summary>
    /// Any exception while detaching is swallowed and reported as false instead of being thrown.
    /// </summary>
    public bool TryUnsubscribeTextEvents()
    {
      bool flag;
      try
      {
        bus.bbvx(InstanceHolder231.boye(this), new EventHandler(this.HandleContentChanged));
        flag = true;
      }
      catch
      {
        flag = false;
      }
      return flag;
    }

    private void HandleInnerStateChanged(object sender, EventArgs e) => ftn.bjrr(this);

    private void HandleContentChanged(object sender, EventArgs e)
    {
      // While suspended, the inner text is rewritten and the caret is moved before listeners are
      // told of the change.
      if (this.isSuspended)
      {
        ControlTextSetter.aycw(this.innerMaskedBox, enq.bhgh(SingletonHolder238.azss(this.innerMaskedBox)));
        MaskedTextBox maskedTextBox = this.innerMaskedBox;
        int hintInt = InstanceHolder240.boyw(maskedTextBox);
        InstanceHolder241.boyy(maskedTextBox, hintInt, 0);
      }
      // With no subscribers, nothing is raised.
      if (this.contentChanged == null)
        return;
      gaf.bkfb(this.contentChanged, sender, e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      InstanceHolder242.boza(this, e);
      SingletonHolder409.bafw(SingletonHolder408.bafu(e), SmoothingMode.AntiAlias);
      InstanceHolder243.bozc(SingletonHolder408.bafu(e), SingletonHolder057.azeu(this) != null ? SingletonHolder404.bafm(SingletonHolder057.azeu(this)) : ecv.bgkr());
      // The highlight colour is used when either the inner box's state check or IsHighlighted is
      // true. Otherwise the normal colour is used.
      Color color = !htz.bnsk(InstanceHolder231.boye(this)) && !this.isHighlighted ? this.normalColor : this.highlightColor;
      int x = 0;
      int y = 0;
      Size size = InstanceHolder220.boxi(this);
      // One is taken off the width and height so the right and bottom edges land on pixels inside
      // the control.
      int num1 = ail.ayxw(ref size) - 1;
      size = InstanceHolder220.boxi(this);
      int height = aim.ayxy(ref size) - 1;
      Rectangle rectangle = new Rectangle(x, y, num1, height);
      GraphicsPath path1 = InstanceHolder236.boyo(rectangle, this.cornerRadius);
      try
      {
        SolidBrush solidBrush = SingletonHolder2313.biko(InstanceHolder244.boze(this));
        try
        {
          SingletonHolder2303.bikm(SingletonHolder408.bafu(e), solidBrush, path1);
        }
        finally
        {
          if (solidBrush != null)
            StreamCloser.DisposeResource(solidBrush);
        }
      }
      finally
      {
        if (path1 != null)
          StreamCloser.DisposeResource(path1);
      }
      // Half the border width is used as an inset because a pen stroke is centred on its path.
      // Insetting the path keeps the whole stroke inside the control. With width 2 the inset is 1,
      // and a corner radius of 8 becomes 7 for the border path.
      int num2 = (int) InstanceHolder245.bozg((double) this.borderWidth / 2.0);
      Rectangle rect = huo.bntm(rectangle, -num2, -num2);
      // The border radius shrinks by the same inset so the border curve follows the filled shape,
      // and the result is combined with 0 so a small radius does not go negative.
      int radius = SingletonHolder1832.bdin(0, this.cornerRadius - num2);
      GraphicsPath path2 = InstanceHolder236.boyo(rect, radius);
      try
      {
        Pen pen = SingletonHolder2343.biku(color, this.borderWidth);
        try
        {
          SingletonHolder410.bafy(SingletonHolder408.bafu(e), pen, path2);
        }
        finally
        {
          if (pen != null)
            StreamCloser.DisposeResource(pen);
        }
      }
      finally
      {
        if (path2 != null)
          StreamCloser.DisposeResource(path2);
      }
    }

    /// <summary>
    /// Built-in MaskedTextbox accessor.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MaskedTextBox InnerMaskedBox
    {
      get => this.innerMaskedBox;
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
        SingletonHolder050.azeg(this, value);
        this.normalColor = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color HighlightColor
    {
      get => this.highlightColor;
      set
      {
        SingletonHolder050.azeg(this, value);
        this.highlightColor = value;
      }
    }

    /// <summary>
    /// Sets the highlight colour without the extra call that the HighlightColor setter makes.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color HighlightColorValue
    {
      get => this.highlightColor;
      set => this.highlightColor = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string Text
    {
      get => SingletonHolder238.azss(this.innerMaskedBox);
      set => ControlTextSetter.aycw(this.innerMaskedBox, value);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public HorizontalAlignment TextAlign
    {
      get => InstanceHolder246.bozi(InstanceHolder231.boye(this));
      set => InstanceHolder234.boyk(InstanceHolder231.boye(this), value);
    }

    /// <summary>Text box background color</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color InnerBackColor
    {
      get => SingletonHolder404.bafm(this.innerMaskedBox);
      set => SingletonHolder050.azeg(this.innerMaskedBox, value);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color ForeColor
    {
      get => SingletonHolder2483.bilw(this.innerMaskedBox);
      set => SingletonHolder055.azeq(this.innerMaskedBox, value);
    }

    /// <summary>change the font</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Font Font
    {
      get => SingletonHolder393.baeq(this.innerMaskedBox);
      set
      {
        ControlFontSetter.bgjp(this.innerMaskedBox, value);
        // The same call made in the constructor is repeated after a font change, so the layout
        // follows the new size.
        InstanceHolder232.boyg(this);
      }
    }

    /// <summary>
    /// Padding shrinks as the font grows. Below 12 it is 8, below 16 it is 6, below 20 it is 4, and
    /// below 24 it is 2. A 14 point font gives 6. At 24 or more the padding is left as it was.
    /// </summary>
    private void AdjustPadding()
    {
      float fontSize = SingletonHolder2513.bimc(SingletonHolder393.baeq(this.innerMaskedBox));
      if (fontSize < 12f)
        InstanceHolder096.bont(this, new Padding(8));
      else if (fontSize < 16f)
        InstanceHolder096.bont(this, new Padding(6));
      else if (fontSize < 20f)
        InstanceHolder096.bont(this, new Padding(4));
      else if (fontSize < 24f)
        InstanceHolder096.bont(this, new Padding(2));
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BorderStyle InnerBorderStyle
    {
      get => InstanceHolder247.bozk(this.innerMaskedBox);
      set => hzc.boco(this.innerMaskedBox, value);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool InnerReadOnly
    {
      get => InstanceHolder248.bozm(InstanceHolder231.boye(this));
      set => InstanceHolder249.bozo(InstanceHolder231.boye(this), value);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Mask
    {
      get => InstanceHolder250.bozq(InstanceHolder231.boye(this));
      set
      {
        // The text format and prompt character are set before the mask is assigned, so the new
        // mask is applied under those settings.
        InstanceHolder251.bozs(InstanceHolder231.boye(this), MaskFormat.ExcludePromptAndLiterals);
        InstanceHolder253.bozw(InstanceHolder231.boye(this), ' ');
        InstanceHolder254.bozy(InstanceHolder231.boye(this), value);
        InstanceHolder252.bozu(InstanceHolder231.boye(this), true);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int BorderWidth
    {
      get => this.borderWidth;
      set => this.borderWidth = value;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int CornerRadius
    {
      get => this.cornerRadius;
      set
      {
        // After the radius is stored, the call that also runs on resize is repeated so the shape
        // picks up the new radius at once.
        this.cornerRadius = value;
        InstanceHolder235.boym(this);
        ftn.bjrr(this);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ControlHeight
    {
      get => Holder320.bfjv(this);
      set
      {
        // The inner box is sized first, then the outer control.
        SingletonHolder430.bahm(InstanceHolder231.boye(this), value);
        eez.bgoz(this, value);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Size ControlSize
    {
      get => SingletonHolder2043.biim(this);
      set
      {
        // The inner box is sized first, then the outer control.
        ControlSizeSetter.aycs(InstanceHolder231.boye(this), value);
        hts.bnrw(this, value);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ReadOnly
    {
      get => InstanceHolder255.bpaa(InstanceHolder231.boye(this));
      set => InstanceHolder256.bpac(InstanceHolder231.boye(this), value);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsSuspended
    {
      get => this.isSuspended;
      set => this.isSuspended = value;
    }
  }
}
