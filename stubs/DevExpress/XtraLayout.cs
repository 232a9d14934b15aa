// Stand-in for DevExpress: the layout control, a panel that places its items' controls one under another.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
  public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
  public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
  public class OptionsView { public bool HighlightFocusedItem { get; set; } public bool UseDefaultDragAndDropRendering { get; set; } public bool AlwaysScrollActiveControlIntoView { get; set; } public bool UseParentAutoScaleFactor { get; set; } }
  public class OptionsFocus { public bool EnableAutoTabOrder { get; set; } }
  public class OptionsCustomizationForm { public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; } }

  /// <summary>Places the controls of its items one under another, each after its item's caption.</summary>
  public class LayoutControl : Panel, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() => PerformLayout();
    LayoutControlGroup root;
    bool arranging;
    public LayoutControl() { AutoScroll = true; }
    public LayoutControlGroup Root { get => root; set { root = value; if (value != null) value.Owner = this; PerformLayout(); } }
    public List<BaseLayoutItem> HiddenItems { get; } = new HiddenItemList();
    class HiddenItemList : List<BaseLayoutItem> { }
    public OptionsView OptionsView { get; } = new OptionsView();
    public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
    public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
    /// <summary>
    /// Only lays the items out again here, unlike DevExpress, which brings back the default layout
    /// and undoes the user's customization.
    /// </summary>
    public void RestoreDefaultLayout() => PerformLayout();
    /// <summary>
    /// Writes nothing in this stub, unlike DevExpress, whose layout control saves the current
    /// layout to the given XML file.
    /// </summary>
    public void SaveLayoutToXml(string path) { }
    /// <summary>
    /// Reads nothing in this stub, so the layout stays as built in code, unlike DevExpress, which
    /// loads the saved layout from the file.
    /// </summary>
    public void RestoreLayoutFromXml(string path) { }
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      if (arranging || root == null) return;
      arranging = true;
      try
      {
        foreach (var h in HiddenItems.OfType<LayoutControlItem>()) if (h.Control != null) h.Control.Visible = false;
        if (HasCoordinates(root))
        {
          // The designer's places, stretched (never shrunk) to the control's size.
          float sx = root.Size.Width > 0 ? Math.Max(1f, (float)ClientSize.Width / root.Size.Width) : 1f, sy = root.Size.Height > 0 ? Math.Max(1f, (float)ClientSize.Height / root.Size.Height) : 1f;
          Place(root, new PointF(AutoScrollPosition.X, AutoScrollPosition.Y), sx, sy);
        }
        else { int y = 4 + AutoScrollPosition.Y; Arrange(root, 4, ref y); }
      }
      finally { arranging = false; }
    }
    static bool HasCoordinates(LayoutControlGroup g) => g.Items.Any(i => !i.Location.IsEmpty || (!i.Size.IsEmpty && !(i is LayoutControlGroup)) || (i is LayoutControlGroup c && HasCoordinates(c)));
    static bool Shown(BaseLayoutItem i) => i.Visibility == LayoutVisibility.Always || i.Visibility == LayoutVisibility.OnlyInRuntime;
    /// <summary>Places a group's items at their designer locations (relative to the group's inside) and sizes.</summary>
    void Place(LayoutControlGroup group, PointF origin, float sx, float sy)
    {
      var shown = group.Items.Where(Shown).ToList();
      foreach (var item in group.Items.Except(shown).OfType<LayoutControlItem>()) if (item.Control != null) item.Control.Visible = false;
      foreach (var item in shown)
      {
        item.Owner = this;
        var r = Rectangle.Round(new RectangleF(origin.X + item.Location.X * sx, origin.Y + item.Location.Y * sy, item.Size.Width * sx, item.Size.Height * sy));
        if (item is LayoutControlGroup g)
        {
          // The inside of a group is what its items' places leave of its size: borders at the sides, the caption on top.
          var kids = g.Items.Where(Shown).ToList();
          int w = kids.Count == 0 ? 0 : kids.Max(k => k.Location.X + k.Size.Width), h = kids.Count == 0 ? 0 : kids.Max(k => k.Location.Y + k.Size.Height);
          float bx = Math.Max(0, (g.Size.Width - w) / 2f), by = Math.Max(0, g.Size.Height - h - bx);
          if (g.TextVisible && !string.IsNullOrEmpty(g.Text)) { var gl = g.Caption(this); gl.Font = new Font(Font, FontStyle.Bold); gl.Location = new Point(r.X + 2, r.Y + 2); gl.Visible = true; }
          Place(g, new PointF(r.X + bx * sx, r.Y + by * sy), sx, sy);
        }
        else if (item is LayoutControlItem li && li.Control != null)
        {
          var c = li.Control;
          if (c.Parent != this) Controls.Add(c);
          c.Visible = true;
          if (li.MaxSize.Width > 0) r.Width = Math.Min(r.Width, li.MaxSize.Width);
          if (li.MaxSize.Height > 0) r.Height = Math.Min(r.Height, li.MaxSize.Height);
          r.Inflate(-2, -2);
          if (li.TextVisible && !string.IsNullOrEmpty(li.Text))
          {
            var label = li.Caption(this); label.Visible = true;
            int tw = li.TextSize.Width > 0 ? li.TextSize.Width : label.Width, gap = Math.Max(li.TextToControlDistance, 3);
            if (li.TextLocation == Locations.Top) { label.Location = r.Location; r.Y += label.Height + gap; r.Height -= label.Height + gap; }
            else if (li.TextLocation == Locations.Right) { label.Location = new Point(r.Right - tw, r.Y + 3); r.Width -= tw + gap; }
            else { label.Location = new Point(r.X, r.Y + 3); r.X += tw + gap; r.Width -= tw + gap; }
          }
          c.Bounds = new Rectangle(r.X, r.Y, Math.Max(10, r.Width), c is TextBoxBase t && !t.Multiline || c is ComboBox || c is ButtonBase && !(c is Button) ? c.Height : Math.Max(10, r.Height));
        }
      }
    }
    void Arrange(LayoutControlGroup group, int x, ref int y)
    {
      foreach (var item in group.Items)
      {
        item.Owner = this;
        if (item.Visibility != LayoutVisibility.Always && item.Visibility != LayoutVisibility.OnlyInRuntime) { if (item is LayoutControlItem h && h.Control != null) h.Control.Visible = false; continue; }
        if (item is LayoutControlGroup g)
        {
          if (g.TextVisible && !string.IsNullOrEmpty(g.Text)) { var gl = g.Caption(this); gl.Font = new Font(Font, FontStyle.Bold); gl.Location = new Point(x, y); y += gl.Height + 2; }
          Arrange(g, x + (g.GroupBordersVisible ? 8 : 0), ref y);
        }
        else if (item is LayoutControlItem li && li.Control != null)
        {
          var c = li.Control;
          if (c.Parent != this) Controls.Add(c);
          c.Visible = true;
          int cx = x;
          if (li.TextVisible && !string.IsNullOrEmpty(li.Text))
          {
            var label = li.Caption(this);
            label.Location = new Point(x, y + 3);
            cx = x + Math.Max(label.Width, li.TextSize.Width) + Math.Max(li.TextToControlDistance, 5);
          }
          c.Location = new Point(cx, y);
          if (!(c is ButtonBase) && !(c is Label)) c.Width = Math.Max(40, ClientSize.Width - cx - 8);
          y += Math.Max(c.Height, 20) + 4;
        }
      }
    }
  }

  /// <summary>An item of a layout: its caption and place.</summary>
  public class BaseLayoutItem : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    Label caption;
    LayoutVisibility visibility;
    internal LayoutControl Owner;
    public string Name { get; set; }
    public string Text { get => text; set { text = value; if (caption != null) caption.Text = value; } }
    string text;
    public bool TextVisible { get; set; } = true;
    public string CustomizationFormText { get; set; }
    public Point Location { get; set; }
    public Size Size { get; set; }
    /// <summary>
    /// Kept but never used in placing, unlike DevExpress, where an item is not sized below its
    /// MinSize.
    /// </summary>
    public Size MinSize { get; set; }
    public Size MaxSize { get; set; }
    public Size TextSize { get; set; }
    public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
    public SizeConstraintsType SizeConstraintsType { get; set; }
    public bool AllowHotTrack { get; set; }
    public LayoutVisibility Visibility { get => visibility; set { visibility = value; if (caption != null) caption.Visible = value == LayoutVisibility.Always || value == LayoutVisibility.OnlyInRuntime; Owner?.PerformLayout(); } }
    internal Label Caption(LayoutControl owner)
    {
      if (caption == null) { caption = new Label { AutoSize = true, Text = text }; owner.Controls.Add(caption); }
      return caption;
    }
  }
  public class LayoutControlItem : BaseLayoutItem
  {
    public LayoutControlItem() { }
    public LayoutControlItem(LayoutControl layout, Control control) { Control = control; }
    public Control Control { get; set; }
    public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    public HorzAlignment ContentHorzAlignment { get; set; }
    public ContentAlignment ControlAlignment { get; set; }
    public TextAlignModeItem TextAlignMode { get; set; }
    public Locations TextLocation { get; set; }
    public int TextToControlDistance { get; set; } = 5;
  }
  public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
  {
    readonly LayoutControlGroup group;
    public LayoutGroupItemCollection(LayoutControlGroup group) { this.group = group; }
    public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
    protected override void InsertItem(int index, BaseLayoutItem item) { base.InsertItem(index, item); item.Owner = group.Owner; group.Owner?.PerformLayout(); }
  }
  public class LayoutControlGroup : LayoutControlItem
  {
    public LayoutControlGroup() { Items = new LayoutGroupItemCollection(this); TextVisible = false; }
    public LayoutGroupItemCollection Items { get; }
    public bool GroupBordersVisible { get; set; } = true;
    public LayoutType DefaultLayoutType { get; set; }
    public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
    public GroupCaptionImageOptions CaptionImageOptions { get; } = new GroupCaptionImageOptions();
  }
  public class GroupCaptionImageOptions { public DevExpress.XtraLayout.Utils.Padding Padding { get; set; } }
  public class EmptySpaceItem : BaseLayoutItem { }
  public class SplitterItem : BaseLayoutItem { public bool AllowHide { get; set; } public int Width { get; set; } }
  public class SimpleSeparator : BaseLayoutItem { }
}

namespace DevExpress.XtraLayout.Utils
{
  public struct Padding
  {
    public Padding(int all) : this(all, all, all, all) { }
    public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
    public int Left { get; set; }
    public int Right { get; set; }
    public int Top { get; set; }
    public int Bottom { get; set; }
  }
  public enum LayoutType { Vertical, Horizontal }
  public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}
namespace DevExpress.XtraLayout.Demos { internal class Marker { } }
