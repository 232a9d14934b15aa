// Stand-in for DevExpress: the XtraGrid control and its views; the main view's rows are shown in a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
  /// <summary>A grid: hosts a DataGridView that shows the rows of its main view; DataSource (with DataMember) is handed to the views.</summary>
  public class GridControl : UserControl, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public const int InvalidRowHandle = int.MinValue;
    internal readonly DataGridView Table = new DataGridView
    {
      Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
      AutoGenerateColumns = false, RowHeadersVisible = false, BackgroundColor = SystemColors.Window, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
    };
    BaseView mainView;
    object dataSource; string dataMember = "";
    public GridControl() { Controls.Add(Table); ViewCollection = new ViewCollection(this); }
    public ViewCollection ViewCollection { get; }
    public BaseView MainView
    {
      get => mainView;
      set
      {
        if (mainView == value) return;
        mainView?.Detach();
        mainView = value;
        if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); value.Attach(Table); value.SetData(List); }
      }
    }
    public BaseView DefaultView => mainView;
    /// <summary>
    /// Setting FocusedView is ignored, and it always gives the main view; in DevExpress the focused
    /// view can be a detail view.
    /// </summary>
    public BaseView FocusedView { get => mainView; set { } }
    public object DataSource { get => dataSource; set { dataSource = value; mainView?.SetData(List); } }
    public string DataMember { get => dataMember; set { dataMember = value ?? ""; mainView?.SetData(List); } }
    internal object List => dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember);
    public void RefreshDataSource() => mainView?.SetData(List);
    public void BeginUpdate() => Table.SuspendLayout();
    public void EndUpdate() => Table.ResumeLayout();
    public void ForceInitialize() { }
    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    public GridLevelTree LevelTree { get; } = new GridLevelTree();
    public bool ShowOnlyPredefinedDetails { get; set; }
    /// <summary>
    /// The navigator is never shown here; DevExpress shows it under the grid when
    /// UseEmbeddedNavigator is true.
    /// </summary>
    public bool UseEmbeddedNavigator { get; set; }
    public EmbeddedNavigator EmbeddedNavigator { get; } = new EmbeddedNavigator();
    public ToolTipController ToolTipController { get; set; }
    /// <summary>
    /// Printing is never available, and Print and ShowPrintPreview do nothing; DevExpress prints
    /// when its printing library is present.
    /// </summary>
    public bool IsPrintingAvailable => false;
    public void Print() { }
    public void ShowPrintPreview() { }
    /// <summary>
    /// This always gives the main view, whatever the point; DevExpress gives the view under the
    /// point, which can be a detail view.
    /// </summary>
    public BaseView GetViewAt(Point p) => mainView;
    public event ViewOperationEventHandler ViewRegistered;
    internal void OnViewRegistered(BaseView v) => ViewRegistered?.Invoke(this, new ViewOperationEventArgs(v));
  }
  public class ViewCollection : Collection<BaseView>
  {
    readonly GridControl grid;
    public ViewCollection(GridControl grid) { this.grid = grid; }
    public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    protected override void InsertItem(int index, BaseView item) { base.InsertItem(index, item); item.GridControl = grid; grid.OnViewRegistered(item); }
  }
  public class EmbeddedNavigator { public NavigatorButtonsTextLocation TextLocation { get; set; } public Padding Margin { get; set; } public NavigatorButtons Buttons { get; } = new NavigatorButtons(); }
  public class NavigatorButtons
  {
    public readonly NavigatorButton First = new NavigatorButton(), Prev = new NavigatorButton(), Next = new NavigatorButton(), Last = new NavigatorButton(), PrevPage = new NavigatorButton(), NextPage = new NavigatorButton(),
      Edit = new NavigatorButton(), EndEdit = new NavigatorButton(), CancelEdit = new NavigatorButton();
    public object ImageList { get; set; }
    public IEnumerable<NavigatorButton> ButtonCollection => new[] { First, PrevPage, Prev, Next, NextPage, Last, Edit, EndEdit, CancelEdit };
    public void BeginUpdate() { }
  }
  public class GridLevelTree { public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection(); }
  public class GridLevelNodeCollection : Collection<GridLevelNode> { public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); } }
  public class GridLevelNode { public BaseView LevelTemplate { get; set; } public string RelationName { get; set; } }

  public class GridSummaryItem
  {
    public GridSummaryItem() { }
    public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
    public SummaryItemType SummaryType { get; set; }
    public string FieldName { get; set; }
    public string DisplayFormat { get; set; }
  }
  public class GridColumnSummaryItem : GridSummaryItem { public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { } }
  public class GridGroupSummaryItem : GridSummaryItem
  {
    public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat) : base(type, fieldName, displayFormat) { ShowInGroupColumnFooter = showInColumn; }
    public GridColumn ShowInGroupColumnFooter { get; set; }
  }
  public class GridSummaryItemCollection : Collection<GridSummaryItem>
  {
    public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i); }
    public GridSummaryItem Add(SummaryItemType type, string fieldName, string displayFormat) { var i = new GridColumnSummaryItem(type, fieldName, displayFormat); Add(i); return i; }
    public GridSummaryItem Add(SummaryItemType type, string fieldName) { var i = new GridGroupSummaryItem(type, fieldName, null, ""); Add(i); return i; }
  }
  public enum ColumnSortMode { Default, Value, DisplayText, Custom }
  public class ViewOperationEventArgs : EventArgs { public ViewOperationEventArgs(BaseView view) { View = view; } public BaseView View { get; } }
  public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);
}

namespace DevExpress.XtraGrid.Columns
{
  public class OptionsColumn { public bool AllowEdit { get; set; } = true; public bool AllowFocus { get; set; } = true; public bool ReadOnly { get; set; } public bool ShowInCustomizationForm { get; set; } = true; }
  public class OptionsColumnFilter { public bool AllowFilter { get; set; } = true; public bool AllowAutoFilter { get; set; } = true; public bool ImmediateUpdateAutoFilter { get; set; } public bool ShowEmptyDateFilter { get; set; } }
  /// <summary>A column of a view: the field it shows (FieldName) under its caption; unbound columns keep their values per row.</summary>
  public class GridColumn : Component
  {
    internal ColumnView view;
    internal readonly Dictionary<object, object> unbound = new Dictionary<object, object>();
    string caption, fieldName = ""; bool visible; int visibleIndex = -1, width = 75;
    public string Name { get; set; }
    public string FieldName { get => fieldName; set { fieldName = value ?? ""; view?.Changed(); } }
    public string Caption { get => caption ?? fieldName; set { caption = value; view?.Changed(); } }
    public bool Visible { get => visible; set { visible = value; if (value && visibleIndex < 0) visibleIndex = view == null ? 0 : view.Columns.Count(c => c.visible && c != this); if (!value) visibleIndex = -1; view?.Changed(); } }
    public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; view?.Changed(); } }
    public int Width { get => width; set { width = value; view?.Changed(); } }
    public int MinWidth { get; set; }
    public int MaxWidth { get; set; }
    public RepositoryItem ColumnEdit { get; set; }
    public FormatInfo DisplayFormat { get; } = new FormatInfo();
    public FormatInfo GroupFormat { get; } = new FormatInfo();
    public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    public ImageOptions ImageOptions { get; } = new ImageOptions();
    public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
    public ColumnSortMode SortMode { get; set; }
    public ShowButtonModeEnum ShowButtonMode { get; set; }
    public object Tag { get; set; }
    /// <summary>
    /// Setting this does not sort the view here, since only SortInfo does; in DevExpress it sorts
    /// the view by the column.
    /// </summary>
    public ColumnSortOrder SortOrder { get; set; }
    public UnboundColumnType UnboundType { get; set; }
    public string ToolTip { get; set; }
    /// <summary>
    /// Summaries are stored but never computed or shown here; DevExpress computes them and shows
    /// them in the footer.
    /// </summary>
    public GridSummaryItemCollection Summary { get; } = new GridSummaryItemCollection();
    /// <summary>The type of the column's values, from the data bound to its view.</summary>
    public Type ColumnType => view?.FieldType(fieldName) ?? typeof(object);
    public override string ToString() => Caption;
  }
  public class GridColumnCollection : Collection<GridColumn>
  {
    readonly ColumnView view;
    public GridColumnCollection(ColumnView view) { this.view = view; }
    public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
    public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
    public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName }; Add(c); return c; }
    public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
    public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
    protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.view = view; view.Changed(); }
    protected override void RemoveItem(int index) { this[index].view = null; base.RemoveItem(index); view.Changed(); }
    protected override void ClearItems() { foreach (var c in this) c.view = null; base.ClearItems(); view.Changed(); }
  }
  public class GridColumnSortInfo
  {
    public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
    public GridColumn Column { get; }
    public ColumnSortOrder SortOrder { get; }
  }
  /// <summary>The view's sort: applied to data that a DataView holds.</summary>
  public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
  {
    readonly ColumnView view;
    public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
    public void AddRange(GridColumnSortInfo[] items) { foreach (var i in items) base.InsertItem(Count, i); view.Changed(); }
    public void ClearAndAddRange(GridColumnSortInfo[] items) { Clear(); AddRange(items); }
    internal string SortString => string.Join(", ", this.Where(i => i.Column != null && i.Column.FieldName.Length > 0 && i.SortOrder != ColumnSortOrder.None).Select(i => "[" + i.Column.FieldName + "]" + (i.SortOrder == ColumnSortOrder.Descending ? " DESC" : "")));
  }
}

namespace DevExpress.XtraGrid.Views.Base
{
  /// <summary>A view of a grid's data.</summary>
  public class BaseView : Component, ISupportInitialize
  {
    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }
    public GridControl GridControl { get; set; }
    public string Name { get; set; }
    public string LevelName => Name;
    /// <summary>
    /// These are always null and an invalid handle here, as no detail views exist; in DevExpress a
    /// detail view gives its master view and row.
    /// </summary>
    public BaseView ParentView => null;
    public int SourceRowHandle => GridControl.InvalidRowHandle;
    public virtual int RowCount => 0;
    public virtual object GetRow(int rowHandle) => null;
    internal virtual void Attach(DataGridView table) { }
    internal virtual void Detach() { }
    internal virtual void SetData(object list) { }
    /// <summary>Writes each column's name, place and width; restoring puts them back on the columns of the same name.</summary>
    public void SaveLayoutToXml(string path) => SaveLayoutToXml(path, OptionsLayoutBase.FullLayout);
    /// <summary>
    /// Only each column's name, visible index and width are written; DevExpress also saves sorting,
    /// filtering, grouping and view options.
    /// </summary>
    public void SaveLayoutToXml(string path, OptionsLayoutBase options) => Utils.LayoutFile.Save(path, new System.Xml.Linq.XElement("View", (this as ColumnView)?.Columns.Select(c => new System.Xml.Linq.XElement("Column", new System.Xml.Linq.XAttribute("Name", c.Name ?? c.FieldName), new System.Xml.Linq.XAttribute("VisibleIndex", c.VisibleIndex), new System.Xml.Linq.XAttribute("Width", c.Width)))));
    public void RestoreLayoutFromXml(string path)
    {
      if (!(this is ColumnView v)) return;
      foreach (var e in System.Xml.Linq.XElement.Load(path).Elements("Column"))
      {
        var c = v.Columns.FirstOrDefault(x => (x.Name ?? x.FieldName) == (string)e.Attribute("Name"));
        int? w = (int?)e.Attribute("Width"), i = (int?)e.Attribute("VisibleIndex");
        if (c != null && w != null && i != null) { c.Width = w.Value; c.VisibleIndex = i.Value; }
      }
    }
    public void BeginUpdate() { }
    public void EndUpdate() { }
    public void BeginDataUpdate() { }
    public void EndDataUpdate() { }
    public virtual void RefreshData() { }
  }

  public class ColumnViewOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } public bool AllowIncrementalSearch { get; set; } public DefaultBoolean AllowAddRows { get; set; } public DefaultBoolean AllowDeleteRows { get; set; } public bool AutoExpandAllGroups { get; set; } public DevExpress.XtraGrid.Views.Grid.GridEditingMode EditingMode { get; set; } }
  public class ColumnViewOptionsSelection { public bool MultiSelect { get; set; } public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; }

  /// <summary>
  /// A view with columns over a list of rows. A row handle is the row's index in the list the view shows
  /// (a DataView keeps its own order and filter); the focused and selected rows are the DataGridView's.
  /// </summary>
  public class ColumnView : BaseView
  {
    internal DataGridView table;
    IList list;
    bool building;
    int lastFocused = GridControl.InvalidRowHandle;
    string filter = "";
    public ColumnView() { Columns = new GridColumnCollection(this); SortInfo = new GridColumnSortInfoCollection(this); }
    public GridColumnCollection Columns { get; }
    public GridColumnSortInfoCollection SortInfo { get; }
    public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
    public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
    public object DataSource => list;
    public GridColumn FocusedColumn
    {
      get => table?.CurrentCell == null ? null : Columns.FirstOrDefault(c => c.FieldName == table.Columns[table.CurrentCell.ColumnIndex].DataPropertyName);
      set { var dc = value == null ? null : table?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == value.FieldName); if (dc != null && FocusedRowHandle >= 0) table.CurrentCell = table.Rows[FocusedRowHandle].Cells[dc.Index]; }
    }
    /// <summary>
    /// The filter is used only as a DataView row filter with "Contains(" stripped, and a filter the
    /// DataView rejects is cleared; DevExpress parses its own criteria language and filters any
    /// list.
    /// </summary>
    public string ActiveFilterString { get => filter; set { filter = value ?? ""; ApplyView(); } }
    /// <summary>
    /// This is only stored; DevExpress filters the rows by the find text.
    /// </summary>
    public string FindFilterText { get; set; }
    public int DetailHeight { get; set; } = 350;

    internal override void Attach(DataGridView t)
    {
      table = t;
      t.CurrentCellChanged += OnCurrentCellChanged;
      t.SelectionChanged += OnSelectionChanged;
      t.CellValueChanged += OnCellValueChanged;
      t.CellBeginEdit += OnCellBeginEdit;
      t.CellMouseClick += OnCellMouseClick;
      t.DoubleClick += OnDoubleClick;
      t.Click += OnClick;
      t.CellFormatting += OnCellFormatting;
      t.DataBindingComplete += OnBound;
      t.ColumnWidthChanged += OnColumnMoved;
      t.ColumnDisplayIndexChanged += OnColumnMoved;
      Changed();
    }
    /// <summary>A column the user widened or moved keeps its new width and place.</summary>
    void OnColumnMoved(object s, DataGridViewColumnEventArgs e)
    {
      if (building) return;
      building = true;
      try { foreach (DataGridViewColumn dc in table.Columns) if (dc.Tag is GridColumn c) { c.Width = (int)Math.Round(dc.FillWeight); c.VisibleIndex = dc.DisplayIndex; } }
      finally { building = false; }
    }
    internal override void Detach()
    {
      if (table == null) return;
      table.DataBindingComplete -= OnBound; table.ColumnWidthChanged -= OnColumnMoved; table.ColumnDisplayIndexChanged -= OnColumnMoved; table.CurrentCellChanged -= OnCurrentCellChanged; table.SelectionChanged -= OnSelectionChanged; table.CellValueChanged -= OnCellValueChanged;
      table.CellBeginEdit -= OnCellBeginEdit; table.CellMouseClick -= OnCellMouseClick; table.DoubleClick -= OnDoubleClick; table.Click -= OnClick; table.CellFormatting -= OnCellFormatting;
      table.DataSource = null; table.Columns.Clear(); table = null;
    }
    internal override void SetData(object source)
    {
      list = source as IList ?? (source as IListSource)?.GetList() ?? (source is IEnumerable e && !(source is string) ? e.Cast<object>().ToList() : null);
      if (list != null && Columns.Count == 0) PopulateColumns();
      selected.Clear();
      if (!IsValidRowHandle(focused)) focused = GridControl.InvalidRowHandle;
      ApplyView();
      Changed();
      // Binding moves the focus (to the first row of a list that has rows, off a list left empty), as a user's move would.
      var now = FocusedRowHandle;
      if (now != lastFocused) { var prev = lastFocused; lastFocused = now; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now)); }
    }
    internal void ApplyView()
    {
      if (list is DataView dv)
      {
        try { dv.RowFilter = ToRowFilter(filter); } catch (Exception) { dv.RowFilter = ""; }
        try { dv.Sort = SortInfo.SortString; } catch (Exception) { }
      }
    }
    static string ToRowFilter(string f) => f.Replace("Contains(", "").Trim();
    /// <summary>Makes the DataGridView show the visible columns, in their order, over the view's list.</summary>
    internal void Changed()
    {
      if (table == null || building) return;
      building = true;
      try
      {
        table.DataSource = null;
        table.Columns.Clear();
        foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
        {
          DataGridViewColumn dc = c.ColumnEdit is RepositoryItemCheckEdit || FieldType(c.FieldName) == typeof(bool) ? new DataGridViewCheckBoxColumn()
            : c.ColumnEdit is RepositoryItemPictureEdit || FieldType(c.FieldName) == typeof(byte[]) || typeof(Image).IsAssignableFrom(FieldType(c.FieldName)) ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
          dc.Name = c.Name ?? c.FieldName; dc.HeaderText = c.Caption; dc.DataPropertyName = c.FieldName; dc.Tag = c;
          dc.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || c.UnboundType != UnboundColumnType.Bound;
          dc.FillWeight = Math.Max(1, c.Width); dc.MinimumWidth = Math.Max(2, c.MinWidth);
          if (c.DisplayFormat.FormatString.Length > 0) dc.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
          table.Columns.Add(dc);
        }
        table.MultiSelect = OptionsSelection.MultiSelect;
        table.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
        if (list != null) table.DataSource = list;
      }
      finally { building = false; }
    }
    /// <summary>Once the DataGridView shows the rows, it takes over the focused and selected rows set before.</summary>
    void OnBound(object s, DataGridViewBindingCompleteEventArgs e)
    {
      if (!Shown || table.Columns.Count == 0) return;
      var col = table.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
      bool was = building; building = true;
      try
      {
        if (col != null && IsValidRowHandle(focused)) table.CurrentCell = table.Rows[focused].Cells[col.Index];
        if (selected.Count > 0) { table.ClearSelection(); foreach (var i in selected.Where(IsValidRowHandle)) table.Rows[i].Selected = true; }
      }
      finally { building = was; }
    }
    void OnCellFormatting(object s, DataGridViewCellFormattingEventArgs e)
    {
      if (e.RowIndex < 0 || !(table.Columns[e.ColumnIndex].Tag is GridColumn c) || c.UnboundType == UnboundColumnType.Bound) return;
      e.Value = GetRowCellValue(e.RowIndex, c); e.FormattingApplied = false;
    }
    internal Type FieldType(string field)
    {
      if (list == null || string.IsNullOrEmpty(field)) return null;
      var p = ListBindingHelper.GetListItemProperties(list).Find(field, true);
      return p == null ? null : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
    }
    /// <summary>Makes a column for each field of the rows.</summary>
    public void PopulateColumns()
    {
      if (list == null) return;
      building = true;
      try { Columns.Clear(); int i = 0; foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list)) Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ }); }
      finally { building = false; }
      Changed();
    }
    public void PopulateColumns(object source) { list = null; SetData(source is DataTable t ? t.DefaultView : ListBindingHelper.GetList(source)); PopulateColumns(); }

    public override int RowCount => list?.Count ?? 0;
    public int DataRowCount => RowCount;
    public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;
    public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;
    /// <summary>
    /// The index is returned unchanged; DevExpress maps a data source index to the row handle it
    /// has after sorting and filtering.
    /// </summary>
    public int GetRowHandle(int listSourceIndex) => IsValidRowHandle(listSourceIndex) ? listSourceIndex : GridControl.InvalidRowHandle;
    public override object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? list[rowHandle] : null;
    /// <summary>Whether the DataGridView shows the rows yet (it does once it is on a shown form).</summary>
    bool Shown => table != null && table.DataSource != null && table.Rows.Count == RowCount && RowCount > 0;
    public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
    public object GetFocusedRow() => GetRow(FocusedRowHandle);
    public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : column.UnboundType != UnboundColumnType.Bound ? UnboundValue(rowHandle, column) : GetRowCellValue(rowHandle, column.FieldName);
    public object GetRowCellValue(int rowHandle, string fieldName)
    {
      var row = GetRow(rowHandle);
      if (row == null || string.IsNullOrEmpty(fieldName)) return null;
      var c = Columns.ColumnByFieldName(fieldName);
      if (c != null && c.UnboundType != UnboundColumnType.Bound) return UnboundValue(rowHandle, c);
      if (row is DataRowView drv) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
      return TypeDescriptor.GetProperties(row).Find(fieldName, true)?.GetValue(row);
    }
    object UnboundValue(int rowHandle, GridColumn c)
    {
      var row = GetRow(rowHandle);
      var e = new CustomColumnDataEventArgs(c, rowHandle, row, true, row != null && c.unbound.TryGetValue(row, out var v) ? v : null);
      CustomUnboundColumnData?.Invoke(this, e);
      CustomColumnData?.Invoke(this, e);
      return e.Value;
    }
    public string GetRowCellDisplayText(int rowHandle, GridColumn column) => Format(GetRowCellValue(rowHandle, column), column);
    public string GetRowCellDisplayText(int rowHandle, string fieldName) => Format(GetRowCellValue(rowHandle, fieldName), Columns.ColumnByFieldName(fieldName));
    static string Format(object v, GridColumn c)
    {
      if (v == null || v is DBNull) return "";
      var f = c?.DisplayFormat.FormatString;
      return !string.IsNullOrEmpty(f) && v is IFormattable fm ? (f.Contains("{") ? string.Format(f, v) : fm.ToString(f, null)) : v.ToString();
    }
    public void SetRowCellValue(int rowHandle, GridColumn column, object value) { if (column != null) SetValue(rowHandle, column, column.FieldName, value); }
    public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetValue(rowHandle, Columns.ColumnByFieldName(fieldName), fieldName, value);
    void SetValue(int rowHandle, GridColumn c, string fieldName, object value)
    {
      var row = GetRow(rowHandle);
      if (row == null) return;
      if (c != null && c.UnboundType != UnboundColumnType.Bound)
      {
        c.unbound[row] = value;
        var e = new CustomColumnDataEventArgs(c, rowHandle, row, false, value);
        CustomUnboundColumnData?.Invoke(this, e); CustomColumnData?.Invoke(this, e);
      }
      else if (row is DataRowView drv) drv[fieldName] = value ?? DBNull.Value;
      else { var p = TypeDescriptor.GetProperties(row).Find(fieldName, true); if (p == null || p.IsReadOnly) return; p.SetValue(row, value); }
      if (Shown) table.InvalidateRow(rowHandle);
      CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, c, value));
    }
    public void DeleteRow(int rowHandle)
    {
      var row = GetRow(rowHandle);
      if (row is DataRowView drv) drv.Delete(); else if (row != null && list != null && !list.IsFixedSize) list.Remove(row);
      RefreshData();
    }
    public void AddNewRow()
    {
      if (list is DataView dv) dv.AddNew().EndEdit();
      else if (list is IBindingList bl && bl.AllowNew) bl.AddNew();
      RefreshData();
      FocusedRowHandle = RowCount - 1;
    }
    public override void RefreshData() { var f = FocusedRowHandle; Changed(); if (IsValidRowHandle(f)) FocusedRowHandle = f; }
    public void RefreshRow(int rowHandle) { if (Shown && IsValidRowHandle(rowHandle)) table.InvalidateRow(rowHandle); }
    public void UpdateCurrentRow() => table?.EndEdit();
    public void CloseEditor() => table?.EndEdit();
    public void PostEditor() => table?.CommitEdit(DataGridViewDataErrorContexts.Commit);
    public void ShowEditor() => table?.BeginEdit(true);

    /// <summary>The focused row: the DataGridView's current row once it shows the rows, else the one last set (at first the first row).</summary>
    public int FocusedRowHandle
    {
      get => Shown && table.CurrentCell != null ? table.CurrentCell.RowIndex : IsValidRowHandle(focused) ? focused : RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
      set
      {
        if (!IsValidRowHandle(value)) return;
        var prev = FocusedRowHandle;
        focused = value;
        if (Shown && table.Columns.Count > 0)
        {
          var col = table.CurrentCell?.ColumnIndex ?? table.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index;
          table.CurrentCell = table.Rows[value].Cells[col];
          if (!table.MultiSelect) { table.ClearSelection(); table.Rows[value].Selected = true; }
        }
        else if (prev != value) { lastFocused = value; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, value)); }
      }
    }
    int focused = GridControl.InvalidRowHandle;
    readonly HashSet<int> selected = new HashSet<int>();
    /// <summary>The selected rows in ascending order; with none selected, the focused row.</summary>
    public int[] GetSelectedRows()
    {
      var rows = Shown ? table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Concat(table.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)).Distinct().OrderBy(i => i).ToArray()
        : selected.Where(IsValidRowHandle).OrderBy(i => i).ToArray();
      return rows.Length == 0 && IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : rows;
    }
    public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);
    public void SelectRow(int rowHandle) { if (!IsValidRowHandle(rowHandle)) return; if (Shown) table.Rows[rowHandle].Selected = true; else if (selected.Add(rowHandle)) OnSelectionChanged(this, EventArgs.Empty); }
    public void UnselectRow(int rowHandle) { if (!IsValidRowHandle(rowHandle)) return; if (Shown) table.Rows[rowHandle].Selected = false; else if (selected.Remove(rowHandle)) OnSelectionChanged(this, EventArgs.Empty); }
    public void SelectRange(int startRowHandle, int endRowHandle) { for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) SelectRow(i); }
    public void ClearSelection() { selected.Clear(); table?.ClearSelection(); }
    public void MakeRowVisible(int rowHandle, bool invalidate) { if (Shown && IsValidRowHandle(rowHandle)) table.FirstDisplayedScrollingRowIndex = rowHandle; }
    public int LocateByValue(int startRowHandle, GridColumn column, object value)
    {
      for (int i = Math.Max(0, startRowHandle); i < RowCount; i++) if (Equals(GetRowCellValue(i, column), value) || Equals(GetRowCellValue(i, column)?.ToString(), value?.ToString())) return i;
      return GridControl.InvalidRowHandle;
    }
    public int LocateByValue(string fieldName, object value) => LocateByValue(0, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value);
    public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
    {
      for (int i = Math.Max(0, startRowHandle); i < RowCount; i++) if (GetRowCellDisplayText(i, column) == text) return i;
      return GridControl.InvalidRowHandle;
    }
    public object GetViewInfo() => new DevExpress.XtraGrid.Views.Base.ViewInfo.ColumnViewInfo(this);

    void OnCurrentCellChanged(object s, EventArgs e)
    {
      if (building || table.CurrentCell == null) return;
      var now = FocusedRowHandle;
      focused = now;
      if (now != lastFocused) { var prev = lastFocused; lastFocused = now; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now)); }
    }
    void OnSelectionChanged(object s, EventArgs e) => SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
    void OnCellValueChanged(object s, DataGridViewCellEventArgs e)
    {
      if (building || e.RowIndex < 0) return;
      var c = table.Columns[e.ColumnIndex].Tag as GridColumn;
      CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, c, table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
    }
    void OnCellBeginEdit(object s, DataGridViewCellCancelEventArgs e) { var a = new CancelEventArgs(); ShowingEditor?.Invoke(this, a); e.Cancel = a.Cancel; }
    void OnCellMouseClick(object s, DataGridViewCellMouseEventArgs e) { if (e.RowIndex >= 0) OnRowClick(e.RowIndex, new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0)); }
    internal virtual void OnRowClick(int rowHandle, MouseEventArgs e) { }
    void OnDoubleClick(object s, EventArgs e) => DoubleClick?.Invoke(this, e);
    void OnClick(object s, EventArgs e) => Click?.Invoke(this, e);

    public event FocusedRowChangedEventHandler FocusedRowChanged;
    public event SelectionChangedEventHandler SelectionChanged;
    public event CellValueChangedEventHandler CellValueChanged;
    public event CancelEventHandler ShowingEditor;
    public event EventHandler DoubleClick;
    public event EventHandler Click;
    /// <summary>
    /// Layout, CustomRowFilter and CustomDrawCell are never raised here; DevExpress raises them
    /// when laying out, filtering and drawing the view.
    /// </summary>
    public event EventHandler Layout;
    public event CustomColumnDataEventHandler CustomUnboundColumnData;
    public event CustomColumnDataEventHandler CustomColumnData;
    public event RowFilterEventHandler CustomRowFilter;
    public event RowCellCustomDrawEventHandler CustomDrawCell;
  }

  public enum ShowButtonModeEnum { Default, ShowAlways }
  public enum ShowFilterPanelMode { Default, Never }
  public class CellToolTipInfo { public CellToolTipInfo(int rowHandle, GridColumn column, object cellObject) { RowHandle = rowHandle; Column = column; CellObject = cellObject; } public int RowHandle { get; } public GridColumn Column { get; } public object CellObject { get; } }
  public class CellValueChangedEventArgs : EventArgs { public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; } public int RowHandle { get; } public GridColumn Column { get; } public object Value { get; } }
  public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
  public class CustomColumnDataEventArgs : EventArgs
  {
    public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData, object value) { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; IsGetData = isGetData; Value = value; }
    public GridColumn Column { get; } public int ListSourceRowIndex { get; } public object Row { get; } public bool IsGetData { get; } public bool IsSetData => !IsGetData; public object Value { get; set; }
  }
  public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
  public class FocusedRowChangedEventArgs : EventArgs { public FocusedRowChangedEventArgs(int prev, int now) { PrevFocusedRowHandle = prev; FocusedRowHandle = now; } public int PrevFocusedRowHandle { get; } public int FocusedRowHandle { get; } }
  public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
  public class RowCellCustomDrawEventArgs : EventArgs
  {
    public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, int rowHandle, GridColumn column, object value) { Cache = cache; Bounds = bounds; RowHandle = rowHandle; Column = column; CellValue = value; DisplayText = value?.ToString(); }
    public GraphicsCache Cache { get; } public Graphics Graphics => Cache.Graphics; public Rectangle Bounds { get; } public int RowHandle { get; } public GridColumn Column { get; } public object CellValue { get; }
    public string DisplayText { get; set; } public bool Handled { get; set; }
    /// <summary>
    /// This draws nothing here; in DevExpress it paints the cell in its default way.
    /// </summary>
    public void DefaultDraw() { }
    public object Cell => new GridCellInfo(Bounds);
  }
  public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
  public class RowObjectCustomDrawEventArgs : EventArgs { public int RowHandle { get; set; } public object Info { get; set; } }
  public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
  public class RowFilterEventArgs : EventArgs { public int ListSourceRow { get; set; } public bool Visible { get; set; } public bool Handled { get; set; } }
  public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
  public class ColumnViewInfo
  {
    readonly ColumnView view;
    public ColumnViewInfo(ColumnView view) { this.view = view; }
    public int CalcRealViewHeight(Rectangle bounds, bool sizeOnly) => (view.table?.ColumnHeadersHeight ?? 0) + view.RowCount * (view.table?.RowTemplate.Height ?? 22);
  }
}

namespace DevExpress.XtraGrid.Views.Grid
{
  /// <summary>
  /// Appearances are only stored and never drawn here, unlike DevExpress.
  /// </summary>
  public class GridViewAppearances
  {
    public readonly AppearanceObject Empty = new AppearanceObject(), FocusedRow = new AppearanceObject(), SelectedRow = new AppearanceObject(), HeaderPanel = new AppearanceObject(), Row = new AppearanceObject(),
      OddRow = new AppearanceObject(), GroupRow = new AppearanceObject(), FooterPanel = new AppearanceObject(), FocusedCell = new AppearanceObject(),
      ColumnFilterButton = new AppearanceObject(), ColumnFilterButtonActive = new AppearanceObject(), FilterCloseButton = new AppearanceObject(), FilterPanel = new AppearanceObject(), GroupFooter = new AppearanceObject(), HorzLine = new AppearanceObject(), Preview = new AppearanceObject(), GroupPanel = new AppearanceObject(), HideSelectionRow = new AppearanceObject(), ViewCaption = new AppearanceObject();
  }
  /// <summary>
  /// These options are only stored; DevExpress applies them to how the view is drawn.
  /// </summary>
  public class GridOptionsView
  {
    public bool ShowGroupPanel { get; set; } = true; public bool ColumnAutoWidth { get; set; } = true; public bool EnableAppearanceEvenRow { get; set; } public bool EnableAppearanceOddRow { get; set; }
    public bool ShowAutoFilterRow { get; set; } public bool ShowFooter { get; set; } public bool ShowIndicator { get; set; } = true; public NewItemRowPosition NewItemRowPosition { get; set; }
    public bool ShowPreview { get; set; } public DefaultBoolean ShowHorizontalLines { get; set; } public DefaultBoolean ShowVerticalLines { get; set; } public bool AutoCalcPreviewLineCount { get; set; } public int BestFitMaxRowCount { get; set; } public bool ShowGroupedColumns { get; set; } public bool ShowColumnHeaders { get; set; } = true;
    public bool RowAutoHeight { get; set; }
    public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
  }
  public class GridOptionsCustomization { public bool AllowGroup { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowColumnMoving { get; set; } = true; }
  public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; public bool ShowDetailTabs { get; set; } = true; }
  public class GridOptionsPrint { public object AutoWidth { get; set; } public bool ExpandAllDetails { get; set; } public bool PrintDetails { get; set; } public object PrintHorzLines { get; set; } }
  public class GridOptionsFind { public bool AlwaysVisible { get; set; } }
  public class GridOptionsClipboard { public DefaultBoolean AllowCopy { get; set; } }
  public class GridOptionsEditForm { public int PopupEditFormWidth { get; set; } }

  /// <summary>The grid's table view: rows under column headers, in the DataGridView; groups and master-detail are not shown.</summary>
  public class GridView : ColumnView
  {
    public GridView() { }
    public GridView(GridControl grid) { GridControl = grid; }
    public GridViewAppearances Appearance { get; } = new GridViewAppearances();
    public GridOptionsView OptionsView { get; } = new GridOptionsView();
    public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
    public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
    public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
    public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
    public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
    public GridOptionsEditForm OptionsEditForm { get; } = new GridOptionsEditForm();
    public GridSummaryItemCollection GroupSummary { get; } = new GridSummaryItemCollection();
    public GridColumn AutoFillColumn { get; set; }
    public DrawFocusRectStyle FocusRectStyle { get; set; }
    public DrawFocusRectStyle DrawFocusRectStyle { get; set; }
    public DevExpress.XtraTab.TabHeaderLocation DetailTabHeaderLocation { get; set; }
    public string ChildGridLevelName { get; set; }
    public string PreviewFieldName { get; set; }
    public int PreviewIndent { get; set; }
    public int LevelIndent { get; set; }
    public int BestFitMaxRowCount { get; set; }
    /// <summary>
    /// There is no grouping or master-detail here: GroupCount is always 0, rows never expand and no
    /// detail view exists, while DevExpress supports both.
    /// </summary>
    public int GroupCount => 0;
    public void BestFitColumns() => table?.AutoResizeColumns();
    public void BestFitColumns(bool applyAutoHeight) => BestFitColumns();
    public void CollapseAllDetails() { }
    public void CollapseAllGroups() { }
    public void ExpandMasterRow(int rowHandle) { }
    public void SetRowExpanded(int rowHandle, bool expanded, bool recursive) { }
    public bool GetRowExpanded(int rowHandle) => false;
    public bool GetMasterRowExpanded(int rowHandle) => false;
    public BaseView GetDetailView(int rowHandle, int relationIndex) => null;
    public int GetRowLevel(int rowHandle) => 0;
    public int GetParentRowHandle(int rowHandle) => GridControl.InvalidRowHandle;
    public int GetChildRowCount(int rowHandle) => 0;
    public int GetChildRowHandle(int rowHandle, int childIndex) => GridControl.InvalidRowHandle;
    public int GetDataRowHandleByGroupRowHandle(int rowHandle) => rowHandle;
    public GridHitInfo CalcHitInfo(Point p)
    {
      var h = new GridHitInfo();
      if (table == null) return h;
      var t = table.HitTest(p.X, p.Y);
      h.RowHandle = t.RowIndex >= 0 ? t.RowIndex : GridControl.InvalidRowHandle;
      h.InRowCell = t.Type == DataGridViewHitTestType.Cell;
      h.InRow = t.RowIndex >= 0;
      if (t.ColumnIndex >= 0) h.Column = table.Columns[t.ColumnIndex].Tag as GridColumn;
      return h;
    }
    internal override void OnRowClick(int rowHandle, MouseEventArgs e) => RowClick?.Invoke(this, new RowClickEventArgs(e, rowHandle));
    public event RowClickEventHandler RowClick;
    /// <summary>
    /// These events are never raised here; DevExpress raises them for row heights, group rows,
    /// footers, cell editors and master-detail rows.
    /// </summary>
    public event RowHeightEventHandler CalcRowHeight;
    public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
    public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
    public event CustomRowCellEditEventHandler CustomRowCellEdit;
    public event MasterRowEmptyEventHandler MasterRowEmpty;
    public event CustomMasterRowEventHandler MasterRowExpanded;
    public event MasterRowCanExpandEventHandler MasterRowExpanding;
    public event MasterRowGetChildListEventHandler MasterRowGetChildList;
    public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
    public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
  }
  public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
  public enum NewItemRowPosition { None, Top, Bottom }
  public enum GridEditingMode { Default, Inplace }
  public class CustomMasterRowEventArgs : EventArgs { public int RowHandle { get; set; } public int RelationIndex { get; set; } }
  public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);
  public class CustomRowCellEditEventArgs : EventArgs { public int RowHandle { get; set; } public GridColumn Column { get; set; } public RepositoryItem RepositoryItem { get; set; } }
  public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
  public class FooterCellCustomDrawEventArgs : EventArgs { public GraphicsCache Cache { get; set; } public Rectangle Bounds { get; set; } public bool Handled { get; set; } public AppearanceObject Appearance { get; } = new AppearanceObject(); public FooterCellInfo Info { get; } = new FooterCellInfo(); }
  public class FooterCellInfo { public string DisplayText { get; set; } public GridColumn Column { get; set; } public Graphics Graphics { get; set; } }
  public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
  public class MasterRowCanExpandEventArgs : CancelEventArgs { public int RowHandle { get; set; } }
  public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);
  public class MasterRowEmptyEventArgs : EventArgs { public int RowHandle { get; set; } public int RelationIndex { get; set; } public bool IsEmpty { get; set; } }
  public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);
  public class MasterRowGetChildListEventArgs : EventArgs { public int RowHandle { get; set; } public int RelationIndex { get; set; } public IList ChildList { get; set; } }
  public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);
  public class MasterRowGetRelationCountEventArgs : EventArgs { public int RelationCount { get; set; } }
  public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);
  public class MasterRowGetRelationNameEventArgs : EventArgs { public int RowHandle { get; set; } public int RelationIndex { get; set; } public string RelationName { get; set; } }
  public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);
  public class RowClickEventArgs : MouseEventArgs { public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; } public int RowHandle { get; } }
  public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
  public class RowHeightEventArgs : EventArgs { public int RowHandle { get; set; } public int RowHeight { get; set; } }
  public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);
}
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public class GridHitInfo
  {
    public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
    public GridColumn Column { get; set; }
    public bool InRow { get; set; }
    public bool InRowCell { get; set; }
  }
  public class GridGroupRowInfo { public GridColumn Column { get; set; } public string GroupText { get; set; } public string GroupValueText { get; set; } }
  public class GridCellInfo { public GridCellInfo(Rectangle bounds) { Bounds = bounds; } public Rectangle Bounds { get; } }
}
namespace DevExpress.XtraGrid.Views.Layout
{
  public class LayoutViewAppearances { public readonly AppearanceObject FieldCaption = new AppearanceObject(), FieldValue = new AppearanceObject(), FieldEditingValue = new AppearanceObject(), CardCaption = new AppearanceObject(); }
  public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }
  public class LayoutViewOptionsView { public LayoutViewMode ViewMode { get; set; } }
  /// <summary>Cards of a layout view, shown as rows like a grid view.</summary>
  public class LayoutView : ColumnView
  {
    public LayoutView() { }
    public LayoutView(GridControl grid) { GridControl = grid; }
    public LayoutViewAppearances Appearance { get; } = new LayoutViewAppearances();
    public LayoutViewAppearances PaintAppearance => Appearance;
    public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
    public DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo CalcHitInfo(Point p)
    {
      var h = new DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewHitInfo();
      if (table == null) return h;
      var t = table.HitTest(p.X, p.Y);
      h.RowHandle = t.RowIndex >= 0 ? t.RowIndex : GridControl.InvalidRowHandle;
      h.InFieldValue = t.Type == DataGridViewHitTestType.Cell;
      if (t.ColumnIndex >= 0) h.Column = table.Columns[t.ColumnIndex].Tag as GridColumn;
      return h;
    }
    /// <summary>
    /// This is never raised here; DevExpress raises it to draw card field values.
    /// </summary>
    public event RowCellCustomDrawEventHandler CustomDrawCardFieldValue;
  }
  public class LayoutViewColumn : GridColumn { }
}
namespace DevExpress.XtraGrid.Views.Layout.Events { public class LayoutViewCardStyleEventArgs : EventArgs { public int RowHandle { get; set; } public AppearanceObject Appearance { get; } = new AppearanceObject(); } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { public class LayoutViewHitInfo { public int RowHandle { get; set; } = GridControl.InvalidRowHandle; public GridColumn Column { get; set; } public bool InFieldValue { get; set; } } }
namespace DevExpress.XtraGrid.Views.Card { public class CardView : ColumnView { public CardView() { } public CardView(GridControl grid) { GridControl = grid; } } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal class Marker { } }
namespace DevExpress.XtraGrid.Helpers { internal class Marker { } }
