// Stand-in for DevExpress (no maker source): grid views; a view holds the grid's view settings and editing events
// and applies them to the hosted WPF DataGrid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.ConditionalFormatting;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A view keeps its settings partly in a name-keyed dictionary and partly in fields. Apply
    /// pushes them onto the hosted WPF DataGrid. Apply runs when a grid is attached through Hook,
    /// after every dictionary-backed setter, and after AutoWidth changes. The DataGrid's editing,
    /// validation, key and add-row events are turned into this view's events. A row handle here is
    /// simply the DataGrid's item index.
    /// </summary>
    public class DataViewBase : Control
    {
        private GridControl _grid;
        private Control _activeEditor;

        /// <summary>
        /// The cell element of a row and column when it is a LightweightCellEditor (the hosted grid builds the cell's
        /// content from the column's template); null for a row that is not generated.
        /// </summary>
        public System.Windows.FrameworkElement GetCellElementByRowHandleAndColumn(int rowHandle, ColumnBase column)
        {
            if (_grid == null || column == null || rowHandle < 0)
                return null;
            var row = _grid.Inner.ItemContainerGenerator.ContainerFromIndex(rowHandle) as DataGridRow;
            return row == null ? null : column.GetCellContent(row) as LightweightCellEditor;
        }

        public GridControl Grid
        {
            get => _grid;
            internal set
            {
                if (_grid != null) Unhook(_grid.Inner);
                _grid = value;
                if (_grid != null) Hook(_grid.Inner);
            }
        }

        public bool AllowEditing { get => Get(nameof(AllowEditing), true); set => Set(nameof(AllowEditing), value); }
        public bool AllowSorting { get => Get(nameof(AllowSorting), true); set => Set(nameof(AllowSorting), value); }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowTotalSummary { get => _showTotalSummary; set { _showTotalSummary = value; _grid?.UpdateTotalSummary(); } }
        private bool _showTotalSummary;
        public bool ShowAutoFilterRow { get; set; }
        public bool AllowPerPixelScrolling { get; set; }
        public bool AllowChangeColumnParent { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool AllowHorizontalScrollingVirtualization { get; set; }
        public bool AutoScrollOnSorting { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public EditorButtonShowMode EditorButtonShowMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get => Get(nameof(NewItemRowPosition), NewItemRowPosition.None); set => Set(nameof(NewItemRowPosition), value); }
        public GroupSummaryDisplayMode GroupSummaryDisplayMode { get; set; }
        public UseLightweightTemplates UseLightweightTemplates { get; set; }
        public ScrollBarVisibility HorizontalScrollbarVisibility { get => Get(nameof(HorizontalScrollbarVisibility), ScrollBarVisibility.Auto); set => Set(nameof(HorizontalScrollbarVisibility), value); }
        public ScrollBarVisibility VerticalScrollbarVisibility { get => Get(nameof(VerticalScrollbarVisibility), ScrollBarVisibility.Auto); set => Set(nameof(VerticalScrollbarVisibility), value); }
        public Style CellStyle { get => Get<Style>(nameof(CellStyle), null); set => Set(nameof(CellStyle), value); }
        public Style RowStyle { get => Get<Style>(nameof(RowStyle), null); set => Set(nameof(RowStyle), value); }
        public Style ColumnHeaderStyle { get => Get<Style>(nameof(ColumnHeaderStyle), null); set => Set(nameof(ColumnHeaderStyle), value); }
        public DataTemplate DataRowTemplate { get; set; }
        public DataTemplate RowIndicatorContentTemplate { get; set; }
        public DataTemplate TotalSummaryItemTemplate { get; set; }
        public DataTemplate GroupValueTemplate { get; set; }
        public double IndicatorWidth { get; set; }
        public int BestFitMaxRowCount { get; set; }
        public ObservableCollection<FormatCondition> FormatConditions { get; } = new ObservableCollection<FormatCondition>();
        internal string TotalSummaryText { get; set; }

        public int FocusedRowHandle
        {
            get => _grid == null ? GridControl.InvalidRowHandle : _grid.Inner.SelectedIndex;
            set { if (_grid != null && value >= -1 && value < _grid.Inner.Items.Count) _grid.Inner.SelectedIndex = value; }
        }
        public object FocusedRow { get => _grid?.CurrentItem; set { if (_grid != null) _grid.CurrentItem = value; } }
        public GridColumn FocusedColumn { get => _grid?.CurrentColumn; set { if (_grid != null) _grid.CurrentColumn = value; } }
        public Control ActiveEditor => _activeEditor;
        public DevExpress.Xpf.Editors.SearchControl SearchControl { get; internal set; }
        public IList<GridColumn> VisibleColumns { get; private set; } = new List<GridColumn>();

        public event ShowingEditorEventHandler ShowingEditor;
        public event EditorEventHandler ShownEditor;
        public event EditorEventHandler HiddenEditor;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event GridRowValidationEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event GetActiveEditorNeedsKeyEventHandler GetActiveEditorNeedsKey;
        public event FilterPopupEventHandler ShowFilterPopup;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event AddingNewEventHandler AddingNewRow;

        public void ShowEditor() => _grid?.Inner.BeginEdit();
        public void HideEditor() => _grid?.Inner.CancelEdit();
        public void CloseEditor() => _grid?.Inner.CommitEdit();
        public void PostEditor() => _grid?.Inner.CommitEdit(DataGridEditingUnit.Cell, false);
        public void ScrollIntoView(int rowHandle) { var row = _grid?.GetRow(rowHandle); if (row != null) _grid.Inner.ScrollIntoView(row); }
        /// <summary>
        /// Both best-fit methods only switch columns to the DataGrid's Auto width, and
        /// BestFitMaxRowCount is never consulted.
        /// </summary>
        public void BestFitColumn(GridColumn column) { if (column != null) column.Width = DataGridLength.Auto; }
        public void BestFitColumns() { if (_grid != null) foreach (var c in _grid.Columns) c.Width = DataGridLength.Auto; }
        public void MoveNextRow() => FocusedRowHandle = FocusedRowHandle + 1;
        public void MovePrevRow() => FocusedRowHandle = Math.Max(0, FocusedRowHandle - 1);
        /// <summary>
        /// Every call throws NotSupportedException, where DevExpress writes the grid's data to an
        /// XLSX file.
        /// </summary>
        public void ExportToXlsx(string filePath, DevExpress.XtraPrinting.XlsxExportOptionsEx options) => throw new NotSupportedException("Export to XLSX is not available in this build.");
        public void ExportToXlsx(string filePath) => ExportToXlsx(filePath, null);

        protected virtual void SetVisibleColumns(IList<ColumnBase> columns) => VisibleColumns = columns.OfType<GridColumn>().ToList();

        internal void Apply()
        {
            var dg = _grid?.Inner;
            if (dg == null) return;
            dg.IsReadOnly = !AllowEditing;
            dg.CanUserSortColumns = AllowSorting;
            dg.CanUserAddRows = NewItemRowPosition != NewItemRowPosition.None && !dg.IsReadOnly;
            dg.HorizontalScrollBarVisibility = HorizontalScrollbarVisibility;
            dg.VerticalScrollBarVisibility = VerticalScrollbarVisibility;
            if (CellStyle != null) dg.CellStyle = CellStyle;
            if (RowStyle != null) dg.RowStyle = RowStyle;
            if (ColumnHeaderStyle != null) dg.ColumnHeaderStyle = ColumnHeaderStyle;
            if (this is TableView tv)
            {
                if (tv.UseEvenRowBackground) dg.AlternatingRowBackground = Brushes.WhiteSmoke;
                if (tv.AutoWidth) foreach (var c in _grid.Columns) c.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();
        private T Get<T>(string name, T fallback) => _settings.TryGetValue(name, out var v) ? (T)v : fallback;
        private void Set(string name, object value) { _settings[name] = value; Apply(); }

        internal void OnFocusedRowChanged(object oldRow, object newRow) => FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(oldRow, newRow));
        internal void OnFocusedColumnChanged() { }

        internal void RaiseCellValueChanged(EditGridCellData cell, object oldValue, object value)
        {
            var e = new CellValueChangedEventArgs(cell.Column, cell.Row, cell.RowData.RowHandle, value, oldValue);
            // Both events receive the same arguments, and both fire only after the new value is
            // already in the row. In DevExpress, CellValueChanging fires during editing, before
            // the value is posted.
            CellValueChanging?.Invoke(this, e);
            CellValueChanged?.Invoke(this, e);
            _grid?.UpdateTotalSummary();
        }

        private void Hook(DataGrid dg)
        {
            dg.BeginningEdit += OnBeginningEdit;
            dg.PreparingCellForEdit += OnPreparingCellForEdit;
            dg.CellEditEnding += OnCellEditEnding;
            dg.RowEditEnding += OnRowEditEnding;
            dg.PreviewKeyDown += OnPreviewKeyDown;
            dg.AddingNewItem += OnAddingNewItem;
            dg.ColumnDisplayIndexChanged += OnColumnsLayoutChanged;
            dg.Loaded += OnColumnsLayoutChanged;
            Apply();
        }

        private void Unhook(DataGrid dg)
        {
            dg.BeginningEdit -= OnBeginningEdit;
            dg.PreparingCellForEdit -= OnPreparingCellForEdit;
            dg.CellEditEnding -= OnCellEditEnding;
            dg.RowEditEnding -= OnRowEditEnding;
            dg.PreviewKeyDown -= OnPreviewKeyDown;
            dg.AddingNewItem -= OnAddingNewItem;
            dg.ColumnDisplayIndexChanged -= OnColumnsLayoutChanged;
            dg.Loaded -= OnColumnsLayoutChanged;
        }

        private void OnColumnsLayoutChanged(object sender, EventArgs e)
        {
            if (_grid == null) return;
            SetVisibleColumns(_grid.Inner.Columns.OfType<ColumnBase>().Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList());
        }

        private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var args = new ShowingEditorEventArgs(e.Column as GridColumn, e.Row.Item, e.Row.GetIndex());
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        private void OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            _activeEditor = e.EditingElement as Control;
            ShownEditor?.Invoke(this, new EditorEventArgs(e.Column as GridColumn, _activeEditor, e.Row.GetIndex()));
        }

        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var editor = _activeEditor;
            _activeEditor = null;
            HiddenEditor?.Invoke(this, new EditorEventArgs(e.Column as GridColumn, editor, e.Row.GetIndex()));
        }

        private void OnRowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit) return;
            var args = new GridRowValidationEventArgs(e.Row.Item, e.Row.GetIndex());
            ValidateRow?.Invoke(this, args);
            if (args.IsValid) return;
            var inv = new InvalidRowExceptionEventArgs(e.Row.Item, e.Row.GetIndex(), Convert.ToString(args.ErrorContent)) { ExceptionMode = ExceptionMode.DisplayError };
            InvalidRowException?.Invoke(this, inv);
            if (inv.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(inv.ErrorText);
            if (inv.ExceptionMode == ExceptionMode.ThrowException) throw new InvalidOperationException(inv.ErrorText);
            if (inv.ExceptionMode != ExceptionMode.Ignore) e.Cancel = true;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (_activeEditor == null) return;
            var args = new GetActiveEditorNeedsKeyEventArgs(e.Key, Keyboard.Modifiers);
            // A NeedsKey set by a handler is never read, so the key still goes to the DataGrid as
            // usual. In DevExpress, a key marked as needed is kept by the active editor.
            GetActiveEditorNeedsKey?.Invoke(this, args);
        }

        private void OnAddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            var args = new AddingNewEventArgs(e.NewItem);
            AddingNewRow?.Invoke(this, args);
            if (args.NewObject != null) e.NewItem = args.NewObject;
        }

        internal void RaiseShowFilterPopup(GridColumn column, DevExpress.Xpf.Editors.ComboBoxEdit combo) => ShowFilterPopup?.Invoke(this, new FilterPopupEventArgs(column, combo));
    }

    public class GridViewBase : DataViewBase { }

    public class TableView : GridViewBase
    {
        public bool AutoWidth { get => _autoWidth; set { _autoWidth = value; Apply(); } }
        private bool _autoWidth;
        public bool UseEvenRowBackground { get; set; }

        /// <summary>The column and row handle of the hosted grid's cell and row that hold d.</summary>
        public TableViewHitInfo CalcHitInfo(DependencyObject d)
        {
            DataGridCell cell = null;
            for (var e = d; e != null; e = e is Visual ? VisualTreeHelper.GetParent(e) : LogicalTreeHelper.GetParent(e))
            {
                if (cell == null) cell = e as DataGridCell;
                if (e is DataGridRow row) return new TableViewHitInfo(cell?.Column as ColumnBase, row.GetIndex());
            }
            return new TableViewHitInfo(null, GridControl.InvalidRowHandle);
        }
    }

    public class TableViewHitInfo
    {
        internal TableViewHitInfo(ColumnBase column, int rowHandle) { Column = column; RowHandle = rowHandle; }
        public ColumnBase Column { get; }
        public int RowHandle { get; }
    }

    public class TreeListView : DataViewBase
    {
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
    }
}
