// Stand-in for DevExpress: DevExpress.Utils, LookAndFeel, Skins and Data (appearances, tool tips, images, shared enums).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
  public enum DefaultBoolean { True, False, Default }
  public enum HorzAlignment { Default, Near, Center, Far }
  public enum VertAlignment { Default, Top, Center, Bottom }
  public enum WordWrap { Default, Wrap, NoWrap }
  public enum Trimming { Default, None }
  public enum FormatType { None, Numeric, DateTime, Custom }
  public enum ToolTipIconType { None, Information, Hand }
  public enum ToolTipType { Default, Standard, SuperTip }
  public enum ToolTipStyle { Default, Windows7 }
  public enum Locations { Default, Top, Bottom, Left, Right }
  public enum OptionsLayoutBase { FullLayout }

  public class AppearanceOptions { public bool UseFont, UseForeColor, UseBackColor, UseTextOptions, UseBorderColor, UseImage; }
  public class TextOptions { public HorzAlignment HAlignment; public VertAlignment VAlignment; public WordWrap WordWrap; public Trimming Trimming; }

  /// <summary>Colours and font of an element; where it belongs to a control, what is set is shown on it.</summary>
  public class AppearanceObject
  {
    readonly Control owner;
    Font font; Color fore, back;
    public AppearanceObject() { }
    public AppearanceObject(Control owner) { this.owner = owner; }
    public static Font DefaultFont { get; set; } = Control.DefaultFont;
    public Font Font { get => font ?? owner?.Font ?? DefaultFont; set { font = value; if (owner != null && value != null) owner.Font = value; } }
    public Color ForeColor { get => fore; set { fore = value; if (owner != null && !value.IsEmpty) owner.ForeColor = value; } }
    public Color BackColor { get => back; set { back = value; if (owner != null && !value.IsEmpty) try { owner.BackColor = value; } catch (ArgumentException) { } } }
    public Color BackColor2 { get; set; }
    public Color HoveredMaskColor { get; set; }
    public Color SelectedMaskColor { get; set; }
    public Color BorderColor { get; set; }
    public LinearGradientMode GradientMode { get; set; }
    public Image Image { get; set; }
    public AppearanceOptions Options { get; } = new AppearanceOptions();
    public TextOptions TextOptions { get; } = new TextOptions();
    public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
    {
      using (var b = new SolidBrush(fore.IsEmpty ? SystemColors.ControlText : fore)) cache.Graphics.DrawString(text, Font, b, bounds);
    }
  }

  public class GraphicsCache
  {
    public GraphicsCache(Graphics g) { Graphics = g; }
    public Graphics Graphics { get; }
    public void DrawImage(Image image, Point p) => Graphics.DrawImage(image, p);
    public void DrawImage(Image image, Rectangle r) => Graphics.DrawImage(image, r);
  }

  public class FormatInfo { public FormatType FormatType { get; set; } public string FormatString { get; set; } = ""; }

  /// <summary>Writes a saved layout, making its folder first.</summary>
  static class LayoutFile
  {
    internal static void Save(string path, System.Xml.Linq.XElement layout)
    {
      path = System.IO.Path.GetFullPath(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
      System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
      layout.Save(path);
    }
  }
  public class ImageOptions
  {
    public Image Image { get; set; }
    public Image LargeImage { get; set; }
    public int ImageIndex { get; set; } = -1;
    public int LargeImageIndex { get; set; } = -1;
    public DefaultBoolean AllowGlyphSkinning { get; set; }
    public StringAlignment Alignment { get; set; }
    public DevExpress.XtraEditors.ImageLocation Location { get; set; }
    public DevExpress.XtraEditors.TileItemContentAlignment ImageAlignment { get; set; }
    public ImageUri ImageUri { get; } = new ImageUri();
    public object Images { get; set; }
  }
  public class ImageUri { public string Uri { get; set; } }

  public class BaseToolTipObject { public AppearanceObject Appearance { get; } = new AppearanceObject(); }
  public class BaseToolTipItem : BaseToolTipObject { }
  public class ToolTipItem : BaseToolTipItem
  {
    public string Text { get; set; }
    public DefaultBoolean AllowHtmlText { get; set; }
    public Icon Icon { get; set; }
    public int LeftIndent { get; set; }
    public int MaxWidth { get; set; }
    public ImageOptions ImageOptions { get; } = new ImageOptions();
  }
  public class ToolTipTitleItem : ToolTipItem { }
  public class ToolTipSeparatorItem : BaseToolTipItem { }
  public class ToolTipItemCollection : Collection<BaseToolTipItem>
  {
    public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
    public void AddSeparator() => Add(new ToolTipSeparatorItem());
    public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; Add(i); return i; }
  }
  /// <summary>A tool tip made of items; its text is the items' texts, one a line.</summary>
  public class SuperToolTip
  {
    public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
    public DefaultBoolean AllowHtmlText { get; set; }
    public int MaxWidth { get; set; }
    public override string ToString() => string.Join(Environment.NewLine, System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<ToolTipItem>(Items), i => i.Text));
  }

  public class ToolTipControlInfo
  {
    public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
    public object Object { get; }
    public string Text { get; set; }
    public SuperToolTip SuperTip { get; set; }
    public DefaultBoolean AllowHtmlText { get; set; }
    public ToolTipType ToolTipType { get; set; }
  }
  public class ToolTipControllerShowEventArgs : EventArgs
  {
    public object SelectedObject { get; set; }
    public bool AutoHide { get; set; } = true;
    public SuperToolTip SuperTip { get; set; }
    public ToolTipType ToolTipType { get; set; }
  }
  public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
  {
    public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point p) { SelectedControl = control; ControlMousePosition = p; }
    public Control SelectedControl { get; }
    public Point ControlMousePosition { get; }
    public ToolTipControlInfo Info { get; set; }
  }
  public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
  public class HyperlinkClickEventArgs : EventArgs { public string Link { get; set; } }
  public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

  /// <summary>Shows tool tips through a WinForms ToolTip.</summary>
  public class ToolTipController : Component
  {
    readonly ToolTip tip = new ToolTip();
    readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();
    public ToolTipController() { }
    public ToolTipController(IContainer container) { container?.Add(this); }
    public static ToolTipController DefaultController { get; } = new ToolTipController();
    public bool AllowHtmlText { get; set; }
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
    public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
    public DefaultBoolean CloseOnClick { get; set; }
    public bool KeepWhileHovered { get; set; }
    public bool Rounded { get; set; }
    public bool ShowBeak { get; set; }
    public ToolTipStyle ToolTipStyle { get; set; }
    public ToolTipType ToolTipType { get; set; }
    public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
    /// <summary>
    /// This stub never raises HyperlinkClick. DevExpress raises it when a link in a tool tip's HTML
    /// text is clicked.
    /// </summary>
    public event HyperlinkClickEventHandler HyperlinkClick;
    public string GetText(Control c) => tip.GetToolTip(c);
    public string GetTitle(Control c) => titles.TryGetValue(c, out var t) ? t : "";
    public void SetToolTip(Control c, string text) => tip.SetToolTip(c, text);
    public void SetTitle(Control c, string title) => titles[c] = title;
    /// <summary>
    /// Here a super tip shows only the plain text of its items, one a line. DevExpress draws its
    /// titles, separators and images.
    /// </summary>
    public void SetSuperTip(Control c, SuperToolTip s) => tip.SetToolTip(c, s?.ToString());
    public void ShowHint(ToolTipControllerShowEventArgs e, Point p)
    {
      var f = Form.ActiveForm; if (f == null) return;
      var text = e.SuperTip?.ToString();
      var info = new ToolTipControllerGetActiveObjectInfoEventArgs(f, f.PointToClient(p));
      GetActiveObjectInfo?.Invoke(this, info);
      tip.Show(info.Info?.SuperTip?.ToString() ?? info.Info?.Text ?? text, f, f.PointToClient(p));
    }
    public void HideHint() { if (Form.ActiveForm != null) tip.Hide(Form.ActiveForm); }
  }
  public class DefaultToolTipController : Component
  {
    public DefaultToolTipController() { }
    public DefaultToolTipController(IContainer container) { container?.Add(this); }
  }

  /// <summary>A list of images kept under names.</summary>
  public class ImageCollection : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public ImageCollection() { }
    public ImageCollection(IContainer container) { container?.Add(this); }
    public Size ImageSize { get; set; } = new Size(16, 16);
    /// <summary>
    /// ImageStream is kept but never read, so Images stays empty unless images are added to it. In
    /// DevExpress the stream loads the collection's images.
    /// </summary>
    public ImageCollectionStreamer ImageStream { get; set; }
    public Images Images { get; } = new Images();
  }
  public class Images : List<Image>
  {
    readonly Dictionary<int, string> keys = new Dictionary<int, string>();
    public void SetKeyName(int index, string name) => keys[index] = name;
    public Image this[string name] { get { foreach (var k in keys) if (k.Value == name && k.Key < Count) return this[k.Key]; return null; } }
  }
  public class ImageCollectionStreamer { public ImageCollectionStreamer(IComponent owner) { } }

  public class DXMouseEventArgs : MouseEventArgs
  {
    public DXMouseEventArgs(MouseButtons b, int c, int x, int y, int d) : base(b, c, x, y, d) { }
  }
}

namespace DevExpress.Utils.Menu
{
  public class DXMenuItem
  {
    public string Caption { get; set; }
    public bool BeginGroup { get; set; }
    public event EventHandler Click;
    internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
  }
  public class DXPopupMenu { public List<DXMenuItem> Items { get; } = new List<DXMenuItem>(); }
}
namespace DevExpress.Utils.Win { public class ToolTipControllerBaseWindow : Form { } }
namespace DevExpress.Utils.Svg
{
  public class SvgPalette { }
  public class SvgPaletteKey { public SvgPaletteKey(string name) { Name = name; } public string Name { get; } }
}
namespace DevExpress.Utils.Serializing.Helpers { public interface IOneTypeObjectConverter { } }
namespace DevExpress.Utils.Drawing { internal class Marker { } }
namespace DevExpress.Utils.Extensions { internal class Marker { } }
namespace DevExpress.Utils.MVVM { internal class Marker { } }

namespace DevExpress.LookAndFeel
{
  /// <summary>The skin a control is drawn with; only its name is kept.</summary>
  public class UserLookAndFeel
  {
    public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
    public string SkinName { get => skinName; set { if (value == skinName) return; skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
    string skinName = "Default";
    public bool UseDefaultLookAndFeel { get; set; } = true;
    /// <summary>Raised when the skin changes.</summary>
    public event EventHandler StyleChanged;
    public void SetSkinStyle(string skinName) => SkinName = skinName;
    /// <summary>
    /// This stub ignores the palette. DevExpress applies the named palette of the skin.
    /// </summary>
    public void SetSkinStyle(string skinName, string palette) => SkinName = skinName;
  }
  public class DefaultLookAndFeel : Component
  {
    public DefaultLookAndFeel() { }
    public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
    public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
  }
}

namespace DevExpress.Skins
{
  /// <summary>A skin's colours by name: the system colour of that name.</summary>
  public class SkinColors { public Color GetColor(string name) { var c = Color.FromName(name ?? ""); return c.IsKnownColor ? c : SystemColors.Control; } }
  public static class CommonColors { public const string Window = "Window", Highlight = "Highlight", ControlText = "ControlText"; }
  public class Skin
  {
    public string Name { get; set; }
    public SkinColors Colors { get; } = new SkinColors();
    public Dictionary<DevExpress.Utils.Svg.SvgPaletteKey, DevExpress.Utils.Svg.SvgPalette> CustomSvgPalettes { get; } = new Dictionary<DevExpress.Utils.Svg.SvgPaletteKey, DevExpress.Utils.Svg.SvgPalette>();
  }
  public static class SkinProductId { public const string Common = "Common"; }
  public class SkinContainer
  {
    public SkinContainer(string name) { SkinName = name; CommonSkin = new Skin { Name = name }; }
    public string SkinName { get; }
    public Skin CommonSkin { get; }
    public Skin GetSkin(string product) => CommonSkin;
  }
  public class SkinContainerCollection : List<SkinContainer>
  {
    public SkinContainer this[string name] => Find(s => string.Equals(s.SkinName, name, StringComparison.OrdinalIgnoreCase));
  }
  /// <summary>The skins known: only the plain WinForms look, under its own name.</summary>
  public class SkinManager
  {
    public static SkinManager Default { get; } = new SkinManager();
    /// <summary>
    /// This stub knows only one skin, so Skins gives null for any other name. DevExpress registers
    /// its standard skins.
    /// </summary>
    public SkinContainerCollection Skins { get; } = new SkinContainerCollection { new SkinContainer("Default") };
  }
  /// <summary>
  /// The look and feel passed in is ignored, and the one skin is always returned. DevExpress
  /// returns the skin that look and feel uses.
  /// </summary>
  public static class CommonSkins { public static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lf) => SkinManager.Default.Skins[0].CommonSkin; }
}

namespace DevExpress.UserSkins { public static class BonusSkins { public static void Register() { } } }

namespace DevExpress.Data
{
  public enum ColumnSortOrder { None, Ascending, Descending }
  public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
  public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
  public class SelectionChangedEventArgs : EventArgs { }
  public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
  public delegate void OperationCompleted(object arguments);
}
namespace DevExpress.Data.Helpers { internal class Marker { } }
namespace DevExpress.Data.Mask { public class DateTimeMaskManager { } }
namespace DevExpress.Data.Mask.Internal
{
  public class MaskSettings<T> { readonly Dictionary<string, object> values = new Dictionary<string, object>(); public void Set(string key, object value) => values[key] = value; }
}
namespace DevExpress.Charts.Native { public enum ZoomingKind { ZoomIn, ZoomOut } }
namespace DevExpress.Export { internal class Marker { } }
namespace DevExpress.XtraExport.Helpers { internal class Marker { } }
