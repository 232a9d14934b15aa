// Stand-in for DevExpress: bars, ribbon, docking and navigation; bar items are shown as tool-strip items that raise ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
  public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
  public enum BarCheckStyles { Standard, Radio }
  public enum CheckBoxVisibility { None, BeforeText, AfterText }
  public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
  public enum BarItemLinkAlignment { Default, Left, Right }
  public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph, CaptionInMenu }
  public enum AnimationType { Default, System, None, Fade }

  public class BarItemAppearances { public AppearanceObject Normal { get; } = new AppearanceObject(); public AppearanceObject Pressed { get; } = new AppearanceObject(); }

  /// <summary>A command; each place it is shown (a link) is a tool-strip item whose click raises ItemClick with this item.</summary>
  public class BarItem : Component
  {
    internal readonly List<ToolStripItem> shown = new List<ToolStripItem>();
    internal BarItems Owner;
    string caption = ""; bool enabled = true; BarItemVisibility visibility;
    public string Name { get; set; }
    public int Id { get; set; }
    public object Tag { get; set; }
    public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
    public bool Enabled { get => enabled; set { enabled = value; Update(); } }
    public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
    public string Hint { get; set; }
    public SuperToolTip SuperTip { get; set; }
    public ImageOptions ImageOptions { get; } = new ImageOptions();
    public BarItemPaintStyle PaintStyle { get; set; }
    public BarItemLinkAlignment Alignment { get; set; }
    public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
    public int Width { get; set; }
    public int LargeWidth { get; set; }
    public int LeftIndent { get; set; }
    public Size Size { get; set; }
    public event ItemClickEventHandler ItemClick;
    internal virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
    internal virtual ToolStripItem Make(bool status) => status ? (ToolStripItem)new ToolStripStatusLabel() : new ToolStripButton();
    internal ToolStripItem CreateToolStripItem(bool status)
    {
      var t = Make(status);
      var link = new BarItemLink(this, t);
      t.Click += (s, e) => OnClick(link);
      t.Disposed += (s, e) => shown.Remove(t);
      shown.Add(t);
      Update(t);
      return t;
    }
    internal void Update() { foreach (var t in shown) Update(t); }
    internal virtual void Update(ToolStripItem t)
    {
      t.Text = caption; t.Enabled = enabled; t.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
      t.ToolTipText = SuperTip?.ToString() ?? Hint ?? "";
      // Only Image or LargeImage is shown. This stub ignores an ImageIndex into the manager's
      // Images, where DevExpress takes the image from that list.
      t.Image = ImageOptions.Image ?? ImageOptions.LargeImage;
      t.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
    }
    public void Refresh() => Update();
  }
  public class BarButtonItem : BarItem
  {
    public BarButtonItem() { }
    public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
  }
  public class BarLargeButtonItem : BarButtonItem { }
  /// <summary>A drop-down of further items.</summary>
  public class BarSubItem : BarItem
  {
    public BarSubItem() { ItemLinks = new BarItemLinkCollection(); LinksPersistInfo = new LinksInfo { Links = ItemLinks }; }
    public BarItemLinkCollection ItemLinks { get; }
    public LinksInfo LinksPersistInfo { get; }
    internal override ToolStripItem Make(bool status)
    {
      var b = new ToolStripDropDownButton();
      b.DropDownOpening += (s, e) => { b.DropDownItems.Clear(); foreach (var l in ItemLinks) b.DropDownItems.Add(l.Item.CreateToolStripItem(false)); };
      b.DropDownItems.Add(new ToolStripSeparator());
      return b;
    }
  }
  /// <summary>A check button; a click flips Checked and raises CheckedChanged.</summary>
  public class BarCheckItem : BarItem
  {
    bool isChecked;
    public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; Update(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
    public bool AllowAllUp { get; set; }
    public CheckBoxVisibility CheckBoxVisibility { get; set; }
    public BarCheckStyles CheckStyle { get; set; }
    public int GroupIndex { get; set; }
    public event ItemClickEventHandler CheckedChanged;
    /// <summary>A click flips the check; items of one GroupIndex (in the same Items) are checked one at a time.</summary>
    internal override void OnClick(BarItemLink link)
    {
      if (GroupIndex == 0 || AllowAllUp) Checked = !Checked; else Checked = true;
      if (Checked && GroupIndex != 0 && Owner != null) foreach (var other in Owner.OfType<BarCheckItem>()) if (other != this && other.GroupIndex == GroupIndex) other.Checked = false;
      base.OnClick(link);
    }
    internal override void Update(ToolStripItem t) { base.Update(t); if (t is ToolStripButton b) b.Checked = isChecked; }
  }
  public class BarStaticItem : BarItem { internal override ToolStripItem Make(bool status) => status ? new ToolStripStatusLabel() : (ToolStripItem)new ToolStripLabel(); }
  /// <summary>An editor in a bar: its EditValue and its Edit's items are kept; in a bar it shows the value.</summary>
  public class BarEditItem : BarItem
  {
    object editValue;
    public RepositoryItem Edit { get; set; }
    public object EditValue { get => editValue; set { if (Equals(editValue, value)) return; editValue = value; Update(); EditValueChanged?.Invoke(this, EventArgs.Empty); } }
    public int EditWidth { get; set; }
    public event EventHandler EditValueChanged;
    /// <summary>
    /// Here a bar edit item is only a read-only label of its caption and value. DevExpress shows an
    /// editor of Edit that the user can change. In this stub EditValueChanged is raised only when
    /// code sets EditValue.
    /// </summary>
    internal override ToolStripItem Make(bool status) => status ? (ToolStripItem)new ToolStripStatusLabel() : new ToolStripLabel();
    internal override void Update(ToolStripItem t) { base.Update(t); t.Text = (Caption.Length > 0 ? Caption + " " : "") + editValue; }
  }
  /// <summary>One place where an item is shown.</summary>
  public class BarItemLink
  {
    readonly ToolStripItem shown;
    public BarItemLink(BarItem item, ToolStripItem shown) { Item = item; this.shown = shown; }
    public BarItem Item { get; }
    public string Caption => Item.Caption;
    public Rectangle Bounds => shown?.Bounds ?? Rectangle.Empty;
    public Point LinkPointToScreen(Point p) => shown?.Owner?.PointToScreen(new Point(shown.Bounds.X + p.X, shown.Bounds.Y + p.Y)) ?? p;
  }
  /// <summary>The items shown by a group, a bar or a menu; each added item becomes a tool-strip item of its owner.</summary>
  public class BarItemLinkCollection : IEnumerable<BarItemLink>
  {
    readonly List<BarItemLink> links = new List<BarItemLink>();
    internal ToolStripItemCollection Target;
    internal bool Status;
    public BarItemLink Add(BarItem item)
    {
      ToolStripItem t = null;
      if (Target != null) { t = item.CreateToolStripItem(Status); Target.Add(t); }
      var l = new BarItemLink(item, t);
      links.Add(l);
      return l;
    }
    public int Count => links.Count;
    public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
  public class LinkPersistInfo
  {
    public LinkPersistInfo(BarItem item) { Item = item; }
    internal readonly BarItem Item;
  }
  public class LinksInfo : Collection<LinkPersistInfo>
  {
    internal BarItemLinkCollection Links;
    public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
    protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); Links?.Add(item.Item); }
  }
  public class BarItems : Collection<BarItem>
  {
    protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); item.Owner = this; }
    public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
  }

  public class OptionsBar { public bool MultiLine { get; set; } public bool UseWholeRow { get; set; } }
  /// <summary>A tool bar of a bar manager, shown as a ToolStrip in the dock control of its side.</summary>
  public class Bar
  {
    internal readonly ToolStrip Strip = new ToolStrip();
    public Bar() { ItemLinks = new BarItemLinkCollection { Target = Strip.Items }; LinksPersistInfo = new LinksInfo { Links = ItemLinks }; }
    public Bar(BarManager manager, string name) : this() { BarName = name; Text = name; manager?.Bars.Add(this); }
    public string BarName { get; set; }
    public string Text { get => Strip.Text; set => Strip.Text = value; }
    public bool Visible { get => Strip.Visible; set => Strip.Visible = value; }
    public int DockCol { get; set; }
    public int DockRow { get; set; }
    public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
    public Point FloatLocation { get; set; }
    public OptionsBar OptionsBar { get; } = new OptionsBar();
    internal readonly BarItemLinkCollection ItemLinks;
    public LinksInfo LinksPersistInfo { get; }
  }
  public class Bars : Collection<Bar>
  {
    readonly BarManager manager;
    public Bars(BarManager manager) { this.manager = manager; }
    public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
    protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); manager.Place(); }
  }
  /// <summary>Holds bars and items of a form; each bar is shown in the bar dock control of its side.</summary>
  public class BarManager : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public BarManager() { Bars = new Bars(this); }
    public BarManager(IContainer container) : this() { container?.Add(this); }
    public Bars Bars { get; }
    public BarItems Items { get; } = new BarItems();
    public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
    public Control Form { get; set; }
    public object Images { get; set; }
    public object LargeImages { get; set; }
    public Bar MainMenu { get; set; }
    public int MaxItemId { get; set; }
    internal void Place()
    {
      foreach (var b in Bars)
      {
        // Here bars of None, Standalone and Top all go to the top dock control, and DockRow,
        // DockCol and FloatLocation are ignored. DevExpress floats a bar of None and puts a
        // Standalone bar in its own dock control.
        var dock = DockControls.FirstOrDefault(d => d.Dock == (b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : b.DockStyle == BarDockStyle.Left ? DockStyle.Left : b.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top));
        if (dock != null && b.Strip.Parent != dock) { dock.Controls.Add(b.Strip); dock.Height = Math.Max(dock.Height, b.Strip.Height); }
      }
    }
  }
  public class BarDockControl : Panel
  {
    public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
    BarManager manager;
    public BarManager Manager { get => manager; set { manager = value; if (value != null && !value.DockControls.Contains(this)) value.DockControls.Add(this); value?.Place(); } }
    protected override void OnDockChanged(EventArgs e) { base.OnDockChanged(e); manager?.Place(); }
  }
  public class BarAndDockingController : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public BarAndDockingController() { }
    public BarAndDockingController(IContainer container) { container?.Add(this); }
    public RibbonAppearances AppearancesRibbon { get; } = new RibbonAppearances();
    public BarProperties PropertiesBar { get; } = new BarProperties();
    public DockingProperties PropertiesDocking { get; } = new DockingProperties();
  }
  public class RibbonAppearances { public BarItemAppearances Item { get; } = new BarItemAppearances(); }
  public class BarProperties { public bool AllowLinkLighting { get; set; } public AnimationType MenuAnimationType { get; set; } }
  public class DockingProperties { public DevExpress.XtraBars.Docking2010.Views.DockingViewStyle ViewStyle { get; set; } }
  public class DefaultBarAndDockingController : Component
  {
    public DefaultBarAndDockingController() { }
    public DefaultBarAndDockingController(IContainer container) { container?.Add(this); }
  }

  /// <summary>A context menu of bar items.</summary>
  public class PopupMenu : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    readonly ContextMenuStrip menu = new ContextMenuStrip();
    public PopupMenu() { ItemLinks = new BarItemLinkCollection { Target = menu.Items }; LinksPersistInfo = new LinksInfo { Links = ItemLinks }; menu.Opening += (s, e) => BeforePopup?.Invoke(this, e); }
    public PopupMenu(IContainer container) : this() { container?.Add(this); }
    public string Name { get; set; }
    public BarManager Manager { get; set; }
    public BarItemLinkCollection ItemLinks { get; }
    public LinksInfo LinksPersistInfo { get; }
    public event CancelEventHandler BeforePopup;
    public void ShowPopup(Point screenPoint) => menu.Show(screenPoint);
  }
  /// <summary>A panel shown as a drop-down at a point of the screen.</summary>
  public class PopupControlContainer : Panel, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public PopupControlContainer() { Visible = false; }
    public PopupControlContainer(IContainer container) : this() { container?.Add(this); }
    public object Ribbon { get; set; }
    public void ShowPopup(Point screenPoint)
    {
      Visible = true;
      var host = new ToolStripDropDown { Padding = Padding.Empty };
      host.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size });
      host.Show(screenPoint);
    }
  }
  public class ItemClickEventArgs : EventArgs
  {
    public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link ?? new BarItemLink(item, null); }
    public BarItem Item { get; }
    public BarItemLink Link { get; }
  }
  public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}

namespace DevExpress.XtraBars.Ribbon
{
  using DevExpress.XtraBars;
  public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
  public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
  public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }

  public class RibbonForm : XtraForm
  {
    public DefaultBoolean AllowFormGlass { get; set; }
    public RibbonControl Ribbon { get; set; }
    public RibbonStatusBar StatusBar { get; set; }
  }
  public class RibbonToolbar { public bool ShowCustomizeItem { get; set; } }
  public class RibbonOptionsExpandCollapseMenu { public DefaultBoolean EnableExpandCollapseMenu { get; set; } }

  /// <summary>The ribbon: a tab for each visible page, each tab a ToolStrip with the groups' items.</summary>
  public class RibbonControl : TabControl, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    bool selecting;
    public RibbonControl() { Dock = DockStyle.Top; Height = 90; Pages = new RibbonPageCollection(this); }
    public RibbonPageCollection Pages { get; }
    public List<RibbonPageCategory> PageCategories { get; } = new List<RibbonPageCategory>();
    public BarItems Items { get; } = new BarItems();
    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
    public BarButtonItem SearchEditItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
    public ImageOptions ApplicationButtonImageOptions { get; } = new ImageOptions();
    public string ApplicationButtonText { get; set; }
    /// <summary>An application menu is shown by a button at the start of every page.</summary>
    public object ApplicationButtonDropDownControl { get => appMenu; set { appMenu = value; foreach (var p in Pages) AddAppButton(p); } }
    object appMenu;
    internal void AddAppButton(RibbonPage p)
    {
      // Only an ApplicationMenu gets a button here. Any other drop-down control is stored but
      // never shown, while DevExpress also shows a PopupControlContainer or backstage view there.
      if (!(appMenu is ApplicationMenu m) || p.Strip.Items.OfType<ToolStripButton>().Any(b => b.Tag == m)) return;
      var b = new ToolStripButton(ApplicationButtonText, ApplicationButtonImageOptions.Image) { Tag = m };
      b.Click += (s, e) => m.Menu.Show(p.Strip, new Point(b.Bounds.Left, b.Bounds.Bottom));
      p.Strip.Items.Insert(0, b);
    }
    public BarAndDockingController Controller { get; set; }
    public object Images { get; set; }
    public object LargeImages { get; set; }
    public int MaxItemId { get; set; }
    public RibbonOptionsExpandCollapseMenu OptionsExpandCollapseMenu { get; } = new RibbonOptionsExpandCollapseMenu();
    public RibbonToolbar Toolbar { get; } = new RibbonToolbar();
    public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
    public RibbonStatusBar StatusBar { get; set; }
    public DefaultBoolean ShowApplicationButton { get; set; }
    public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
    public DefaultBoolean ShowExpandCollapseButton { get; set; }
    public DefaultBoolean ShowMoreCommandsButton { get; set; }
    public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
    public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
    public bool ShowQatLocationSelector { get; set; }
    public bool ShowToolbarCustomizeItem { get; set; }
    public void ForceInitialize() { }
    public RibbonPage SelectedPage
    {
      get => SelectedIndex >= 0 && SelectedIndex < TabCount ? (TabPages[SelectedIndex] as RibbonTab)?.Page : null;
      set { if (value?.Tab != null && value.Tab.Parent == this) SelectedTab = value.Tab; }
    }
    public event EventHandler SelectedPageChanged;
    protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (!selecting) SelectedPageChanged?.Invoke(this, e); }
    internal void ShowPages()
    {
      selecting = true;
      var sel = SelectedPage;
      try
      {
        foreach (var p in Pages) { if (p.Visible && p.Tab.Parent != this) TabPages.Insert(Math.Min(TabPages.Count, Pages.Where(q => q.Visible).ToList().IndexOf(p)), p.Tab); if (!p.Visible && p.Tab.Parent == this) TabPages.Remove(p.Tab); }
        // A tab control left with fewer tabs may keep a selected index past its last tab: the first tab is selected instead.
        if (SelectedIndex >= TabCount) SelectedIndex = TabCount > 0 ? 0 : -1;
      }
      finally { selecting = false; }
      if (sel != null && sel.Visible) SelectedPage = sel; else if (sel != SelectedPage) SelectedPageChanged?.Invoke(this, EventArgs.Empty);
    }
  }
  public class RibbonPageCollection : Collection<RibbonPage>
  {
    readonly RibbonControl ribbon;
    public RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
    public RibbonPage this[string text] => this.FirstOrDefault(p => p.Text == text) ?? this.FirstOrDefault(p => p.Name == text);
    public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
    protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); item.Ribbon = ribbon; ribbon.AddAppButton(item); ribbon.ShowPages(); }
    protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); if (p.Tab.Parent == ribbon) ribbon.TabPages.Remove(p.Tab); }
  }
  class RibbonTab : TabPage { public RibbonPage Page; }
  /// <summary>A page of the ribbon: a tab whose ToolStrip holds its groups, each begun by its caption.</summary>
  public class RibbonPage : Component
  {
    internal readonly RibbonTab Tab;
    internal readonly ToolStrip Strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(24, 24) };
    internal RibbonControl Ribbon;
    bool visible = true;
    public RibbonPage() { Tab = new RibbonTab { Page = this }; Tab.Controls.Add(Strip); Groups = new RibbonPageGroupCollection(this); }
    public RibbonPage(string text) : this() { Text = text; }
    public string Name { get => Tab.Name; set => Tab.Name = value; }
    public string Text { get => Tab.Text; set => Tab.Text = value; }
    public bool Visible { get => visible; set { visible = value; Ribbon?.ShowPages(); } }
    public RibbonPageGroupCollection Groups { get; }
  }
  public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
  {
    readonly RibbonPage page;
    public RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
    public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
    protected override void InsertItem(int index, RibbonPageGroup item) { base.InsertItem(index, item); item.Attach(page.Strip); }
  }
  /// <summary>A group of a ribbon page: its caption and its items, in the page's ToolStrip.</summary>
  public class RibbonPageGroup : Component
  {
    readonly ToolStripLabel caption = new ToolStripLabel { ForeColor = SystemColors.GrayText };
    readonly ToolStripSeparator separator = new ToolStripSeparator();
    readonly List<ToolStripItem> items = new List<ToolStripItem>();
    ToolStrip strip;
    public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection { Target = new ToolStrip().Items }; }
    public RibbonPageGroup(string text) : this() { Text = text; }
    public string Name { get; set; }
    public string Text { get => caption.Text; set => caption.Text = value; }
    public bool Visible { get => visible; set { visible = value; caption.Visible = separator.Visible = value; foreach (ToolStripItem t in ItemLinks.Target) t.Visible = value; } }
    bool visible = true;
    public DefaultBoolean CaptionButtonVisible { get; set; }
    public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
    public BarItemLinkCollection ItemLinks { get; }
    internal void Attach(ToolStrip s)
    {
      strip = s;
      if (s.Items.Count > 0) s.Items.Add(separator);
      s.Items.Add(caption);
      var pending = ItemLinks.Target.Cast<ToolStripItem>().ToList();
      ItemLinks.Target = s.Items;
      foreach (var t in pending) s.Items.Add(t);
    }
  }
  public class RibbonPageCategory : Component { public string Name { get; set; } public string Text { get; set; } public bool Visible { get; set; } }
  /// <summary>The status bar of a ribbon form; its items are status-strip labels.</summary>
  public class RibbonStatusBar : StatusStrip
  {
    public RibbonStatusBar() { ItemLinks = new BarItemLinkCollection { Target = Items, Status = true }; }
    public RibbonControl Ribbon { get; set; }
    public BarItemLinkCollection ItemLinks { get; }
  }
  /// <summary>The application menu: a context menu of its items.</summary>
  public class ApplicationMenu : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    internal readonly ContextMenuStrip Menu = new ContextMenuStrip();
    public ApplicationMenu() { ItemLinks = new BarItemLinkCollection { Target = Menu.Items }; }
    public ApplicationMenu(IContainer c) : this() { c?.Add(this); }
    public RibbonControl Ribbon { get; set; }
    public BarItemLinkCollection ItemLinks { get; }
  }
  public class GalleryDropDown : Component, ISupportInitialize { void ISupportInitialize.BeginInit() { } void ISupportInitialize.EndInit() { } public GalleryDropDown() { } public GalleryDropDown(IContainer c) { c?.Add(this); } public BarManager Manager { get; set; } public string Name { get; set; } }
}
namespace DevExpress.XtraBars.Ribbon.ViewInfo { internal class Marker { } }

namespace DevExpress.XtraBars.Docking
{
  public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
  public enum LayoutOrientation { Horizontal, Vertical }
  public class DockManager : Component, ISupportInitialize
  {
    public DockManager() { }
    public DockManager(IContainer container) { container?.Add(this); }
    public ContainerControl Form { get; set; }
    public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
    public List<string> TopZIndexControls { get; } = new List<string>();
    public ToolTipController ToolTipController { get; set; }
    /// <summary>Writes each root panel's name, dock, size and visibility.</summary>
    public void SaveLayoutToXml(string path) => DevExpress.Utils.LayoutFile.Save(path, new System.Xml.Linq.XElement("DockManager", RootPanels.Select(p => new System.Xml.Linq.XElement("Panel", new System.Xml.Linq.XAttribute("Name", p.Name ?? ""), new System.Xml.Linq.XAttribute("Dock", p.Dock), new System.Xml.Linq.XAttribute("Size", p.Width + "," + p.Height), new System.Xml.Linq.XAttribute("Visible", p.Visible)))));
    public void BeginInit() { }
    public void EndInit() { }
  }
  public class DockPanelOptions { public bool AllowDockAsTabbedDocument { get; set; } public bool AllowDockBottom { get; set; } = true; public bool AllowDockFill { get; set; } = true; public bool AllowDockLeft { get; set; } = true; public bool AllowDockRight { get; set; } = true; public bool AllowDockTop { get; set; } = true; public bool AllowFloating { get; set; } = true; public bool FloatOnDblClick { get; set; } = true; public bool ShowCloseButton { get; set; } = true; public bool ShowMaximizeButton { get; set; } = true; }
  /// <summary>A docked panel: a panel with its caption on top.</summary>
  public class DockPanel : Panel
  {
    readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };
    public DockPanel() { Controls.Add(caption); }
    public override string Text { get => caption.Text; set => caption.Text = value; }
    /// <summary>
    /// Float gives no window here: the panel just stops docking where it is. DevExpress shows a
    /// floating panel in a form of its own.
    /// </summary>
    public new DockingStyle Dock { get => dock; set { dock = value; base.Dock = Parent is DockPanel ? DockStyle.None : value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None; } }
    DockingStyle dock;
    public bool FloatVertical { get; set; }
    public Guid ID { get; set; }
    /// <summary>
    /// None of these options is applied here, and the user cannot move or float a panel at all.
    /// </summary>
    public DockPanelOptions Options { get; } = new DockPanelOptions();
    public LayoutOrientation Orientation { get; set; }
    public Size OriginalSize { get; set; }
    /// <summary>A panel that holds other panels shows no caption and splits its area among them.</summary>
    protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (e.Control is DockPanel) { caption.Visible = false; ((Control)e.Control).Dock = DockStyle.None; } else caption.SendToBack(); }
    protected override void OnLayout(LayoutEventArgs e)
    {
      var kids = Controls.OfType<DockPanel>().ToList();
      int n = kids.Count, w = ClientSize.Width, h = ClientSize.Height;
      for (int i = 0; i < n; i++)
        kids[i].Bounds = Orientation == LayoutOrientation.Horizontal ? new Rectangle(w * i / n, 0, w * (i + 1) / n - w * i / n, h) : new Rectangle(0, h * i / n, w, h * (i + 1) / n - h * i / n);
      base.OnLayout(e);
    }
  }
  public class ControlContainer : Panel { public ControlContainer() { Dock = DockStyle.Fill; } }
}
namespace DevExpress.XtraBars.Docking2010.Views { public enum DockingViewStyle { Default, Light } }

namespace DevExpress.XtraBars.Navigation
{
  public enum ElementStyle { Group, Item }
  /// <summary>An accordion: its elements as a tree; a click on an element raises its Click and selects it.</summary>
  public class AccordionControl : Panel, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    internal readonly TreeView Tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true, ShowLines = false };
    public AccordionControl()
    {
      Controls.Add(Tree);
      Elements = new AccordionControlElementCollection(Tree.Nodes);
      // Groups and items are both tree nodes here. A click selects either one and raises its
      // Click, and a group opens only by the tree's own toggles. DevExpress opens a group on a
      // click and selects only items.
      Tree.NodeMouseClick += (s, e) => { if (e.Node.Tag is AccordionControlElement el) { SelectedElement = el; el.OnClick(); } };
    }
    public AccordionControlElementCollection Elements { get; }
    public bool HotTrackItems { get; set; }
    public object StyleController { get; set; }
    public AccordionControlElement SelectedElement { get => (Tree.SelectedNode?.Tag as AccordionControlElement); set => Tree.SelectedNode = value?.Node; }
    public void MakeElementVisible(AccordionControlElement e) => e?.Node.EnsureVisible();
    /// <summary>Saves the control's width and each element's expanded state (by name).</summary>
    public void SaveLayoutToXml(string path) => DevExpress.Utils.LayoutFile.Save(path, new System.Xml.Linq.XElement("Accordion", new System.Xml.Linq.XAttribute("Width", Width), AllElements(Elements).Select(e => new System.Xml.Linq.XElement("Element", new System.Xml.Linq.XAttribute("Name", e.Name ?? ""), new System.Xml.Linq.XAttribute("Expanded", e.Expanded)))));
    public void RestoreLayoutFromXml(string path)
    {
      var layout = System.Xml.Linq.XElement.Load(path);
      int? w = (int?)layout.Attribute("Width");
      if (w > 0 && Dock != DockStyle.Fill) Width = w.Value;
      var byName = AllElements(Elements).Where(e => !string.IsNullOrEmpty(e.Name)).GroupBy(e => e.Name).ToDictionary(g => g.Key, g => g.First());
      foreach (var x in layout.Elements("Element"))
        if (byName.TryGetValue((string)x.Attribute("Name") ?? "", out var e) && (bool?)x.Attribute("Expanded") is bool expanded && e.Elements.Any()) e.Expanded = expanded;
    }
    static IEnumerable<AccordionControlElement> AllElements(AccordionControlElementCollection elements) => elements.SelectMany(e => new[] { e }.Concat(AllElements(e.Elements)));
  }
  public class AccordionControlElementCollection : IEnumerable<AccordionControlElement>
  {
    readonly TreeNodeCollection nodes;
    public AccordionControlElementCollection(TreeNodeCollection nodes) { this.nodes = nodes; }
    public void Add(AccordionControlElement e) => nodes.Add(e.Node);
    public void Clear() => nodes.Clear();
    public IEnumerator<AccordionControlElement> GetEnumerator() => nodes.Cast<TreeNode>().Select(n => (AccordionControlElement)n.Tag).ToList().GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
  public class AccordionControlElement : Component
  {
    internal readonly TreeNode Node = new TreeNode();
    public AccordionControlElement() { Node.Tag = this; Elements = new AccordionControlElementCollection(Node.Nodes); }
    public AccordionControlElement(ElementStyle style) : this() { Style = style; }
    public AccordionControlElementCollection Elements { get; }
    public string Name { get => Node.Name; set => Node.Name = value; }
    public string Text { get => Node.Text; set => Node.Text = value; }
    public string Hint { get => Node.ToolTipText; set => Node.ToolTipText = value; }
    public bool Expanded { get => Node.IsExpanded; set { if (value) Node.Expand(); else Node.Collapse(); } }
    /// <summary>
    /// Element images are kept but not shown in the tree.
    /// </summary>
    public Image Image { get; set; }
    public ElementStyle Style { get; set; }
    public object Tag { get; set; }
    public event EventHandler Click;
    internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
  }
}

namespace DevExpress.XtraBars.FluentDesignSystem
{
  public class FluentDesignForm : XtraForm { }
}
