// Stand-in for DevExpress: the XtraEditors controls, each on the nearest WinForms control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{

  /// <summary>What every editor and control of this library offers (SuperTip, ToolTip).</summary>
  public interface BaseControl
  {
    SuperToolTip SuperTip { get; set; }
    string ToolTip { get; set; }
    ToolTipIconType ToolTipIconType { get; set; }
  }
  /// <summary>An editor: a value that the user edits.</summary>
  public interface BaseEdit : BaseControl
  {
    object EditValue { get; set; }
    event EventHandler EditValueChanged;
    event ChangingEventHandler EditValueChanging;
  }

  /// <summary>Raises EditValueChanging/EditValueChanged around a value change of an editor; a cancelled change is undone.</summary>
  sealed class EditEvents
  {
    object last; bool busy;
    public void Track(object value) => last = value;
    public bool Changed(object sender, object now, ChangingEventHandler changing, EventHandler changed, Action<object> undo)
    {
      if (busy || Equals(now, last)) return false;
      var e = new ChangingEventArgs(last, now);
      changing?.Invoke(sender, e);
      if (e.Cancel) { busy = true; try { undo(last); } finally { busy = false; } return false; }
      last = now;
      changed?.Invoke(sender, EventArgs.Empty);
      return true;
    }
  }

  public class TextEdit : TextBox, BaseEdit
  {
    internal readonly EditEvents events = new EditEvents();
    RepositoryItemTextEdit properties;
    public TextEdit() { events.Track(""); }
    protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();
    public RepositoryItemTextEdit Properties => properties ?? (properties = Bind(CreateProperties()));
    RepositoryItemTextEdit Bind(RepositoryItemTextEdit p) { p.Owner = this; return p; }
    public virtual object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      events.Changed(this, Text, EditValueChanging, EditValueChanged, v => Text = (string)v);
    }
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
    public object MenuManager { get; set; }
  }

  /// <summary>A text box with buttons; a click on a button raises the repository item's ButtonClick.</summary>
  public class ButtonEdit : TextEdit
  {
    protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();
    public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      foreach (var b in Properties.Buttons.Where(b => b.Visible).Reverse())
      {
        var button = new Button { Text = string.IsNullOrEmpty(b.Caption) ? "..." : b.Caption, Dock = DockStyle.Right, Width = 22, Cursor = Cursors.Default, Image = b.Image };
        var eb = b;
        button.Click += (s, a) => Properties.RaiseButtonClick(this, eb);
        Controls.Add(button);
      }
    }
  }
  public class MemoEdit : TextEdit
  {
    public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
    protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemMemoEdit();
    public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
  }
  /// <summary>A text box whose value is a link; a click raises OpenLink and, unless handled, opens it.</summary>
  public class HyperLinkEdit : TextEdit
  {
    public HyperLinkEdit() { ForeColor = Color.Blue; Cursor = Cursors.Hand; }
    public event OpenLinkEventHandler OpenLink;
    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      var a = new OpenLinkEventArgs(EditValue);
      OpenLink?.Invoke(this, a);
      if (!a.Handled && !string.IsNullOrEmpty(a.EditValue?.ToString())) try { System.Diagnostics.Process.Start(a.EditValue.ToString()); } catch (Exception) { }
    }
  }
  public class PopupContainerEdit : TextEdit
  {
    protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemPopupContainerEdit();
    public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
  }

  public class SpinEdit : NumericUpDown, BaseEdit
  {
    readonly EditEvents events = new EditEvents();
    readonly RepositoryItemSpinEdit properties;
    public SpinEdit() { Minimum = decimal.MinValue; Maximum = decimal.MaxValue; DecimalPlaces = 2; properties = new RepositoryItemSpinEdit { Owner = this }; events.Track(Value); }
    public RepositoryItemSpinEdit Properties => properties;
    public object EditValue { get => Value; set => Value = value == null || value is DBNull ? 0 : Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value))); }
    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); events.Changed(this, Value, EditValueChanging, EditValueChanged, v => Value = (decimal)v); }
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
  }

  public class DateEdit : DateTimePicker, BaseEdit
  {
    readonly EditEvents events = new EditEvents();
    readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();
    public DateEdit() { Format = DateTimePickerFormat.Short; events.Track(Value); }
    public RepositoryItemDateEdit Properties => properties;
    public DateTime DateTime { get => Value; set => Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value; }
    /// <summary>
    /// In this stub, null, DBNull and an empty string leave the date unchanged, and the getter
    /// always returns a DateTime. A DevExpress DateEdit instead takes null as its value and shows
    /// empty text.
    /// </summary>
    public object EditValue { get => Value; set { if (value != null && !(value is DBNull) && !(value is string s && s.Length == 0)) DateTime = Convert.ToDateTime(value); } }
    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); events.Changed(this, Value, EditValueChanging, EditValueChanged, v => Value = (DateTime)v); }
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
    public object MenuManager { get; set; }
  }

  public class PictureEdit : PictureBox, BaseEdit
  {
    readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
    public PictureEdit() { SizeMode = PictureBoxSizeMode.Zoom; }
    public RepositoryItemPictureEdit Properties => properties;
    public object EditValue
    {
      get => Image;
      set
      {
        var old = Image;
        Image = value as Image ?? (value is byte[] b && b.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(b)) : null);
        if (old != Image) EditValueChanged?.Invoke(this, EventArgs.Empty);
      }
    }
    public event EventHandler EditValueChanged;
    /// <summary>
    /// Handlers added here are dropped, so a new image can't be cancelled. DevExpress raises
    /// EditValueChanging before the value changes.
    /// </summary>
    public event ChangingEventHandler EditValueChanging { add { } remove { } }
    public SuperToolTip SuperTip { get => superTip; set { superTip = value; tip.SetToolTip(this, value?.ToString()); } }
    SuperToolTip superTip;
    readonly ToolTip tip = new ToolTip();
    public string ToolTip { get => tip.GetToolTip(this); set => tip.SetToolTip(this, value); }
    public ToolTipIconType ToolTipIconType { get; set; }
    public ToolTipController ToolTipController { get; set; }
    public object StyleController { get; set; }
  }

  public class CheckEdit : CheckBox, BaseEdit
  {
    readonly EditEvents events = new EditEvents();
    readonly RepositoryItemCheckEdit properties;
    public CheckEdit() { properties = new RepositoryItemCheckEdit { Owner = this }; events.Track(false); }
    public RepositoryItemCheckEdit Properties => properties;
    /// <summary>Checked, or the repository item's ValueChecked/ValueUnchecked where they are set.</summary>
    public object EditValue
    {
      get => Checked ? properties.ValueChecked ?? true : properties.ValueUnchecked ?? (object)false;
      set => Checked = value is bool b ? b : value != null && (Equals(value, properties.ValueChecked) || Equals(value?.ToString(), properties.ValueChecked?.ToString()) || value is string s && bool.TryParse(s, out var p) && p);
    }
    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); properties.OnCheckedChanged(this); events.Changed(this, Checked, EditValueChanging, EditValueChanged, v => Checked = (bool)v); }
    public bool AutoSizeInLayoutControl { get; set; }
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public string ToolTipTitle { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
    public object MenuManager { get; set; }
  }

  /// <summary>A combo box; its repository item's Items are the combo's items, its EditValue the chosen item or typed text.</summary>
  public class ComboBoxEdit : ComboBox, BaseEdit
  {
    internal readonly EditEvents events = new EditEvents();
    RepositoryItemComboBox properties;
    public ComboBoxEdit() { events.Track(null); }
    protected virtual RepositoryItemComboBox CreateProperties() => new RepositoryItemComboBox();
    public RepositoryItemComboBox Properties => properties ?? (properties = Bind(CreateProperties()));
    RepositoryItemComboBox Bind(RepositoryItemComboBox p) { p.Owner = this; return p; }
    public virtual object EditValue
    {
      get => SelectedIndex >= 0 ? SelectedItem : DropDownStyle == ComboBoxStyle.DropDownList || Text.Length == 0 ? null : Text;
      set
      {
        int i = value == null ? -1 : Items.IndexOf(value);
        if (i < 0 && value != null) for (int k = 0; k < Items.Count; k++) if (GetItemText(Items[k]) == value.ToString()) { i = k; break; }
        SelectedIndex = i;
        if (i < 0 && DropDownStyle != ComboBoxStyle.DropDownList) Text = value?.ToString() ?? "";
      }
    }
    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    public event CancelEventHandler QueryPopUp;
    public event EventHandler<CloseUpEventArgs> CloseUp;
    protected void Track() => events.Changed(this, EditValue, EditValueChanging, EditValueChanged, v => EditValue = v);
    protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); Properties.OnSelectedIndexChanged(this); Track(); }
    protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Track(); }
    bool committed;
    protected override void OnSelectionChangeCommitted(EventArgs e) { committed = true; base.OnSelectionChangeCommitted(e); }
    protected override void OnDropDown(EventArgs e)
    {
      committed = false;
      var a = new CancelEventArgs(); QueryPopUp?.Invoke(this, a); Properties.OnQueryPopUp(this, a);
      if (a.Cancel) BeginInvoke((Action)(() => DroppedDown = false));
      base.OnDropDown(e);
    }
    protected override void OnDropDownClosed(EventArgs e) { base.OnDropDownClosed(e); CloseUp?.Invoke(this, new CloseUpEventArgs(EditValue, committed)); }
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public string ToolTipTitle { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
    public object MenuManager { get; set; }
  }
  public class FontEdit : ComboBoxEdit
  {
    public FontEdit() { foreach (var f in FontFamily.Families) Items.Add(f.Name); }
  }

  /// <summary>A combo box bound to the repository item's DataSource; EditValue is the ValueMember of the chosen row.</summary>
  public class LookUpEdit : ComboBoxEdit
  {
    protected override RepositoryItemComboBox CreateProperties() => new RepositoryItemLookUpEdit();
    public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    public LookUpEdit() { DropDownStyle = ComboBoxStyle.DropDownList; }
    public override object EditValue
    {
      get => DataSource == null ? base.EditValue : SelectedIndex < 0 ? null : string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
      set { if (DataSource == null || string.IsNullOrEmpty(ValueMember)) base.EditValue = value; else if (value == null) SelectedIndex = -1; else SelectedValue = value; }
    }
    public object GetSelectedDataRow() => SelectedItem;
  }
  /// <summary>A combo box of ImageComboBoxItems; EditValue is the chosen item's Value.</summary>
  public class ImageComboBoxEdit : ComboBoxEdit
  {
    protected override RepositoryItemComboBox CreateProperties() => new RepositoryItemImageComboBox();
    public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
    public ImageComboBoxEdit() { DropDownStyle = ComboBoxStyle.DropDownList; }
    public override object EditValue
    {
      get => (SelectedItem as ImageComboBoxItem)?.Value;
      set { int i = -1; for (int k = 0; k < Properties.Items.Count; k++) if (Equals(Properties.Items[k].Value, value)) { i = k; break; } SelectedIndex = i; }
    }
  }
  public class GridLookUpEditBase : LookUpEdit { }
  public class SearchLookUpEdit : GridLookUpEditBase { }
  public class GridLookUpEdit : GridLookUpEditBase { }

  /// <summary>A combo box whose items carry a check each; EditValue is the checked values joined by the separator.</summary>
  public class CheckedComboBoxEdit : ComboBoxEdit
  {
    protected override RepositoryItemComboBox CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
    public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
    public CheckedComboBoxEdit() { DropDownStyle = ComboBoxStyle.DropDownList; }
    public override object EditValue
    {
      get => string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString()));
      set => SetEditValue(value);
    }
    public void SetEditValue(object value)
    {
      var wanted = value is IEnumerable list && !(value is string) ? list.Cast<object>().Select(o => o?.ToString()).ToList()
        : (value?.ToString() ?? "").Split(Properties.SeparatorChar).Select(s => s.Trim()).ToList();
      foreach (var i in Properties.Items) i.CheckState = wanted.Contains(i.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
      Properties.SynchronizeEditValueWithCheckedItems();
    }
    /// <summary>The list shows the checked values first, then each item with its check; choosing an item flips its check.</summary>
    protected override void OnDropDown(EventArgs e) { ShowChecked(); base.OnDropDown(e); }
    protected override void OnSelectionChangeCommitted(EventArgs e)
    {
      base.OnSelectionChangeCommitted(e);
      int i = SelectedIndex - 1;
      if (i >= 0 && i < Properties.Items.Count) BeginInvoke((Action)(() => Properties.Toggle(i)));
    }
    internal void ShowChecked() { BeginUpdate(); Items.Clear(); Items.Add(EditValue); SelectedIndex = 0; foreach (var i in Properties.Items) Items.Add((i.CheckState == CheckState.Checked ? "[x] " : "[ ] ") + (i.Description ?? i.Value)); EndUpdate(); Track(); }
  }

  /// <summary>Radio buttons built from the repository item's Items; EditValue is the chosen item's Value.</summary>
  public class RadioGroup : Panel, BaseEdit
  {
    readonly EditEvents events = new EditEvents();
    readonly RepositoryItemRadioGroup properties;
    int selected = -1;
    public RadioGroup() { properties = new RepositoryItemRadioGroup { Owner = this }; events.Track(null); }
    public RepositoryItemRadioGroup Properties => properties;
    internal void Build()
    {
      Controls.Clear();
      var flow = properties.ItemsLayout == RadioGroupItemsLayout.Flow;
      int x = 4, y = 4;
      for (int k = 0; k < properties.Items.Count; k++)
      {
        var rb = new RadioButton { Text = properties.Items[k].Description, AutoSize = true, Location = new Point(x, y), Checked = k == selected, Enabled = properties.Items[k].Enabled };
        int index = k;
        rb.CheckedChanged += (s, e) => { if (rb.Checked) SelectedIndex = index; };
        Controls.Add(rb);
        if (flow) x += rb.PreferredSize.Width + 8; else y += rb.PreferredSize.Height + 2;
      }
    }
    public int SelectedIndex
    {
      get => selected;
      set
      {
        if (selected == value) return;
        selected = value;
        for (int k = 0; k < Controls.Count; k++) if (Controls[k] is RadioButton rb) rb.Checked = k == value;
        SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        events.Changed(this, EditValue, EditValueChanging, EditValueChanged, v => EditValue = v);
      }
    }
    public object EditValue
    {
      get => selected >= 0 && selected < properties.Items.Count ? properties.Items[selected].Value : null;
      set { int i = -1; for (int k = 0; k < properties.Items.Count; k++) if (Equals(properties.Items[k].Value, value)) { i = k; break; } SelectedIndex = i; }
    }
    public event EventHandler SelectedIndexChanged;
    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
  }

  public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
  public class LabelControl : Label, BaseControl
  {
    public LabelControl() { AutoSize = true; Appearance = new AppearanceObject(this); }
    public AppearanceObject Appearance { get; }
    /// <summary>
    /// AllowHtmlString is only stored in this stub, so tags in Text show literally. A DevExpress
    /// LabelControl renders them as formatting when the property is true.
    /// </summary>
    public bool AllowHtmlString { get; set; }
    public new BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
    BorderStyles borderStyle;
    public new LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; } }
    LabelAutoSizeMode autoSizeMode;
    public ImageAlignToText ImageAlignToText { get; set; }
    public ImageOptions ImageOptions { get; } = new ImageOptions();
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public string ToolTipTitle { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
  }
  public class HyperlinkLabelControl : LabelControl { public HyperlinkLabelControl() { ForeColor = Color.Blue; Cursor = Cursors.Hand; } }

  public class SimpleButton : Button, BaseControl
  {
    readonly ImageOptions imageOptions = new ImageOptions();
    public SimpleButton() { Appearance = new AppearanceObject(this); }
    public AppearanceObject Appearance { get; }
    public BorderStyles ButtonStyle { get; set; }
    public ButtonImageOptions ImageOptions => new ButtonImageOptions(this);
    /// <summary>
    /// In this stub the button's LookAndFeel is stored but doesn't change how the button paints.
    /// </summary>
    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public ToolTipController ToolTipController { get; set; }
    public object StyleController { get; set; }
  }
  public class ButtonImageOptions
  {
    readonly ButtonBase button;
    public ButtonImageOptions(ButtonBase button) { this.button = button; }
    public Image Image { get => button.Image; set { button.Image = value; button.TextImageRelation = TextImageRelation.ImageBeforeText; } }
    /// <summary>
    /// Location is stored but never used here; the image always goes before the text.
    /// </summary>
    public ImageLocation Location { get; set; }
  }
  public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }
  /// <summary>A button with a drop-down arrow part; the arrow part shows its DropDownControl.</summary>
  public class DropDownButton : SimpleButton
  {
    public object DropDownControl { get; set; }
    public DropDownArrowStyle DropDownArrowStyle { get; set; }
    public event EventHandler ArrowButtonClick;
    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (e.X < Width - 18) return;
      ArrowButtonClick?.Invoke(this, EventArgs.Empty);
      (DropDownControl as DevExpress.XtraBars.PopupMenu)?.ShowPopup(PointToScreen(new Point(0, Height)));
    }
  }

  public class GroupControl : GroupBox, BaseControl, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public GroupControl() { Appearance = new AppearanceObject(this); }
    public AppearanceObject Appearance { get; }
    /// <summary>The caption's colour and font (where their Options are set); the frame and the contents keep the group's own.</summary>
    public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    protected override void OnPaint(PaintEventArgs e)
    {
      var h = AppearanceHeader;
      if (!h.Options.UseFont && !h.Options.UseForeColor) { base.OnPaint(e); return; }
      var font = h.Options.UseFont ? h.Font : Font;
      var color = h.Options.UseForeColor && !h.ForeColor.IsEmpty ? h.ForeColor : ForeColor;
      var size = TextRenderer.MeasureText(e.Graphics, Text, font);
      int top = Text.Length > 0 ? size.Height / 2 : 0;
      ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, top, Width, Height - top), SystemColors.ControlDark, ButtonBorderStyle.Solid);
      if (Text.Length > 0)
        TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(6, 0, Math.Min(size.Width, Width - 12), size.Height), color, BackColor, TextFormatFlags.EndEllipsis);
    }
    public BorderStyles BorderStyle { get; set; }
    public bool ShowCaption { get => showCaption; set { showCaption = value; if (!value) Text = ""; } }
    bool showCaption = true;
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
  }
  public class PanelControl : Panel, BaseControl, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public PanelControl() { Appearance = new AppearanceObject(this); }
    public AppearanceObject Appearance { get; }
    public new BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
    BorderStyles borderStyle;
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
  }
  public class SeparatorControl : Label, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public SeparatorControl() { BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D; AutoSize = false; Height = 2; }
  }
  public class PopupContainerControl : Panel { }
  public class StyleController : Component { }

  public class ImageListBoxControl : ListBox
  {
    public ImageListBoxControl() { DisplayMember = nameof(ImageListBoxItem.Description); }
    public DefaultBoolean AllowHtmlDraw { get; set; }
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public bool HotTrackItems { get; set; }
    public ImageList ImageList { get; set; }
  }
  public class ImageListBoxItem
  {
    public ImageListBoxItem() { }
    public ImageListBoxItem(object value, string description, int imageIndex) { Value = value; Description = description; ImageIndex = imageIndex; }
    public object Value { get; set; }
    public string Description { get; set; }
    public int ImageIndex { get; set; } = -1;
    public override string ToString() => Description ?? Value?.ToString();
  }
  /// <summary>A checked list; its items are CheckedListBoxItems (or the bound rows) and CheckedItems gives their values.</summary>
  public class BaseCheckedListBoxControl : CheckedListBox
  {
    public class CheckedItemCollection : List<object> { }
    public new CheckedItemCollection CheckedItems { get { var c = new CheckedItemCollection(); foreach (var i in base.CheckedItems) c.Add(i is CheckedListBoxItem x ? x.Value : i); return c; } }
    ListItems items;
    public new ListItems Items => items ?? (items = new ListItems(this));
    public class ListItems : IEnumerable<CheckedListBoxItem>
    {
      readonly CheckedListBox box;
      internal ListItems(CheckedListBox box) { this.box = box; }
      public int Count => box.Items.Count;
      public CheckedListBoxItem this[int index] => box.Items[index] as CheckedListBoxItem ?? new CheckedListBoxItem(box.Items[index]);
      public void Clear() => box.Items.Clear();
      public int Add(object value) => Add(value, CheckState.Unchecked);
      public int Add(object value, CheckState state) => box.Items.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value), state);
      public IEnumerator<CheckedListBoxItem> GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
      IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
  }
  public class CheckedListBoxControl : BaseCheckedListBoxControl, ISupportInitialize { void ISupportInitialize.BeginInit() { } void ISupportInitialize.EndInit() { } }

  public class ProgressBarControl : ProgressBar, BaseEdit
  {
    public ProgressBarControl() { properties = new RepositoryItemProgressBar { Owner = this }; }
    readonly RepositoryItemProgressBar properties;
    public RepositoryItemProgressBar Properties => properties;
    public int Position { get => Value; set => Value = Math.Min(Maximum, Math.Max(Minimum, value)); }
    public object EditValue { get => Value; set => Position = Convert.ToInt32(value); }
    public bool ShowProgressInTaskBar { get; set; }
    /// <summary>
    /// Handlers added to EditValueChanged and EditValueChanging are dropped here, so a change of
    /// Position notifies no one. A DevExpress ProgressBarControl raises these events as its
    /// position changes.
    /// </summary>
    public event EventHandler EditValueChanged { add { } remove { } }
    public event ChangingEventHandler EditValueChanging { add { } remove { } }
    public SuperToolTip SuperTip { get; set; }
    public string ToolTip { get; set; }
    public ToolTipIconType ToolTipIconType { get; set; }
    public object StyleController { get; set; }
  }
  public class MarqueeProgressBarControl : ProgressBarControl
  {
    public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }
    public new object EditValue { get; set; }
  }

  /// <summary>Tiles shown as buttons; a click on one raises its ItemClick.</summary>
  public class TileControl : FlowLayoutPanel
  {
    public TileControl() { AutoScroll = true; Groups = new TileGroupCollection(this); }
    public TileGroupCollection Groups { get; }
    public AppearanceItemStates AppearanceItem { get; } = new AppearanceItemStates();
    public AppearanceObject AppearanceGroupHighlighting { get; } = new AppearanceObject();
    public int MaxId { get; set; }
    public Orientation Orientation { get; set; }
    public int RowCount { get; set; }
    internal void Add(TileItem item)
    {
      var b = new Button { Text = string.Join(Environment.NewLine, item.Elements.Select(e => e.Text)), Size = item.ItemSize == TileItemSize.Wide ? new Size(250, 120) : new Size(120, 120), TextAlign = ContentAlignment.BottomLeft };
      var img = item.Elements.Select(e => e.ImageOptions.Image).FirstOrDefault(i => i != null);
      if (img != null) { b.Image = img; b.ImageAlign = ContentAlignment.MiddleCenter; }
      if (!item.AppearanceItem.Normal.BackColor.IsEmpty) b.BackColor = item.AppearanceItem.Normal.BackColor;
      b.Click += (s, e) => item.OnItemClick();
      Controls.Add(b);
    }
  }
  public class TileGroupCollection : Collection<TileGroup>
  {
    readonly TileControl owner;
    public TileGroupCollection(TileControl owner) { this.owner = owner; }
    protected override void InsertItem(int index, TileGroup item) { base.InsertItem(index, item); item.Control = owner; foreach (var i in item.Items) owner.Add(i); }
  }
  public class TileGroup : Component
  {
    internal TileControl Control;
    public TileGroup() { Items = new TileItemCollection(this); }
    public TileItemCollection Items { get; }
    public string Name { get; set; }
    public string Text { get; set; }
  }
  public class TileItemCollection : Collection<TileItem>
  {
    readonly TileGroup owner;
    public TileItemCollection(TileGroup owner) { this.owner = owner; }
    protected override void InsertItem(int index, TileItem item) { base.InsertItem(index, item); owner.Control?.Add(item); }
  }
  public class TileItem : Component
  {
    public string Name { get; set; }
    public List<TileItemElement> Elements { get; } = new List<TileItemElement>();
    public AppearanceItemStates AppearanceItem { get; } = new AppearanceItemStates();
    public int Id { get; set; }
    public TileItemSize ItemSize { get; set; }
    public event TileItemClickEventHandler ItemClick;
    internal void OnItemClick() => ItemClick?.Invoke(this, new TileItemEventArgs(this));
  }
  public class AppearanceItemStates { public AppearanceObject Normal { get; } = new AppearanceObject(); }
  public class TileItemElement
  {
    public string Text { get; set; }
    public ImageOptions ImageOptions { get; } = new ImageOptions();
    public TileItemContentAlignment TextAlignment { get; set; }
  }
  public class TileItemEventArgs : EventArgs { public TileItemEventArgs(TileItem item) { Item = item; } public TileItem Item { get; } }
  public delegate void TileItemClickEventHandler(object sender, TileItemEventArgs e);
  public enum TileItemSize { Default, Small, Medium, Wide, Large }
  public enum TileItemContentAlignment { Default, BottomLeft, BottomRight, MiddleCenter }
  public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
  public enum ImageLocation { Default, MiddleCenter }
  public enum RadioGroupItemsLayout { Default, Column, Flow }
  public enum RadioItemHorzAlignment { Default, Near, Center, Far }
  public enum NavigatorButtonsTextLocation { None }
  public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }
  public class NavigatorButton { public NavigatorButtonType ButtonType { get; set; } public bool Visible { get; set; } = true; public int ImageIndex { get; set; } = -1; }
  public class NavigatorButtonsBase { public static int DefaultIndexByButtonType(NavigatorButtonType type, bool large) => (int)type - 1; }

  /// <summary>Message boxes: the WinForms MessageBox, or an XtraMessageBoxForm where the caller sets the buttons.</summary>
  public static class XtraMessageBox
  {
    public static DialogResult Show(string text) => MessageBox.Show(text);
    public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(text, caption, buttons, icon, def);
    public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
    public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(owner, text, caption, buttons, icon, def);
    /// <summary>
    /// The allowHtmlText argument is ignored here, so any markup in the text shows as plain
    /// characters. DevExpress renders it as formatting when the argument is DefaultBoolean.True.
    /// </summary>
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, DefaultBoolean allowHtmlText) => MessageBox.Show(owner, text, caption, buttons, icon);
    public static DialogResult Show(XtraMessageBoxArgs args) { using (var f = new XtraMessageBoxForm()) return f.ShowMessageBoxDialog(args); }
  }
  public enum MessageBeepSound { None }
  public class XtraMessageBoxArgs
  {
    public XtraMessageBoxArgs() { }
    public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
    { Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex; }
    /// <summary>
    /// The lookAndFeel and beep arguments are dropped in this stub. DevExpress uses them for the
    /// form's skin and the sound played on showing.
    /// </summary>
    public XtraMessageBoxArgs(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex, DefaultBoolean allowHtmlText, MessageBeepSound beep)
      : this(owner, text, caption, buttons, icon, defaultButtonIndex) { AllowHtmlText = allowHtmlText; }
    public IWin32Window Owner { get; set; }
    public string Text { get; set; }
    public string Caption { get; set; }
    public DialogResult[] Buttons { get; set; }
    public Icon Icon { get; set; }
    public int DefaultButtonIndex { get; set; }
    public DefaultBoolean AllowHtmlText { get; set; }
    public event EventHandler<XtraMessageShowingArgs> Showing;
    public event HyperlinkClickEventHandler HyperlinkClick;
    internal void OnShowing(XtraMessageShowingArgs e) => Showing?.Invoke(this, e);
    internal void OnHyperlinkClick(HyperlinkClickEventArgs e) => HyperlinkClick?.Invoke(this, e);
  }
  /// <summary>A message form: the text, the icon and one button for each result; ShowMessageBoxDialog returns the button pressed.</summary>
  public class XtraMessageBoxForm : XtraForm
  {
    public DialogResult ShowMessageBoxDialog(XtraMessageBoxArgs args)
    {
      Text = args.Caption; FormBorderStyle = FormBorderStyle.FixedDialog; MinimizeBox = MaximizeBox = false;
      StartPosition = FormStartPosition.CenterParent; AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink;
      var text = new LinkLabel { Text = args.Text ?? "", AutoSize = true, MaximumSize = new Size(500, 0), Dock = DockStyle.Fill, Padding = new Padding(12), LinkArea = new LinkArea(0, 0) };
      text.LinkClicked += (s, e) => args.OnHyperlinkClick(new HyperlinkClickEventArgs { Link = e.Link.LinkData as string });
      var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
      var results = args.Buttons == null || args.Buttons.Length == 0 ? new[] { DialogResult.OK } : args.Buttons;
      var buttons = new Dictionary<DialogResult, Button>();
      foreach (var r in results.Reverse()) { var b = new Button { Text = r.ToString(), DialogResult = r }; buttons[r] = b; panel.Controls.Add(b); }
      if (args.Icon != null) Controls.Add(new PictureBox { Image = args.Icon.ToBitmap(), Dock = DockStyle.Left, Width = 48, SizeMode = PictureBoxSizeMode.CenterImage });
      Controls.Add(text); Controls.Add(panel);
      AcceptButton = buttons[results[Math.Min(Math.Max(args.DefaultButtonIndex, 0), results.Length - 1)]];
      if (buttons.ContainsKey(DialogResult.Cancel)) CancelButton = buttons[DialogResult.Cancel];
      args.OnShowing(new XtraMessageShowingArgs(this, buttons));
      return args.Owner == null ? ShowDialog() : ShowDialog(args.Owner);
    }
  }
  public class XtraMessageShowingArgs : EventArgs
  {
    public XtraMessageShowingArgs(Form form, Dictionary<DialogResult, Button> buttons) { Form = form; Buttons = buttons; }
    public Form Form { get; }
    public Dictionary<DialogResult, Button> Buttons { get; }
  }
}

namespace DevExpress.XtraEditors.Controls
{
  public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
  public enum ButtonPredefines { Glyph, Combo, Ellipsis, Delete, DropDown }
  public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
  public enum CameraMenuItemVisibility { Auto, Always, Never }
  public enum PopupBorderStyles { Default, Flat }
  public enum ShowDropDown { Never, SingleClick, DoubleClick }
  public enum CheckStyles { Standard, Radio }
  public class EditorButton
  {
    public EditorButton() { }
    public EditorButton(ButtonPredefines kind) { Kind = kind; }
    public ButtonPredefines Kind { get; set; }
    public string Caption { get; set; }
    public Image Image { get; set; }
    public bool Visible { get; set; } = true;
    public ImageOptions ImageOptions { get; } = new ImageOptions();
  }
  /// <summary>An editor's buttons. A button editor starts with one default button; buttons added before the caller touches it take its place (as designer code adds them).</summary>
  public class EditorButtonCollection : Collection<EditorButton>
  {
    bool holdsDefault;
    internal void AddDefault(EditorButton b) { Add(b); holdsDefault = true; }
    public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    public new EditorButton this[int index] { get { holdsDefault = false; return base[index]; } set { holdsDefault = false; base[index] = value; } }
    protected override void InsertItem(int index, EditorButton item)
    {
      if (holdsDefault) { holdsDefault = false; ClearItems(); index = 0; }
      base.InsertItem(index, item);
    }
  }

  /// <summary>Items of a combo: kept in the combo box it belongs to, or in a list of their own.</summary>
  public class ComboBoxItemCollection : Collection<object>
  {
    internal IList Target;
    public new int Add(object item) { base.Add(item); return Target?.IndexOf(item) ?? Count - 1; }
    public void AddRange(IEnumerable items) { foreach (var i in items) Add(i); }
    /// <summary>
    /// BeginUpdate and EndUpdate do nothing here, so each Add already reaches the combo box as it
    /// is made.
    /// </summary>
    public void BeginUpdate() { }
    public void EndUpdate() { }
    protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Target?.Insert(index, item); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); Target?.RemoveAt(index); }
    protected override void ClearItems() { base.ClearItems(); Target?.Clear(); }
    protected override void SetItem(int index, object item) { base.SetItem(index, item); if (Target != null) Target[index] = item; }
  }
  public class RadioGroupItem
  {
    public RadioGroupItem() { }
    public RadioGroupItem(object value, string description) { Value = value; Description = description; }
    public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
    /// <summary>
    /// The tag argument is ignored in this stub, and the item has no Tag. A DevExpress
    /// RadioGroupItem keeps it in its Tag property.
    /// </summary>
    public RadioGroupItem(object value, string description, bool enabled, object tag) : this(value, description, enabled) { }
    public object Value { get; set; }
    public string Description { get; set; }
    public bool Enabled { get; set; } = true;
  }
  public enum ProgressKind { Horizontal, Vertical }
  public enum ProgressViewStyle { Solid, Broken }
  public class ImageComboBoxItem
  {
    public ImageComboBoxItem() { }
    public ImageComboBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
    public ImageComboBoxItem(string description, object value, int imageIndex) : this(value, imageIndex) { Description = description; }
    public object Value { get; set; }
    public string Description { get; set; }
    public int ImageIndex { get; set; }
    public override string ToString() => Description ?? Value?.ToString();
  }
  public class CheckedListBoxItem
  {
    public CheckedListBoxItem() { }
    public CheckedListBoxItem(object value) { Value = value; }
    public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
    public CheckedListBoxItem(object value, bool isChecked) : this(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
    public object Value { get; set; }
    public string Description { get; set; }
    public CheckState CheckState { get; set; }
    public override string ToString() => Description ?? Value?.ToString();
  }
  public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
  {
    public void Add(object value) => base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
    public List<object> GetCheckedValues() => this.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
  }
  public class LookUpColumnInfo
  {
    public LookUpColumnInfo() { }
    public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
    public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
    public string FieldName { get; set; }
    public string Caption { get; set; }
    public bool Visible { get; set; } = true;
  }
  public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
  {
    public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
  }
  public class ButtonPressedEventArgs : EventArgs { public ButtonPressedEventArgs(EditorButton button) { Button = button; } public EditorButton Button { get; } }
  public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
  public class OpenLinkEventArgs : EventArgs { public OpenLinkEventArgs(object link) { EditValue = link; } public object EditValue { get; set; } public bool Handled { get; set; } }
  public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
  public class ChangingEventArgs : CancelEventArgs { public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; } public object OldValue { get; } public object NewValue { get; set; } }
  public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
  public class ConvertEditValueEventArgs : EventArgs { public ConvertEditValueEventArgs(object value) { Value = value; } public object Value { get; set; } public string DisplayText { get; set; } }
  public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
  public class QueryResultValueEventArgs : EventArgs { public object Value { get; set; } }
  public class CloseUpEventArgs : EventArgs { public CloseUpEventArgs(object value, bool acceptValue = true) { Value = value; AcceptValue = acceptValue; } public object Value { get; set; } public bool AcceptValue { get; set; } }
  public class ItemCheckingEventArgs : CancelEventArgs { public ItemCheckingEventArgs(int index, CheckState newValue) { Index = index; NewValue = newValue; } public int Index { get; } public CheckState NewValue { get; } }
  public class BaseContainerValidateEditorEventArgs : EventArgs { public BaseContainerValidateEditorEventArgs(object value) { Value = value; } public object Value { get; set; } public bool Valid { get; set; } = true; public string ErrorText { get; set; } }
}

namespace DevExpress.XtraEditors.Repository
{
  /// <summary>An editor's settings, shared by a control (its Properties) or standing alone (a grid column's editor).</summary>
  public class RepositoryItem : Component, ISupportInitialize
  {
    internal Control Owner;
    public string Name { get; set; }
    AppearanceObject appearance;
    bool readOnly;
    public AppearanceObject Appearance => appearance ?? (appearance = Owner == null ? new AppearanceObject() : new AppearanceObject(Owner));
    public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
    public bool ReadOnly { get => readOnly; set { readOnly = value; if (Owner is TextBoxBase t) t.ReadOnly = value; else if (Owner != null) Owner.Enabled = !value; } }
    public bool AutoHeight { get; set; } = true;
    public BorderStyles BorderStyle { get; set; }
    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    /// <summary>
    /// DisplayFormat and EditFormat are stored but never used here. DevExpress editors format their
    /// display and edit text with them.
    /// </summary>
    public FormatInfo DisplayFormat { get; } = new FormatInfo();
    public FormatInfo EditFormat { get; } = new FormatInfo();
    public object Tag { get; set; }
    /// <summary>
    /// NullText is stored but never shown here. DevExpress editors show it when the value is null.
    /// </summary>
    public string NullText { get; set; }
    public string NullValuePrompt { get; set; }
    public DefaultBoolean AllowNullInput { get; set; }
    public event EventHandler EditValueChanged;
    /// <summary>
    /// The stub never raises CustomDisplayText, ParseEditValue or ConvertEditValue, so handlers on
    /// them never run and the shown text is the plain value. DevExpress raises them whenever an
    /// editor formats or parses its value.
    /// </summary>
    public event ConvertEditValueEventHandler CustomDisplayText;
    public event ConvertEditValueEventHandler ParseEditValue;
    public event ConvertEditValueEventHandler ConvertEditValue;
    /// <summary>
    /// BeginInit and EndInit do nothing in this stub, so changes made between them take effect at
    /// once rather than when initialisation ends.
    /// </summary>
    public void BeginInit() { }
    public void EndInit() { }
    internal void OnEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
  }
  public class MaskProperties { public DevExpress.XtraEditors.Mask.MaskType MaskType { get; set; } public string EditMask { get; set; } public bool UseMaskAsDisplayFormat { get; set; } }
  public class RepositoryItemTextEdit : RepositoryItem
  {
    /// <summary>
    /// This stub stores the mask but never applies it, so a TextEdit accepts any text. In
    /// DevExpress the MaskType and EditMask settings restrict and format what the user types.
    /// </summary>
    public MaskProperties Mask { get; } = new MaskProperties();
    public DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType> MaskSettings { get; } = new DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>();
    public bool UseMaskAsDisplayFormat { get; set; }
    public char PasswordChar { get => Owner is TextBox t ? t.PasswordChar : passwordChar; set { passwordChar = value; if (Owner is TextBox t) t.PasswordChar = value; } }
    char passwordChar;
    public int MaxLength { get => Owner is TextBoxBase t ? t.MaxLength : maxLength; set { maxLength = value; if (Owner is TextBoxBase t) t.MaxLength = value == 0 ? 32767 : value; } }
    int maxLength;
    public TextEditStyles TextEditStyle
    {
      get => textEditStyle;
      set { textEditStyle = value; if (Owner is ComboBox c) c.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; else if (Owner is TextBoxBase t && value != TextEditStyles.Standard) t.ReadOnly = true; }
    }
    TextEditStyles textEditStyle;
  }
  public class RepositoryItemButtonEdit : RepositoryItemTextEdit
  {
    public RepositoryItemButtonEdit() { if (!(this is RepositoryItemHyperLinkEdit)) Buttons.AddDefault(new EditorButton(this is RepositoryItemComboBox ? ButtonPredefines.Combo : ButtonPredefines.Ellipsis)); }
    public event CancelEventHandler QueryPopUp;
    internal void OnQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
    public event ButtonPressedEventHandler ButtonClick;
    public event ButtonPressedEventHandler ButtonPressed;
    internal void RaiseButtonClick(object sender, EditorButton b) { var e = new ButtonPressedEventArgs(b); ButtonPressed?.Invoke(sender, e); ButtonClick?.Invoke(sender, e); }
  }
  public class RepositoryItemMemoEdit : RepositoryItemTextEdit
  {
    public bool AcceptsTab { get => (Owner as TextBox)?.AcceptsTab ?? acceptsTab; set { acceptsTab = value; if (Owner is TextBox t) t.AcceptsTab = value; } }
    bool acceptsTab;
    public ScrollBars ScrollBars { get => (Owner as TextBox)?.ScrollBars ?? scrollBars; set { scrollBars = value; if (Owner is TextBox t) t.ScrollBars = value; } }
    ScrollBars scrollBars;
  }
  public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
  {
    public BorderStyles ButtonsStyle { get; set; }
    public PopupBorderStyles PopupBorderStyle { get; set; }
    public Size PopupFormSize { get; set; }
    public ScrollBars ScrollBars { get; set; }
    public bool ShowIcon { get; set; }
  }
  public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit { }
  public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
  {
    NumericUpDown Spin => Owner as NumericUpDown;
    decimal min, max;
    public decimal MinValue { get => min; set { min = value; Limit(); } }
    public decimal MaxValue { get => max; set { max = value; Limit(); } }
    /// <summary>The spin is held between MinValue and MaxValue where MaxValue is the greater; else it has no limit.</summary>
    void Limit()
    {
      if (Spin == null) return;
      Spin.Maximum = decimal.MaxValue; Spin.Minimum = max > min ? min : decimal.MinValue;
      if (max > min) Spin.Maximum = max;
    }
    public bool IsFloatValue { get => isFloat; set { isFloat = value; if (Spin != null) Spin.DecimalPlaces = value ? 2 : 0; } }
    bool isFloat = true;
  }
  public class RepositoryItemDateEdit : RepositoryItemButtonEdit
  {
    public RepositoryItemDateEdit CalendarTimeProperties => calendar ?? (calendar = new RepositoryItemDateEdit());
    RepositoryItemDateEdit calendar;
    public DateTime NullDate { get; set; }
    public ShowDropDown ShowDropDown { get; set; }
  }
  /// <summary>A combo's settings; its Items are the combo box's items where it belongs to one.</summary>
  public class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
    public ComboBoxItemCollection Items { get { if (items.Target == null && Owner is ComboBox c && !(this is RepositoryItemLookUpEdit) && !(this is RepositoryItemCheckedComboBoxEdit)) items.Target = c.Items; return items; } }
    public bool ImmediatePopup { get; set; }
    public int DropDownRows { get; set; } = 7;
    public ShowDropDown ShowDropDown { get; set; }
    public bool Sorted { get => (Owner as ComboBox)?.Sorted ?? sorted; set { sorted = value; if (Owner is ComboBox c) c.Sorted = value; } }
    bool sorted;
    public bool PopupSizeable { get; set; }
    public event EventHandler SelectedIndexChanged;
    internal void OnSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
  }
  public class RepositoryItemImageComboBox : RepositoryItemComboBox
  {
    readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();
    public new ImageComboBoxItemCollection Items { get { if (items.Target == null && Owner is ComboBox c) items.Target = c.Items; return items; } }
    /// <summary>
    /// SmallImages is only stored, and ImageIndex is never drawn, so the stub shows items as text
    /// alone. A DevExpress image combo draws each item's image from this list.
    /// </summary>
    public ImageList SmallImages { get; set; }
  }
  /// <summary>An image combo's items; where the repository item belongs to a combo box, they are its items.</summary>
  public class ImageComboBoxItemCollection : Collection<ImageComboBoxItem>
  {
    internal IList Target;
    public void AddRange(ImageComboBoxItem[] items) { foreach (var i in items) Add(i); }
    protected override void InsertItem(int index, ImageComboBoxItem item) { base.InsertItem(index, item); Target?.Insert(index, item); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); Target?.RemoveAt(index); }
    protected override void ClearItems() { base.ClearItems(); Target?.Clear(); }
    protected override void SetItem(int index, ImageComboBoxItem item) { base.SetItem(index, item); if (Target != null) Target[index] = item; }
  }
  public class RepositoryItemFontEdit : RepositoryItemComboBox { }
  /// <summary>A look-up's settings: the rows it offers (DataSource) and the members it shows and returns.</summary>
  public class RepositoryItemLookUpEdit : RepositoryItemComboBox
  {
    ListControl List => Owner as ListControl;
    object dataSource; string displayMember = "", valueMember = "";
    public object DataSource { get => dataSource; set { dataSource = value; if (List != null) { List.DataSource = value is IListSource || value is IList ? value : null; List.DisplayMember = displayMember; if (valueMember.Length > 0) List.ValueMember = valueMember; } } }
    public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; if (List?.DataSource != null) List.DisplayMember = displayMember; } }
    public string ValueMember { get => valueMember; set { valueMember = value ?? ""; if (List?.DataSource != null) List.ValueMember = valueMember; } }
    public string KeyMember { get; set; }
    public bool ShowHeader { get; set; }
    public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
    public DevExpress.XtraGrid.Views.Grid.GridView PopupView { get; set; }
    public DevExpress.XtraGrid.Views.Grid.GridView View => PopupView ?? (PopupView = new DevExpress.XtraGrid.Views.Grid.GridView());
    public void PopulateColumns()
    {
      Columns.Clear();
      var list = ListBindingHelper.GetList(dataSource) as IList;
      if (list != null) foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list)) Columns.Add(new LookUpColumnInfo(p.Name));
    }
    public void PopulateViewColumns() => View.PopulateColumns(dataSource);
  }
  public class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEdit { }
  public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit { }
  /// <summary>Checked items; the editor shows which are checked.</summary>
  public class RepositoryItemCheckedComboBoxEdit : RepositoryItemComboBox
  {
    public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
    public char SeparatorChar { get; set; } = ',';
    public bool SelectAllItemVisible { get; set; }
    public bool AllowMultiSelect { get; set; } = true;
    public object EditValueType { get; set; }
    public event EventHandler<ItemCheckingEventArgs> ItemChecking;
    public void SetFlags(Type enumType) { Items.Clear(); foreach (var v in Enum.GetValues(enumType)) Items.Add(v); }
    public void SynchronizeEditValueWithCheckedItems() => (Owner as CheckedComboBoxEdit)?.ShowChecked();
    internal void Toggle(int index)
    {
      var item = Items[index];
      var next = item.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
      var e = new ItemCheckingEventArgs(index, next); ItemChecking?.Invoke(Owner, e);
      if (e.Cancel) return;
      item.CheckState = next; SynchronizeEditValueWithCheckedItems(); OnEditValueChanged(Owner);
    }
  }
  public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
  {
    /// <summary>
    /// In this stub the PopupControl is never shown, and Popup and QueryResultValue are never
    /// raised. In DevExpress the editor's button opens this control, and closing it raises
    /// QueryResultValue.
    /// </summary>
    public PopupContainerControl PopupControl { get; set; }
    public event EventHandler Popup;
    public event EventHandler<QueryResultValueEventArgs> QueryResultValue;
  }
  public class BaseRepositoryItemCheckEdit : RepositoryItem
  {
    public string Caption { get => Owner?.Text; set { if (Owner != null) Owner.Text = value; } }
    public CheckStyles CheckStyle { get; set; }
    public HorzAlignment GlyphAlignment { get; set; }
  }
  public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit
  {
    public object ValueChecked { get; set; }
    public object ValueUnchecked { get; set; }
    public bool AllowFocused { get; set; }
    public bool FullFocusRect { get; set; }
    public TextEditStyles TextEditStyle { get; set; }
    public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    public event EventHandler CheckedChanged;
    internal void OnCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);
  }
  public class RepositoryItemPictureEdit : RepositoryItem
  {
    public bool ShowMenu { get; set; }
    public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    public CameraMenuItemVisibility CameraMenuItemVisibility { get; set; }
    public ContentAlignment PictureAlignment { get; set; }
  }
  public class RepositoryItemImageEdit : RepositoryItem { public ImageList Images { get; set; } }
  public class RepositoryItemProgressBar : RepositoryItem
  {
    ProgressBar Bar => Owner as ProgressBar;
    public int Minimum { get => Bar?.Minimum ?? min; set { min = value; if (Bar != null) Bar.Minimum = value; } }
    public int Maximum { get => Bar?.Maximum ?? max; set { max = value; if (Bar != null) Bar.Maximum = value; } }
    public int Step { get => Bar?.Step ?? step; set { step = value; if (Bar != null) Bar.Step = value; } }
    int min, max = 100, step = 10;
    public bool ShowTitle { get; set; }
    public DevExpress.XtraEditors.Controls.ProgressKind ProgressKind { get; set; }
    public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }
  }
  public class RepositoryItemRadioGroup : RepositoryItem
  {
    public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(this); }
    public RadioGroupItemCollection Items { get; }
    public RadioGroupItemsLayout ItemsLayout { get => layout; set { layout = value; (Owner as RadioGroup)?.Build(); } }
    RadioGroupItemsLayout layout;
    public RadioItemHorzAlignment ItemHorzAlignment { get; set; }
    internal void Changed() => (Owner as RadioGroup)?.Build();
  }
  public class RadioGroupItemCollection : Collection<RadioGroupItem>
  {
    readonly RepositoryItemRadioGroup owner;
    public RadioGroupItemCollection(RepositoryItemRadioGroup owner) { this.owner = owner; }
    public void AddRange(RadioGroupItem[] items) { foreach (var i in items) base.Add(i); owner.Changed(); }
    protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); owner.Changed(); }
    protected override void ClearItems() { base.ClearItems(); owner.Changed(); }
  }
  public class RepositoryItemCollection : Collection<RepositoryItem>
  {
    public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    /// <summary>Adds a new item of the editor named (TextEdit, ComboBoxEdit ...); a name not known gives a button edit.</summary>
    public RepositoryItem Add(string editorName)
    {
      var t = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + (editorName ?? "").Replace("ComboBoxEdit", "ComboBox"));
      var item = t != null && typeof(RepositoryItem).IsAssignableFrom(t) ? (RepositoryItem)Activator.CreateInstance(t) : new RepositoryItemButtonEdit();
      Add(item);
      return item;
    }
  }
  public static class EditValueTypeCollection { public static readonly object List = "List"; }
}

namespace DevExpress.XtraEditors.Mask { public enum MaskType { None, Numeric, DateTime, RegEx } }
namespace DevExpress.XtraEditors.DXErrorProvider { public class DXErrorProvider : ErrorProvider { public DXErrorProvider() { } public DXErrorProvider(IContainer container) : base(container) { } } }
namespace DevExpress.XtraEditors.ViewInfo { internal class Marker { } }
namespace DevExpress.XtraEditors.Registrator { internal class Marker { } }
namespace DevExpress.XtraEditors.Frames { internal class Marker { } }
