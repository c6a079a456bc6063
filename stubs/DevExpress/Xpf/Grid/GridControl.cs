// Stand-in for DevExpress (no maker source): the data grid, hosting a WPF DataGrid; row handles are the rows'
// positions in the grid's current (sorted/filtered) order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Data;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : ContentControl
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = -2147483647;
        public const int AutoFilterRowHandle = -2147483646;

        public class InnerDataGrid : DataGrid
        {
            internal InnerDataGrid(GridControl owner) { Owner = owner; }
            public GridControl Owner { get; }
        }

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => { var g = (GridControl)d; g.Inner.ItemsSource = e.NewValue as IEnumerable; g.UpdateTotalSummary(); }));
        public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(nameof(View), typeof(DataViewBase), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => ((GridControl)d).OnViewChanged((DataViewBase)e.OldValue, (DataViewBase)e.NewValue)));
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register(nameof(CurrentItem), typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((GridControl)d).OnCurrentItemChanged(e.NewValue)));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((GridControl)d).OnCurrentItemChanged(e.NewValue)));
        /// <summary>
        /// Every mode other than None turns on the DataGrid's own column generation, so AddNew,
        /// KeepOld and RemoveOld act alike here, whereas DevExpress treats existing columns
        /// differently in each.
        /// </summary>
        public static readonly DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register(nameof(AutoGenerateColumns), typeof(AutoGenerateColumnsMode), typeof(GridControl),
            new PropertyMetadata(AutoGenerateColumnsMode.None, (d, e) => ((GridControl)d).Inner.AutoGenerateColumns = (AutoGenerateColumnsMode)e.NewValue != AutoGenerateColumnsMode.None));

        internal readonly InnerDataGrid Inner;
        private readonly TextBlock _footer = new TextBlock { Margin = new Thickness(4, 2, 4, 2), Visibility = Visibility.Collapsed };
        private bool _syncing;

        public GridControl()
        {
            Inner = new InnerDataGrid(this) { AutoGenerateColumns = false, CanUserAddRows = false, SelectionUnit = DataGridSelectionUnit.FullRow };
            Inner.AutoGeneratingColumn += OnAutoGeneratingColumn;
            Inner.SelectionChanged += (s, e) => { if (e.OriginalSource == Inner) SyncCurrent(); };
            Inner.CurrentCellChanged += (s, e) => View?.OnFocusedColumnChanged();
            // FilterChanged is raised after every sort, later through the dispatcher; DevExpress
            // does not raise FilterChanged for sorting.
            Inner.Sorting += (s, e) => Dispatcher.BeginInvoke(new Action(() => FilterChanged?.Invoke(this, new RoutedEventArgs())));
            Columns.CollectionChanged += OnColumnsChanged;
            Bands.CollectionChanged += (s, e) => { foreach (GridControlBand b in e.NewItems ?? new List<GridControlBand>()) foreach (var c in b.Columns) Columns.Add(c); };
            TotalSummary.CollectionChanged += (s, e) => UpdateTotalSummary();
            var panel = new DockPanel();
            DockPanel.SetDock(_footer, Dock.Bottom);
            panel.Children.Add(_footer);
            panel.Children.Add(Inner);
            Content = panel;
            View = new TableView();
        }

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataViewBase View { get => (DataViewBase)GetValue(ViewProperty); set => SetValue(ViewProperty, value); }
        public object CurrentItem { get => GetValue(CurrentItemProperty); set => SetValue(CurrentItemProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public IList SelectedItems => Inner.SelectedItems;
        public AutoGenerateColumnsMode AutoGenerateColumns { get => (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsProperty); set => SetValue(AutoGenerateColumnsProperty, value); }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public System.Collections.ObjectModel.ObservableCollection<GridControlBand> Bands { get; } = new System.Collections.ObjectModel.ObservableCollection<GridControlBand>();
        public GridSummaryItemCollection TotalSummary { get; } = new GridSummaryItemCollection();
        /// <summary>
        /// Only TotalSummary is computed and shown; GroupSummary items are stored but never
        /// calculated, as this grid makes no group rows.
        /// </summary>
        public GridSummaryItemCollection GroupSummary { get; } = new GridSummaryItemCollection();
        /// <summary>
        /// Stored only; generated columns get no editors chosen from property types or attributes,
        /// unlike DevExpress.
        /// </summary>
        public bool EnableSmartColumnsGeneration { get; set; }
        public IEnumerable ColumnsSource { get => _columnsSource; set { _columnsSource = value; GenerateColumns(); } }
        public DataTemplateSelector ColumnGeneratorTemplateSelector { get => _columnSelector; set { _columnSelector = value; GenerateColumns(); } }
        public DataTemplate ColumnGeneratorTemplate { get => _columnTemplate; set { _columnTemplate = value; GenerateColumns(); } }
        private IEnumerable _columnsSource;
        private DataTemplateSelector _columnSelector;
        private DataTemplate _columnTemplate;
        public MultiSelectMode SelectionMode
        {
            get => Inner.SelectionUnit == DataGridSelectionUnit.Cell ? MultiSelectMode.Cell : Inner.SelectionMode == DataGridSelectionMode.Extended ? MultiSelectMode.Row : MultiSelectMode.None;
            set
            {
                Inner.SelectionMode = value == MultiSelectMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
                Inner.SelectionUnit = value == MultiSelectMode.Cell ? DataGridSelectionUnit.CellOrRowHeader : DataGridSelectionUnit.FullRow;
            }
        }
        public GridColumn CurrentColumn { get => Inner.CurrentColumn as GridColumn; set { if (value != null) Inner.CurrentColumn = value; } }
        public object CurrentCellValue => ReadField(CurrentItem, CurrentColumn?.FieldName);
        public int VisibleRowCount => Inner.Items.Count;
        public bool IsGrouped => Inner.Items.GroupDescriptions?.Count > 0;

        public event GridColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomSummaryEventHandler CustomSummary;
        public event RoutedEventHandler FilterChanged;
        public event RoutedEventHandler EndGrouping;
        public event RowEventHandler GroupRowExpanded;

        // Row handles.
        internal int GetRowHandle(object row) => row == null ? InvalidRowHandle : Inner.Items.IndexOf(row);
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < Inner.Items.Count ? Inner.Items[rowHandle] : null;
        public object GetFocusedRow() => CurrentItem;
        /// <summary>
        /// Handles and visible indices are the same number here, since no group rows exist; in a
        /// grouped DevExpress grid they differ.
        /// </summary>
        public int GetRowHandleByVisibleIndex(int visibleIndex) => visibleIndex;
        public int GetRowVisibleIndexByHandle(int rowHandle) => rowHandle;
        public int GetRowHandleByListIndex(int listIndex) => GetRowHandle(GetRowByListIndex(listIndex));
        public int GetListIndexByRowHandle(int rowHandle) => SourceList().IndexOf(GetRow(rowHandle));
        public object GetRowByListIndex(int listIndex) { var list = SourceList(); return listIndex >= 0 && listIndex < list.Count ? list[listIndex] : null; }
        public bool IsGroupRowHandle(int rowHandle) => rowHandle < 0 && rowHandle != InvalidRowHandle && rowHandle != NewItemRowHandle && rowHandle != AutoFilterRowHandle;
        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < Inner.Items.Count;
        /// <summary>
        /// Group methods do nothing: no child rows are reported and CollapseAllGroups and
        /// ExpandAllGroups have empty bodies, while DevExpress returns a group's children and
        /// collapses or expands every group row.
        /// </summary>
        public int GetChildRowCount(int groupRowHandle) => 0;
        public int GetChildRowHandle(int groupRowHandle, int childIndex) => InvalidRowHandle;
        public void CollapseAllGroups() { }
        public void ExpandAllGroups() { }

        public object GetCellValue(int rowHandle, string fieldName) => ReadField(GetRow(rowHandle), fieldName);
        public object GetCellValue(int rowHandle, GridColumn column) => column == null ? null : GetCellValue(rowHandle, column.FieldName);
        public void SetCellValue(int rowHandle, string fieldName, object value) { WriteField(GetRow(rowHandle), fieldName, value); RefreshRow(rowHandle); }
        public void SetCellValue(int rowHandle, GridColumn column, object value) => SetCellValue(rowHandle, column?.FieldName, value);
        /// <summary>
        /// Refreshes the whole view rather than one row, and does nothing while keyboard focus is
        /// inside the grid, whereas DevExpress redraws just that row.
        /// </summary>
        public void RefreshRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && !Inner.IsKeyboardFocusWithin) Inner.Items.Refresh(); }
        public void RefreshData() { if (Inner.CommitEdit()) Inner.Items.Refresh(); UpdateTotalSummary(); }

        // Summaries are worked out from the rows on demand.
        public object GetTotalSummaryValue(GridSummaryItem item)
        {
            if (item == null) return null;
            var rows = Inner.Items.Cast<object>().Where(r => r != CollectionView.NewItemPlaceholder).ToList();
            if (item.SummaryType == SummaryItemType.Count) return rows.Count;
            if (item.SummaryType == SummaryItemType.Custom)
            {
                var start = new CustomSummaryEventArgs(item, CustomSummaryProcess.Start, null, InvalidRowHandle, null);
                CustomSummary?.Invoke(this, start);
                object total = start.TotalValue;
                for (int i = 0; i < rows.Count; i++)
                {
                    var calc = new CustomSummaryEventArgs(item, CustomSummaryProcess.Calculate, ReadField(rows[i], item.FieldName), i, rows[i]) { TotalValue = total };
                    CustomSummary?.Invoke(this, calc);
                    total = calc.TotalValue;
                }
                var fin = new CustomSummaryEventArgs(item, CustomSummaryProcess.Finalize, null, InvalidRowHandle, null) { TotalValue = total };
                CustomSummary?.Invoke(this, fin);
                return fin.TotalValue;
            }
            var values = rows.Select(r => ReadField(r, item.FieldName)).Where(v => v != null && v != DBNull.Value)
                .Select(v => { try { return (decimal?)Convert.ToDecimal(v); } catch (Exception) { return null; } }).Where(v => v.HasValue).Select(v => v.Value).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum: return values.Sum();
                case SummaryItemType.Min: return values.Count == 0 ? (object)null : values.Min();
                case SummaryItemType.Max: return values.Count == 0 ? (object)null : values.Max();
                case SummaryItemType.Average: return values.Count == 0 ? (object)null : values.Average();
                default: return null;
            }
        }

        /// <summary>
        /// All visible summaries are joined into one line of text in a footer below the grid, each
        /// as name and value, rather than shown under their own columns as in DevExpress.
        /// </summary>
        public void UpdateTotalSummary()
        {
            if (!(View is DataViewBase tv)) return;
            tv.TotalSummaryText = string.Join("   ", TotalSummary.Where(s => s.Visible).Select(s =>
            {
                object v = GetTotalSummaryValue(s);
                string text = string.IsNullOrEmpty(s.DisplayFormat) ? Convert.ToString(v) : s.DisplayFormat.Contains("{") ? string.Format(s.DisplayFormat, v) : v is IFormattable f ? f.ToString(s.DisplayFormat, null) : Convert.ToString(v);
                return (s.ShowInColumn ?? s.FieldName) + ": " + text;
            }));
            _footer.Text = tv.TotalSummaryText;
            _footer.Visibility = tv.ShowTotalSummary && TotalSummary.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        internal object GetUnboundValue(GridColumn column, object row)
        {
            var e = new GridColumnDataEventArgs(column, SourceList().IndexOf(row), null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        internal static object ReadField(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            return TypeDescriptor.GetProperties(row)[fieldName]?.GetValue(row);
        }

        internal static void WriteField(object row, string fieldName, object value)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return;
            var p = TypeDescriptor.GetProperties(row)[fieldName];
            if (p == null || p.IsReadOnly) return;
            var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (value != null && value != DBNull.Value && !type.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, type);
            p.SetValue(row, value ?? (p.PropertyType == typeof(object) || !p.PropertyType.IsValueType ? null : DBNull.Value));
        }

        private IList SourceList()
        {
            object src = ItemsSource;
            if (src is IListSource ls) return ls.GetList();
            return src as IList ?? (src as IEnumerable)?.Cast<object>().ToList() ?? (IList)new List<object>();
        }

        // One column per ColumnsSource item, from the item's template; the item becomes the column's DataContext.
        private void GenerateColumns()
        {
            if (_columnsSource == null || (_columnSelector == null && _columnTemplate == null)) return;
            Columns.Clear();
            foreach (var item in _columnsSource)
            {
                var template = _columnSelector?.SelectTemplate(item, this) ?? _columnTemplate;
                var content = template?.LoadContent();
                var column = content as GridColumn ?? (content as ContentControl)?.Content as GridColumn;
                if (column == null) continue;
                if (content is ContentControl cc) cc.Content = null;
                DevExpress.Xpf.Core.Internal.DependencyObjectExtensions.SetDataContext(column, item);
                column.DataContext = item;
                Columns.Add(column);
            }
        }

        private void OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            var col = new GridColumn { FieldName = e.PropertyName, Header = e.Column.Header };
            e.Column = col;
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset) { Inner.Columns.Clear(); foreach (var c in Columns) Inner.Columns.Add(c); return; }
            foreach (GridColumn c in e.OldItems ?? new List<GridColumn>()) Inner.Columns.Remove(c);
            foreach (GridColumn c in e.NewItems ?? new List<GridColumn>()) if (!Inner.Columns.Contains(c)) Inner.Columns.Add(c);
            View?.Apply();
        }

        private void OnViewChanged(DataViewBase oldView, DataViewBase newView)
        {
            if (oldView != null) { RemoveLogicalChild(oldView); oldView.Grid = null; }
            if (newView != null) { AddLogicalChild(newView); newView.Grid = this; newView.Apply(); }
        }

        private void SyncCurrent()
        {
            if (_syncing) return;
            object old = CurrentItem;
            _syncing = true;
            try { CurrentItem = Inner.SelectedItem; SelectedItem = Inner.SelectedItem; }
            finally { _syncing = false; }
            if (!Equals(old, CurrentItem)) View?.OnFocusedRowChanged(old, CurrentItem);
        }

        private void OnCurrentItemChanged(object item)
        {
            if (_syncing) return;
            _syncing = true;
            try { Inner.SelectedItem = item; CurrentItem = item; SelectedItem = item; }
            finally { _syncing = false; }
        }

        internal void RaiseEndGrouping() => EndGrouping?.Invoke(this, new RoutedEventArgs());
        internal void RaiseGroupRowExpanded(int handle) => GroupRowExpanded?.Invoke(this, new RowEventArgs(GetRow(handle), handle));
        internal string RaiseCustomColumnDisplayText(GridColumn column, int handle, object value, string text)
        {
            var e = new CustomColumnDisplayTextEventArgs(column, handle, GetListIndexByRowHandle(handle), value, text);
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }
    }
}
