// Stand-in for DevExpress: tabs, wizard, splash screens, vertical grid, charts, rich edit, printing, tree list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DevExpress.XtraTab
{
  public enum TabHeaderLocation { Top, Bottom, Left, Right }
  public class XtraTabControl : TabControl, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    TabPage last;
    public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
    public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
    public event TabPageChangedEventHandler SelectedPageChanged;
    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      var prev = last; last = SelectedTab;
      SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev as XtraTabPage, SelectedTab as XtraTabPage));
    }
  }
  /// <summary>A tab page; PageVisible false takes it out of its tab control until it is set back.</summary>
  public class XtraTabPage : TabPage
  {
    TabControl owner; int index;
    public ImageOptions ImageOptions { get; } = new ImageOptions();
    public bool PageVisible
    {
      get => owner == null;
      set
      {
        if (value && owner != null) { owner.TabPages.Insert(Math.Min(index, owner.TabPages.Count), this); owner = null; }
        else if (!value && owner == null && Parent is TabControl t) { owner = t; index = t.TabPages.IndexOf(this); t.TabPages.Remove(this); }
      }
    }
  }
  public class TabPageChangedEventArgs : EventArgs { public TabPageChangedEventArgs(XtraTabPage prev, XtraTabPage page) { PrevPage = prev; Page = page; } public XtraTabPage PrevPage { get; } public XtraTabPage Page { get; } }
  public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}

namespace DevExpress.XtraWizard
{
  public enum Direction { Forward, Backward }
  public class WizardAppearanceCollection { public AppearanceObject Page { get; } = new AppearanceObject(); }
  /// <summary>Shows one of its pages at a time, with Back, Next, Finish and Cancel buttons.</summary>
  public class WizardControl : Panel
  {
    readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
    readonly Button back = new Button { Text = "< Back" }, next = new Button { Text = "Next >" }, finish = new Button { Text = "Finish" }, cancel = new Button { Text = "Cancel" };
    WizardPage selected;
    public WizardControl()
    {
      buttons.Controls.AddRange(new Control[] { cancel, finish, next, back });
      Controls.Add(buttons);
      back.Click += (s, e) => Go(-1);
      next.Click += (s, e) => Go(1);
      finish.Click += (s, e) => FindForm()?.Close();
      cancel.Click += (s, e) => { var a = new CancelEventArgs(); CancelClick?.Invoke(this, a); };
    }
    public WizardAppearanceCollection Appearance { get; } = new WizardAppearanceCollection();
    List<WizardPage> Pages => Controls.OfType<WizardPage>().ToList();
    public WizardPage SelectedPage
    {
      get => selected ?? Pages.FirstOrDefault();
      set
      {
        var prev = SelectedPage;
        selected = value;
        foreach (var p in Pages) p.Visible = p == value;
        value?.BringToFront();
        UpdateButtons();
        if (prev != value) SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, value, Pages.IndexOf(value) >= Pages.IndexOf(prev) ? Direction.Forward : Direction.Backward));
      }
    }
    internal void UpdateButtons()
    {
      var pages = Pages; var i = pages.IndexOf(SelectedPage);
      back.Enabled = i > 0 && (SelectedPage?.AllowBack ?? true);
      next.Enabled = i < pages.Count - 1 && (SelectedPage?.AllowNext ?? true);
      finish.Enabled = i == pages.Count - 1;
    }
    void Go(int step)
    {
      var a = new WizardCommandButtonClickEventArgs(SelectedPage);
      (step > 0 ? NextClick : PrevClick)?.Invoke(this, a);
      if (a.Handled) return;
      var pages = Pages; var i = pages.IndexOf(SelectedPage) + step;
      if (i >= 0 && i < pages.Count) SelectedPage = pages[i];
    }
    protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (e.Control is WizardPage p) { p.Dock = DockStyle.Fill; p.Visible = SelectedPage == p; UpdateButtons(); } }
    public event EventHandler<WizardCommandButtonClickEventArgs> NextClick;
    public event EventHandler<WizardCommandButtonClickEventArgs> PrevClick;
    public event CancelEventHandler CancelClick;
    public event EventHandler<WizardPageChangedEventArgs> SelectedPageChanged;
  }
  public class WizardPage : Panel
  {
    public bool AllowNext { get => allowNext; set { allowNext = value; (Parent as WizardControl)?.UpdateButtons(); } }
    bool allowNext = true;
    public bool AllowBack { get => allowBack; set { allowBack = value; (Parent as WizardControl)?.UpdateButtons(); } }
    bool allowBack = true;
  }
  public class WelcomeWizardPage : WizardPage { }
  public class CompletionWizardPage : WizardPage { }
  public class WizardCommandButtonClickEventArgs : EventArgs { public WizardCommandButtonClickEventArgs(WizardPage page) { Page = page; } public WizardPage Page { get; } public bool Handled { get; set; } }
  public class WizardPageChangedEventArgs : EventArgs { public WizardPageChangedEventArgs(WizardPage prev, WizardPage page, Direction d) { PrevPage = prev; Page = page; Direction = d; } public WizardPage PrevPage { get; } public WizardPage Page { get; } public Direction Direction { get; } }
}

namespace DevExpress.XtraSplashScreen
{
  public enum ShowMode { Form, Image }
  public enum SplashFormStartPosition { Default, Manual }
  /// <summary>A form that takes commands from SplashScreenManager.SendCommand.</summary>
  public interface ISplashForm { void ProcessCommand(Enum cmd, object arg); }
  public class SplashScreen : DevExpress.XtraEditors.XtraForm, ISplashForm
  {
    public SplashScreen() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterScreen; ShowInTaskbar = false; }
    public ShowMode ShowMode { get; set; }
    public bool AllowControlsInImageMode { get; set; }
    public ImageOptions SplashImageOptions { get; } = new ImageOptions();
    public virtual void ProcessCommand(Enum cmd, object arg) { }
  }
  /// <summary>Shows the splash or wait form of a type and hands it commands; the form is shown on the caller's thread.</summary>
  public class SplashScreenManager : Component
  {
    readonly Form parent; readonly Type formType; readonly SplashFormStartPosition position; readonly Point location;
    Form form;
    public SplashScreenManager() { }
    public SplashScreenManager(IContainer container) { container?.Add(this); }
    public SplashScreenManager(Form parent, Type formType, bool useFadeIn, bool useFadeOut) : this(parent, formType, useFadeIn, useFadeOut, SplashFormStartPosition.Default, Point.Empty) { }
    public SplashScreenManager(Form parent, Type formType, bool useFadeIn, bool useFadeOut, SplashFormStartPosition position, Point location)
    { this.parent = parent; this.formType = formType; this.position = position; this.location = location; }
    public static SplashScreenManager Default { get; private set; }
    public bool IsSplashFormVisible => form?.Visible == true;
    public Type ActiveSplashFormTypeInfo => form?.GetType();
    public static void ShowForm(Form parent, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened) => new SplashScreenManager(parent, formType, useFadeIn, useFadeOut).Open();
    public static void CloseForm() => Default?.Close();
    public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parent) => CloseForm();
    void Open()
    {
      Close();
      form = (Form)Activator.CreateInstance(formType ?? typeof(DevExpress.XtraWaitForm.WaitForm));
      if (position == SplashFormStartPosition.Manual) { form.StartPosition = FormStartPosition.Manual; form.Location = location; }
      else if (parent != null) form.StartPosition = FormStartPosition.CenterParent;
      Default = this;
      form.Show();
      form.Refresh();
    }
    void Close() { if (form != null && !form.IsDisposed) form.Close(); form = null; if (Default == this) Default = null; }
    public void ShowWaitForm() => Open();
    public void CloseWaitForm() => Close();
    public void SendCommand(Enum cmd, object arg) { if (form is ISplashForm f) f.ProcessCommand(cmd, arg); form?.Refresh(); }
    public void SetWaitFormCaption(string caption) => (form as DevExpress.XtraWaitForm.WaitForm)?.SetCaption(caption);
    public void SetWaitFormDescription(string description) => (form as DevExpress.XtraWaitForm.WaitForm)?.SetDescription(description);
  }
}
namespace DevExpress.XtraWaitForm
{
  /// <summary>A small form with a caption, a description and a running progress bar.</summary>
  public class WaitForm : DevExpress.XtraEditors.XtraForm, DevExpress.XtraSplashScreen.ISplashForm
  {
    readonly Label caption = new Label { Dock = DockStyle.Top, Font = new Font(Control.DefaultFont, FontStyle.Bold), Text = "Please Wait", Height = 24 };
    readonly Label description = new Label { Dock = DockStyle.Top, Text = "Loading ...", Height = 24 };
    public WaitForm()
    {
      FormBorderStyle = FormBorderStyle.FixedSingle; ControlBox = false; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; Size = new Size(260, 100);
      Controls.Add(new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee, Height = 14 }); Controls.Add(description); Controls.Add(caption);
    }
    internal void SetCaption(string text) => caption.Text = text;
    public virtual void SetDescription(string text) => description.Text = text;
    public virtual void ProcessCommand(Enum cmd, object arg) { }
  }
}

namespace DevExpress.XtraVerticalGrid
{
  /// <summary>The WinForms property grid; its rows are the grid items of the selected object.</summary>
  public class PropertyGridControl : PropertyGrid
  {
    public VGridRows Rows => new VGridRows(this);
    public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
    public DevExpress.XtraVerticalGrid.Rows.BaseRow FocusedRow => SelectedGridItem == null ? null : DevExpress.XtraVerticalGrid.Rows.BaseRow.From(SelectedGridItem);
    public PropertyDescriptor GetPropertyDescriptor(DevExpress.XtraVerticalGrid.Rows.BaseRow row) => row?.Item.PropertyDescriptor;
    public void CloseEditor() { }
    public void RetrieveFields() => Refresh();
  }
  public class PropertyDescriptionControl : Label { }
  public class VGridRows : IEnumerable<DevExpress.XtraVerticalGrid.Rows.BaseRow>
  {
    readonly List<DevExpress.XtraVerticalGrid.Rows.BaseRow> rows;
    internal VGridRows(PropertyGrid grid)
    {
      GridItem root = grid.SelectedGridItem;
      while (root?.Parent != null) root = root.Parent;
      rows = root == null ? new List<DevExpress.XtraVerticalGrid.Rows.BaseRow>() : root.GridItems.Cast<GridItem>().Select(DevExpress.XtraVerticalGrid.Rows.BaseRow.From).ToList();
    }
    internal VGridRows(IEnumerable<DevExpress.XtraVerticalGrid.Rows.BaseRow> rows) { this.rows = rows.ToList(); }
    public int Count => rows.Count;
    public DevExpress.XtraVerticalGrid.Rows.BaseRow this[int i] => rows[i];
    public DevExpress.XtraVerticalGrid.Rows.BaseRow this[string name] => rows.FirstOrDefault(r => r.Name == name);
    public IEnumerator<DevExpress.XtraVerticalGrid.Rows.BaseRow> GetEnumerator() => rows.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
namespace DevExpress.XtraVerticalGrid.Rows
{
  public class RowProperties
  {
    readonly GridItem item;
    internal RowProperties(GridItem item) { this.item = item; }
    public object Value { get => item.Value; set { var c = item.Parent?.Value; if (c != null) item.PropertyDescriptor?.SetValue(c, value); } }
  }
  /// <summary>A row of the property grid: a grid item.</summary>
  public class BaseRow
  {
    internal GridItem Item;
    internal static BaseRow From(GridItem i) => i.GridItemType == GridItemType.Category ? new CategoryRow { Item = i } : (BaseRow)new PGridEditorRow { Item = i };
    public string Name => Item.PropertyDescriptor?.Name ?? Item.Label;
    public bool Visible { get; set; } = true;
    public RowProperties Properties => new RowProperties(Item);
    public VGridRows ChildRows => new VGridRows(Item.GridItems.Cast<GridItem>().Select(From));
    public BaseRow ParentRow => Item.Parent == null || Item.Parent.GridItemType == GridItemType.Root ? null : From(Item.Parent);
  }
  public class CategoryRow : BaseRow { }
  public class EditorRow : BaseRow { }
  public class PGridEditorRow : EditorRow { }
}
namespace DevExpress.XtraVerticalGrid.Events
{
  public class GetCustomRowCellEditEventArgs : EventArgs { public DevExpress.XtraVerticalGrid.Rows.BaseRow Row { get; set; } public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; } }
  public class PopupMenuShowingEventArgs : EventArgs { }
}

namespace DevExpress.XtraCharts
{
  public enum ViewType { Bar, StackedBar, Pie, Doughnut, Funnel, Line, Area, Spline }
  public enum ChartTitleDockStyle { Top, Bottom, Left, Right }
  public enum LegendMarkerMode { None, Marker, CheckBox, CheckBoxAndMarker }
  public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
  public enum SortingMode { None, Ascending, Descending }
  public enum SeriesPointKey { Argument, Value_1 }
  public enum DateTimeGridAlignment { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
  public enum ScaleMode { Automatic, Continuous, Manual }
  /// <summary>A chart is not drawn: the control is a plain panel that keeps its series, titles and diagram for the callers.</summary>
  public class ChartControl : Panel, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public ChartControl() { Titles = new ChartTitleCollection(); Diagram = new XYDiagram(); }
    public SeriesCollection Series { get; } = new SeriesCollection();
    public Series[] SeriesSerializable { get => Series.ToArray(); set { Series.Clear(); foreach (var s in value) Series.Add(s); } }
    public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();
    public ChartTitleCollection Titles { get; }
    public Legend Legend { get; } = new Legend();
    public object Diagram { get => diagram; set { diagram = value; if (value is XYDiagram d) d.Chart = this; } }
    object diagram;
    public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;
  }
  public class SeriesCollection : List<Series> { }
  public class ChartTitleCollection : List<ChartTitle> { }
  public class SeriesTemplate { public object View { get; set; } }
  public class Legend { public int LegendID { get; set; } public string Name { get; set; } public LegendMarkerMode MarkerMode { get; set; } }
  public class Series : ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public Series() { }
    public Series(string name, ViewType viewType) { Name = name; }
    public string Name { get; set; }
    public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
    public string ArgumentDataMember { get; set; }
    public List<string> ValueDataMembers { get; } = new ValueMembers();
    class ValueMembers : List<string> { }
    public object DataSource { get; set; }
    public ScaleType ArgumentScaleType { get; set; }
    public ScaleType ValueScaleType { get; set; }
    public DefaultBoolean CrosshairEnabled { get; set; }
    public string CrosshairLabelPattern { get; set; }
    public DefaultBoolean CrosshairLabelVisibility { get; set; }
    public SeriesLabel Label { get; } = new SeriesLabel();
    public DefaultBoolean LabelsVisibility { get; set; }
    public string LegendText { get; set; }
    public string LegendTextPattern { get; set; }
    public int SeriesID { get; set; }
    public SortingMode SeriesPointsSorting { get; set; }
    public SeriesPointKey SeriesPointsSortingKey { get; set; }
    public bool ShowInLegend { get; set; } = true;
    public object View { get; set; }
  }
  public class SeriesLabel { public string TextPattern { get; set; } }
  public class SeriesPoint
  {
    public SeriesPoint() { }
    public SeriesPoint(object argument, params double[] values) { Argument = argument?.ToString(); Values = values; }
    public string Argument { get; set; }
    public double[] Values { get; set; } = new double[0];
  }
  public class StackedBarSeriesView : ISupportInitialize { void ISupportInitialize.BeginInit() { } void ISupportInitialize.EndInit() { } }
  public class ChartTitle
  {
    public string Text { get; set; }
    public StringAlignment Alignment { get; set; }
    public ChartTitleDockStyle Dock { get; set; }
    public Font Font { get; set; }
    public int Indent { get; set; }
    public int MaxLineCount { get; set; }
    public bool WordWrap { get; set; }
  }
  public class AxisTitle { public string Text { get; set; } public StringAlignment Alignment { get; set; } public DefaultBoolean EnableAntialiasing { get; set; } public Font Font { get; set; } public DefaultBoolean Visibility { get; set; } }
  public class AxisLabel { public string TextPattern { get; set; } }
  public class GridLines { public bool Visible { get; set; } }
  public class ScaleOptions { public double GridSpacing { get; set; } public ScaleMode ScaleMode { get; set; } public bool AutoGrid { get; set; } public DateTimeGridAlignment GridAlignment { get; set; } }
  /// <summary>An axis range: set by SetMinMaxValues, else the one the axis works out from the chart's points.</summary>
  public class RangeBase
  {
    internal Func<double[]> Auto = () => new[] { 0d, 1d };
    double? min, max;
    public double MinValueInternal => min ?? Auto()[0];
    public double MaxValueInternal => max ?? Auto()[1];
    public void SetMinMaxValues(object min, object max) { this.min = ToDouble(min); this.max = ToDouble(max); }
    static double ToDouble(object v) => v is DateTime d ? d.ToOADate() : Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture);
  }
  public class WholeRange : RangeBase { }
  public class VisualRange : RangeBase { }
  public class Axis
  {
    internal Axis(bool isX) { this.isX = isX; WholeRange.Auto = Extent; VisualRange.Auto = () => new[] { WholeRange.MinValueInternal, WholeRange.MaxValueInternal }; }
    readonly bool isX;
    internal XYDiagram Diagram;
    /// <summary>The x axis: the arguments' numbers, or their places (0 .. count - 1) where they are not numbers; the y axis: 0 and the values. 0..1 without points.</summary>
    double[] Extent()
    {
      var points = (Diagram?.Chart?.Series ?? new SeriesCollection()).SelectMany(s => s.Points).ToList();
      if (points.Count == 0) return new[] { 0d, 1d };
      List<double> values;
      if (isX)
      {
        var args = points.Select(p => p.Argument).Distinct().ToList();
        var numbers = args.Select(a => double.TryParse(a, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var n) ? (double?)n : null).ToList();
        values = numbers.All(n => n.HasValue) ? numbers.Select(n => n.Value).ToList() : Enumerable.Range(0, args.Count).Select(i => (double)i).ToList();
      }
      else values = points.SelectMany(p => p.Values).Concat(new[] { 0d }).ToList();
      return values.Min() < values.Max() ? new[] { values.Min(), values.Max() } : new[] { values.Min(), values.Min() + 1 };
    }
    public WholeRange WholeRange { get; } = new WholeRange();
    public VisualRange VisualRange { get; } = new VisualRange();
    public string VisibleInPanesSerializable { get; set; }
    public int MinorCount { get; set; }
    public ScaleOptions DateTimeScaleOptions { get; } = new ScaleOptions();
    public ScaleOptions NumericScaleOptions { get; } = new ScaleOptions();
    public GridLines GridLines { get; } = new GridLines();
    public AxisLabel Label { get; } = new AxisLabel();
    public AxisTitle Title { get; } = new AxisTitle();
  }
  public class XYDiagram : ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public XYDiagram() { AxisX.Diagram = AxisY.Diagram = this; }
    internal ChartControl Chart;
    public Axis AxisX { get; } = new Axis(true);
    public Axis AxisY { get; } = new Axis(false);
    public bool EnableAxisXScrolling { get; set; }
    public bool EnableAxisXZooming { get; set; }
  }
  public class CrosshairElement { public CrosshairLabelElement LabelElement { get; } = new CrosshairLabelElement(); }
  public class CrosshairLabelElement { public Font Font { get; set; } }
  public class CrosshairElementGroup { public List<CrosshairElement> CrosshairElements { get; } = new List<CrosshairElement>(); public CrosshairLabelElement HeaderElement { get; } = new CrosshairLabelElement(); }
  public class CustomDrawCrosshairEventArgs : EventArgs { public List<CrosshairElementGroup> CrosshairElementGroups { get; } = new List<CrosshairElementGroup>(); }
  public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);
  public class CustomDrawSeriesPointEventArgs : EventArgs { }
}
namespace DevExpress.XtraCharts.Printing { internal class Marker { } }
namespace DevExpress.XtraPdfViewer { internal class Marker { } }

namespace DevExpress.XtraRichEdit
{
  public enum DocumentFormat { Undefined, PlainText, Rtf, Html }
  public enum DocumentCapability { Default, Disabled, Enabled, Hidden }
  public class RichEditOptions
  {
    public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();
    public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
    public ExportOptions Export { get; } = new ExportOptions();
  }
  public class DocumentCapabilitiesOptions { public DocumentCapability InlinePictures { get; set; } }
  public class DocumentSaveOptions { public DocumentFormat CurrentFormat { get; set; } }
  public class ExportOptions { public DevExpress.XtraRichEdit.Export.HtmlDocumentExporterOptions Html { get; } = new DevExpress.XtraRichEdit.Export.HtmlDocumentExporterOptions(); }

  /// <summary>
  /// A rich text box that loads and saves plain text, RTF and HTML. HTML is kept as loaded while the text is not edited;
  /// edited text is saved as HTML paragraphs. Formatting of HTML is not shown.
  /// </summary>
  public class RichEditControl : RichTextBox
  {
    string html, htmlSource;
    public RichEditControl() { Document = new DevExpress.XtraRichEdit.API.Native.Document(this); }
    public DevExpress.XtraRichEdit.API.Native.Document Document { get; }
    public RichEditOptions Options { get; } = new RichEditOptions();
    public object MenuManager { get; set; }
    public event PopupMenuShowingEventHandler PopupMenuShowing;
    public event EventHandler ContentChanged;
    protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ContentChanged?.Invoke(this, e); }
    public string HtmlText
    {
      get => html != null && htmlSource == Text ? html : "<html><body>" + string.Join("", Text.Split('\n').Select(l => "<p>" + System.Net.WebUtility.HtmlEncode(l.TrimEnd('\r')) + "</p>")) + "</body></html>";
      set
      {
        html = value ?? "";
        var body = System.Text.RegularExpressions.Regex.Replace(html, "(?is)<(head|style|script)[^>]*>.*?</\\1>", "");
        body = System.Text.RegularExpressions.Regex.Replace(body, "(?i)<br\\s*/?>|</p>|</div>|</tr>|</h[1-6]>", "\n");
        Text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(body, "<[^>]+>", "")).Trim();
        htmlSource = Text;
      }
    }
    public void LoadDocument(string fileName)
    {
      var ext = Path.GetExtension(fileName).ToLowerInvariant();
      using (var s = File.OpenRead(fileName)) LoadDocument(s, ext == ".rtf" ? DocumentFormat.Rtf : ext == ".htm" || ext == ".html" ? DocumentFormat.Html : DocumentFormat.PlainText);
    }
    public bool CreateNewDocument() => CreateNewDocument(true);
    public bool CreateNewDocument(bool raiseInvalidOperation) { Clear(); html = null; return true; }
    public void LoadDocument(Stream stream, DocumentFormat format)
    {
      if (format == DocumentFormat.Rtf) { LoadFile(stream, RichTextBoxStreamType.RichText); html = null; return; }
      var text = new StreamReader(stream).ReadToEnd();
      if (format == DocumentFormat.Html) HtmlText = text; else { Text = text; html = null; }
    }
    public void SaveDocument(Stream stream, DocumentFormat format)
    {
      if (format == DocumentFormat.Rtf) { SaveFile(stream, RichTextBoxStreamType.RichText); return; }
      var w = new StreamWriter(stream);
      w.Write(format == DocumentFormat.Html ? HtmlText : Text);
      w.Flush();
    }
    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (e.Button != MouseButtons.Right || PopupMenuShowing == null) return;
      var a = new PopupMenuShowingEventArgs(); PopupMenuShowing(this, a);
      var menu = new ContextMenuStrip();
      foreach (var i in a.Menu.Items) { var item = i; if (item.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator()); menu.Items.Add(item.Caption, null, (s, x) => item.OnClick()); }
      if (menu.Items.Count > 0) menu.Show(this, e.Location);
    }
  }
  public class PopupMenuShowingEventArgs : EventArgs { public DevExpress.Utils.Menu.DXPopupMenu Menu { get; } = new DevExpress.Utils.Menu.DXPopupMenu(); }
  public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
namespace DevExpress.XtraRichEdit.API.Native
{
  /// <summary>A span of the control's text.</summary>
  public class DocumentRange { internal DocumentRange(int start, int length) { Start = start; Length = length; } public int Start { get; } public int Length { get; } }
  public class Document
  {
    readonly DevExpress.XtraRichEdit.RichEditControl control;
    internal Document(DevExpress.XtraRichEdit.RichEditControl control) { this.control = control; }
    public DocumentRange Range => new DocumentRange(0, control.TextLength);
    public DocumentRange Selection => new DocumentRange(control.SelectionStart, control.SelectionLength);
    public string HtmlText { get => control.HtmlText; set => control.HtmlText = value; }
    public void LoadDocument(string fileName, DevExpress.XtraRichEdit.DocumentFormat format, string sourceUri)
    {
      using (var s = System.IO.File.OpenRead(fileName)) control.LoadDocument(s, format);
    }
    public string GetText(DocumentRange range) => control.Text.Substring(Math.Min(range.Start, control.TextLength), Math.Min(range.Length, Math.Max(0, control.TextLength - range.Start)));
    public string GetHtmlText(DocumentRange range, DevExpress.Office.Services.IUriProvider provider, DevExpress.XtraRichEdit.Export.HtmlDocumentExporterOptions options)
      => range.Start == 0 && range.Length >= control.TextLength ? control.HtmlText : "<p>" + System.Net.WebUtility.HtmlEncode(GetText(range)) + "</p>";
  }
}
namespace DevExpress.XtraRichEdit.Localization { internal class Marker { } }
namespace DevExpress.XtraRichEdit.Model { internal class Marker { } }
namespace DevExpress.XtraRichEdit.Layout.Engine { internal class Marker { } }
namespace DevExpress.XtraRichEdit.Export { public class HtmlDocumentExporterOptions { public bool EmbedImages { get; set; } } }
namespace DevExpress.XtraRichEdit.Design
{
  public class RepositoryItemRichEditFontSizeEdit : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public DevExpress.XtraRichEdit.RichEditControl Control { get; set; } }
  public class RepositoryItemRichEditStyleEdit : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public DevExpress.XtraRichEdit.RichEditControl Control { get; set; } }
}
namespace DevExpress.XtraRichEdit.Forms.Design
{
  public class RepositoryItemBorderLineStyle : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public DevExpress.XtraRichEdit.RichEditControl Control { get; set; } }
  public class RepositoryItemBorderLineWeight : DevExpress.XtraEditors.Repository.RepositoryItemComboBox { public DevExpress.XtraRichEdit.RichEditControl Control { get; set; } }
}
namespace DevExpress.XtraRichEdit.UI
{
  /// <summary>Ties the rich-edit bar items to a control; the items show but do not format.</summary>
  public class RichEditBarController : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public RichEditBarController() { }
    public RichEditBarController(IContainer container) { container?.Add(this); }
    public List<BarItem> BarItems { get; } = new List<BarItem>();
    public DevExpress.XtraRichEdit.RichEditControl Control { get; set; }
  }
  public class RichEditItem : BarButtonItem { }
  public class RichEditEditItem : BarEditItem { }
  public class RichEditSubItem : BarSubItem { }
  public class RichEditPage : DevExpress.XtraBars.Ribbon.RibbonPage { }
  public class RichEditGroup : DevExpress.XtraBars.Ribbon.RibbonPageGroup { }
  public class FileRibbonPage : RichEditPage { } public class HomeRibbonPage : RichEditPage { } public class InsertRibbonPage : RichEditPage { }
  public class PageLayoutRibbonPage : RichEditPage { } public class ViewRibbonPage : RichEditPage { }
  public class ClipboardRibbonPageGroup : RichEditGroup { } public class CommonRibbonPageGroup : RichEditGroup { } public class DocumentViewsRibbonPageGroup : RichEditGroup { }
  public class EditingRibbonPageGroup : RichEditGroup { } public class FontRibbonPageGroup : RichEditGroup { } public class HeaderFooterRibbonPageGroup : RichEditGroup { }
  public class IllustrationsRibbonPageGroup : RichEditGroup { } public class LinksRibbonPageGroup : RichEditGroup { } public class PageSetupRibbonPageGroup : RichEditGroup { }
  public class PagesRibbonPageGroup : RichEditGroup { } public class ParagraphRibbonPageGroup : RichEditGroup { } public class ShowRibbonPageGroup : RichEditGroup { }
  public class StylesRibbonPageGroup : RichEditGroup { } public class SymbolsRibbonPageGroup : RichEditGroup { } public class TablesRibbonPageGroup : RichEditGroup { }
  public class ZoomRibbonPageGroup : RichEditGroup { }
  public class AddSpacingAfterParagraphItem : RichEditItem { } public class AddSpacingBeforeParagraphItem : RichEditItem { } public class ChangeFontBackColorItem : RichEditItem { }
  public class ChangeFontColorItem : RichEditItem { } public class ChangeFontNameItem : RichEditEditItem { } public class ChangeFontSizeItem : RichEditEditItem { }
  public class ChangeParagraphLineSpacingItem : RichEditSubItem { } public class ChangeRangeEditingPermissionsItem : RichEditItem { } public class ChangeSectionColumnsItem : RichEditSubItem { }
  public class ChangeSectionPageMarginsItem : RichEditSubItem { } public class ChangeSectionPageOrientationItem : RichEditSubItem { } public class ChangeStyleItem : RichEditEditItem { }
  public class ChangeTableBorderColorItem : RichEditItem { } public class ChangeTableBorderLineStyleItem : RichEditEditItem { } public class ChangeTableBorderLineWeightItem : RichEditEditItem { }
  public class ChangeTableBordersItem : RichEditSubItem { } public class ChangeTableCellsShadingItem : RichEditItem { } public class ChangeTextCaseItem : RichEditSubItem { }
  public class ClearFormattingItem : RichEditItem { } public class ClosePageHeaderFooterItem : RichEditItem { } public class CopyItem : RichEditItem { } public class CutItem : RichEditItem { }
  public class DecreaseIndentItem : RichEditItem { } public class DeleteTableColumnsItem : RichEditItem { } public class DeleteTableElementsItem : RichEditSubItem { }
  public class DeleteTableItem : RichEditItem { } public class DeleteTableRowsItem : RichEditItem { } public class EditPageFooterItem : RichEditItem { } public class EditPageHeaderItem : RichEditItem { }
  public class FileNewItem : RichEditItem { } public class FileOpenItem : RichEditItem { } public class FileSaveAsItem : RichEditItem { } public class FileSaveItem : RichEditItem { }
  public class FindItem : RichEditItem { } public class FontSizeDecreaseItem : RichEditItem { } public class FontSizeIncreaseItem : RichEditItem { }
  public class GoToNextHeaderFooterItem : RichEditItem { } public class GoToPageFooterItem : RichEditItem { } public class GoToPageHeaderItem : RichEditItem { } public class GoToPreviousHeaderFooterItem : RichEditItem { }
  public class IncreaseIndentItem : RichEditItem { } public class InsertBookmarkItem : RichEditItem { } public class InsertHyperlinkItem : RichEditItem { } public class InsertMergeFieldItem : RichEditItem { }
  public class InsertPageBreakItem : RichEditItem { } public class InsertPageCountItem : RichEditItem { } public class InsertPageNumberItem : RichEditItem { } public class InsertPictureItem : RichEditItem { }
  public class InsertSymbolItem : RichEditItem { } public class InsertTableColumnToLeftItem : RichEditItem { } public class InsertTableColumnToRightItem : RichEditItem { } public class InsertTableItem : RichEditItem { }
  public class InsertTableRowAboveItem : RichEditItem { } public class InsertTableRowBelowItem : RichEditItem { } public class MakeTextLowerCaseItem : RichEditItem { } public class MakeTextUpperCaseItem : RichEditItem { }
  public class MergeTableCellsItem : RichEditItem { } public class PasteItem : RichEditItem { } public class PrintItem : RichEditItem { } public class PrintPreviewItem : RichEditItem { }
  public class ProtectDocumentItem : RichEditItem { } public class QuickPrintItem : RichEditItem { } public class RedoItem : RichEditItem { } public class RemoveSpacingAfterParagraphItem : RichEditItem { }
  public class RemoveSpacingBeforeParagraphItem : RichEditItem { } public class ReplaceItem : RichEditItem { } public class ResetTableCellsAllBordersItem : RichEditItem { }
  public class SelectTableCellItem : RichEditItem { } public class SelectTableColumnItem : RichEditItem { } public class SelectTableElementsItem : RichEditSubItem { } public class SelectTableItem : RichEditItem { }
  public class SelectTableRowItem : RichEditItem { } public class SetDoubleParagraphSpacingItem : RichEditItem { } public class SetLandscapePageOrientationItem : RichEditItem { }
  public class SetModerateSectionPageMarginsItem : RichEditItem { } public class SetNarrowSectionPageMarginsItem : RichEditItem { } public class SetNormalSectionPageMarginsItem : RichEditItem { }
  public class SetPortraitPageOrientationItem : RichEditItem { } public class SetSectionOneColumnItem : RichEditItem { } public class SetSectionThreeColumnsItem : RichEditItem { }
  public class SetSectionTwoColumnsItem : RichEditItem { } public class SetSesquialteralParagraphSpacingItem : RichEditItem { } public class SetSingleParagraphSpacingItem : RichEditItem { }
  public class SetWideSectionPageMarginsItem : RichEditItem { } public class ShowAllFieldCodesItem : RichEditItem { } public class ShowAllFieldResultsItem : RichEditItem { }
  public class ShowDeleteTableCellsFormItem : RichEditItem { } public class ShowFontFormItem : RichEditItem { } public class ShowInsertTableCellsFormItem : RichEditItem { }
  public class ShowLineSpacingFormItem : RichEditItem { } public class ShowParagraphFormItem : RichEditItem { } public class ShowSplitTableCellsForm : RichEditItem { } public class SplitTableItem : RichEditItem { }
  public class SwitchToDraftViewItem : RichEditItem { } public class SwitchToPrintLayoutViewItem : RichEditItem { } public class SwitchToSimpleViewItem : RichEditItem { }
  public class ToggleBulletedListItem : RichEditItem { } public class ToggleDifferentFirstPageItem : RichEditItem { } public class ToggleDifferentOddAndEvenPagesItem : RichEditItem { }
  public class ToggleFontBoldItem : RichEditItem { } public class ToggleFontDoubleStrikeoutItem : RichEditItem { } public class ToggleFontDoubleUnderlineItem : RichEditItem { }
  public class ToggleFontItalicItem : RichEditItem { } public class ToggleFontStrikeoutItem : RichEditItem { } public class ToggleFontSubscriptItem : RichEditItem { }
  public class ToggleFontSuperscriptItem : RichEditItem { } public class ToggleFontUnderlineItem : RichEditItem { } public class ToggleLinkToPreviousItem : RichEditItem { }
  public class ToggleMultiLevelListItem : RichEditItem { } public class ToggleNumberingListItem : RichEditItem { } public class ToggleParagraphAlignmentCenterItem : RichEditItem { }
  public class ToggleParagraphAlignmentJustifyItem : RichEditItem { } public class ToggleParagraphAlignmentLeftItem : RichEditItem { } public class ToggleParagraphAlignmentRightItem : RichEditItem { }
  public class ToggleShowHorizontalRulerItem : RichEditItem { } public class ToggleShowTableGridLinesItem : RichEditItem { } public class ToggleShowVerticalRulerItem : RichEditItem { }
  public class ToggleShowWhitespaceItem : RichEditItem { } public class ToggleTableCellsAllBordersItem : RichEditItem { } public class ToggleTableCellsBottomBorderItem : RichEditItem { }
  public class ToggleTableCellsBottomCenterAlignmentItem : RichEditItem { } public class ToggleTableCellsBottomLeftAlignmentItem : RichEditItem { } public class ToggleTableCellsBottomRightAlignmentItem : RichEditItem { }
  public class ToggleTableCellsInsideBorderItem : RichEditItem { } public class ToggleTableCellsInsideHorizontalBorderItem : RichEditItem { } public class ToggleTableCellsInsideVerticalBorderItem : RichEditItem { }
  public class ToggleTableCellsLeftBorderItem : RichEditItem { } public class ToggleTableCellsMiddleCenterAlignmentItem : RichEditItem { } public class ToggleTableCellsMiddleLeftAlignmentItem : RichEditItem { }
  public class ToggleTableCellsMiddleRightAlignmentItem : RichEditItem { } public class ToggleTableCellsOutsideBorderItem : RichEditItem { } public class ToggleTableCellsRightBorderItem : RichEditItem { }
  public class ToggleTableCellsTopBorderItem : RichEditItem { } public class ToggleTableCellsTopCenterAlignmentItem : RichEditItem { } public class ToggleTableCellsTopLeftAlignmentItem : RichEditItem { }
  public class ToggleTableCellsTopRightAlignmentItem : RichEditItem { } public class ToggleTextCaseItem : RichEditItem { } public class ToggleViewMergedDataItem : RichEditItem { }
  public class UndoItem : RichEditItem { } public class UnprotectDocumentItem : RichEditItem { } public class ZoomInItem : RichEditItem { } public class ZoomOutItem : RichEditItem { }
}

namespace DevExpress.XtraPrinting
{
  /// <summary>Printing is not done: the printing system and its links accept the calls.</summary>
  public class PrintingSystem : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public PrintingSystem() { }
    public PrintingSystem(IContainer container) { container?.Add(this); }
    public List<object> Links { get; } = new LinkList();
    class LinkList : List<object> { }
  }
  public class PrintableComponentLink : Component
  {
    public PrintableComponentLink() { }
    public PrintableComponentLink(IContainer container) { container?.Add(this); }
    public object Component { get; set; }
    public bool Landscape { get; set; }
    public PrintingSystem PrintingSystemBase { get; set; }
    public void CreateDocument() { }
    public void ShowPreview() { }
  }
}

namespace DevExpress.XtraTreeList
{
  /// <summary>A tree whose nodes carry one value per column; a node shows its values side by side.</summary>
  public class TreeList : TreeView, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public List<DevExpress.XtraTreeList.Columns.TreeListColumn> Columns { get; } = new ColumnList();
    class ColumnList : List<DevExpress.XtraTreeList.Columns.TreeListColumn> { }
    public DevExpress.XtraTreeList.Nodes.TreeListNode FocusedNode { get => (SelectedNode as DevExpress.XtraTreeList.Nodes.TreeListNode.Shown)?.Node; set => SelectedNode = value?.View; }
    public DevExpress.XtraTreeList.Nodes.TreeListNode AppendNode(object nodeData, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
    {
      var n = new DevExpress.XtraTreeList.Nodes.TreeListNode(this, nodeData as object[] ?? new[] { nodeData });
      (parentNode == null ? Nodes : parentNode.View.Nodes).Add(n.View);
      return n;
    }
    public event CancelEventHandler ShowingEditor;
  }
  public class CellValueChangedEventArgs : EventArgs
  {
    public CellValueChangedEventArgs(DevExpress.XtraTreeList.Columns.TreeListColumn column, DevExpress.XtraTreeList.Nodes.TreeListNode node, object value) { Column = column; Node = node; Value = value; }
    public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; } public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; } public object Value { get; }
  }
}
namespace DevExpress.XtraTreeList.Columns { public class TreeListColumn { public string Name { get; set; } public string Caption { get; set; } public string FieldName { get; set; } public bool Visible { get; set; } = true; public int VisibleIndex { get; set; } } }
namespace DevExpress.XtraTreeList.Nodes
{
  public class TreeListNode
  {
    internal class Shown : TreeNode { public TreeListNode Node; }
    readonly TreeList tree;
    readonly List<object> values;
    internal readonly Shown View;
    internal TreeListNode(TreeList tree, object[] values) { this.tree = tree; this.values = values.ToList(); View = new Shown { Node = this }; Show(); }
    public object Tag { get; set; }
    public void SetValue(string fieldName, object value)
    {
      int i = tree.Columns.FindIndex(c => c.FieldName == fieldName);
      if (i < 0) return;
      while (values.Count <= i) values.Add(null);
      values[i] = value; Show();
    }
    void Show() => View.Text = string.Join("   ", values.Where(v => v != null));
  }
}
namespace DevExpress.XtraNavBar { public class NavBarItem : Component { public object Tag { get; set; } } public class NavBarLinkEventArgs : EventArgs { } }
namespace DevExpress.Office.Services
{
  /// <summary>Makes the addresses under which an exported document refers to its styles and images.</summary>
  public interface IUriProvider
  {
    string CreateCssUri(string rootUri, string styleText, string relativeUri);
    string CreateImageUri(string rootUri, DevExpress.Office.Utils.OfficeImage image, string relativeUri);
  }
}
namespace DevExpress.Office.Services.Implementation
{
  /// <summary>Puts images into the document itself, as data URIs.</summary>
  public class DataStringUriProvider : DevExpress.Office.Services.IUriProvider
  {
    public string CreateCssUri(string rootUri, string styleText, string relativeUri) => "";
    public string CreateImageUri(string rootUri, DevExpress.Office.Utils.OfficeImage image, string relativeUri)
    {
      using (var ms = new MemoryStream()) { image.NativeImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png); return "data:image/png;base64," + Convert.ToBase64String(ms.ToArray()); }
    }
  }
}
namespace DevExpress.Office.Utils { public class OfficeImage { public OfficeImage(Image image) { NativeImage = image; } public Image NativeImage { get; } } }
