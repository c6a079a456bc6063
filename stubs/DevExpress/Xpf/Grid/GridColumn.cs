// Stand-in for DevExpress (no maker source): grid columns over the WPF DataGridColumn; cells get the column's
// template or editor with an EditGridCellData as DataContext, the editor's EditValue bound to the cell value.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public class ColumnBase : DataGridColumn
    {
        public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register(nameof(FieldName), typeof(string), typeof(ColumnBase),
            new PropertyMetadata(null, (d, e) => { var c = (ColumnBase)d; if (string.IsNullOrEmpty(c.SortMemberPath)) c.SortMemberPath = (string)e.NewValue; }));
        public static readonly DependencyProperty FieldTypeProperty = DependencyProperty.Register(nameof(FieldType), typeof(Type), typeof(ColumnBase));
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register(nameof(DataContext), typeof(object), typeof(ColumnBase));
        public static readonly DependencyProperty TagProperty = DependencyProperty.Register(nameof(Tag), typeof(object), typeof(ColumnBase));
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register(nameof(CellTemplate), typeof(DataTemplate), typeof(ColumnBase));
        public static readonly DependencyProperty EditSettingsProperty = DependencyProperty.Register(nameof(EditSettings), typeof(BaseEditSettings), typeof(ColumnBase));
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register(nameof(AllowEditing), typeof(DefaultBoolean), typeof(ColumnBase),
            new PropertyMetadata(DefaultBoolean.Default, (d, e) => ((ColumnBase)d).IsReadOnly = (DefaultBoolean)e.NewValue == DefaultBoolean.False));
        // ReadOnly and TabStop are dependency properties, as the column templates bind them.
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register(nameof(ReadOnly), typeof(bool), typeof(ColumnBase),
            new PropertyMetadata(false, (d, e) => ((ColumnBase)d).IsReadOnly = (bool)e.NewValue));
        public static readonly DependencyProperty TabStopProperty = DependencyProperty.Register(nameof(TabStop), typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

        public string FieldName { get => (string)GetValue(FieldNameProperty); set => SetValue(FieldNameProperty, value); }
        public Type FieldType { get => (Type)GetValue(FieldTypeProperty); set => SetValue(FieldTypeProperty, value); }
        public object DataContext { get => GetValue(DataContextProperty); set => SetValue(DataContextProperty, value); }
        public object Tag { get => GetValue(TagProperty); set => SetValue(TagProperty, value); }
        public DataTemplate CellTemplate { get => (DataTemplate)GetValue(CellTemplateProperty); set => SetValue(CellTemplateProperty, value); }
        public BaseEditSettings EditSettings { get => (BaseEditSettings)GetValue(EditSettingsProperty); set => SetValue(EditSettingsProperty, value); }
        public DefaultBoolean AllowEditing { get => (DefaultBoolean)GetValue(AllowEditingProperty); set => SetValue(AllowEditingProperty, value); }
        public bool ReadOnly { get => IsReadOnly; set { SetValue(ReadOnlyProperty, value); IsReadOnly = value; } }
        public bool Visible { get => Visibility == Visibility.Visible; set => Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        /// <summary>The column's place among the grouping columns; -1 when the grid is not grouped by it.</summary>
        public int GroupIndex { get; set; } = -1;
        public int VisibleIndex { get => DisplayIndex; set { if (DataGridOwner != null && value >= 0 && value < DataGridOwner.Columns.Count) DisplayIndex = value; } }
        public BindingBase Binding { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// FilterPopupMode and ShowAllTableValuesInCheckedFilterPopup are only stored, as this grid
        /// shows no filter popup.
        /// </summary>
        public FilterPopupMode FilterPopupMode { get; set; }
        public DefaultBoolean ShowAllTableValuesInCheckedFilterPopup { get; set; }
        public bool TabStop { get => (bool)GetValue(TabStopProperty); set => SetValue(TabStopProperty, value); }

        internal GridControl Owner => (DataGridOwner as GridControl.InnerDataGrid)?.Owner;
        public DependencyObject Parent => Owner;

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem) => Generate(dataItem, false);
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) => Generate(dataItem, true);

        private FrameworkElement Generate(object row, bool editing)
        {
            var grid = Owner;
            int handle = grid?.GetRowHandle(row) ?? -1;
            var data = new EditGridCellData(this as GridColumn, row, handle, grid?.View);
            FrameworkElement editor = CellTemplate?.LoadContent() as FrameworkElement ?? EditSettings?.CreateEditor();
            if (editor != null)
            {
                editor.DataContext = data;
                var target = editor.FindName("PART_Editor") as FrameworkElement ?? editor;
                DependencyProperty editValue = target is TextEdit ? TextEdit.EditValueProperty : target is LookUpEditBase ? LookUpEditBase.EditValueProperty : target is CheckEdit ? CheckEdit.EditValueProperty : null;
                if (editValue != null && BindingOperations.GetBindingBase(target, editValue) == null)
                    target.SetBinding(editValue, new Binding(nameof(EditGridCellData.Value)) { Source = data, Mode = IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
                if (IsReadOnly && target is TextBox tb) tb.IsReadOnly = true;
                return editor;
            }
            // Unbound cells are always a read-only TextBlock filled through
            // CustomUnboundColumnData, even in edit mode; DevExpress also lets them be edited and
            // passes the new value back through that event.
            if (UnboundType != UnboundColumnType.Bound)
                return new TextBlock { Text = Convert.ToString(grid?.GetUnboundValue(this as GridColumn, row)) };
            var binding = Binding ?? (string.IsNullOrEmpty(FieldName) ? null : new Binding(FieldName));
            if (binding is Binding b && !editing) b.Mode = BindingMode.OneWay;
            FrameworkElement element = editing && !IsReadOnly ? new TextBox() : (FrameworkElement)new TextBlock();
            if (binding != null) element.SetBinding(editing && !IsReadOnly ? TextBox.TextProperty : TextBlock.TextProperty, binding);
            return element;
        }
    }

    public class GridColumn : ColumnBase { }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    /// <summary>
    /// Band columns are copied into the grid's flat column list when the band is added to
    /// GridControl.Bands; Header and Visible are only stored, and no band header row is drawn,
    /// unlike DevExpress.
    /// </summary>
    public class GridControlBand : DependencyObject
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public object Header { get; set; }
        public HorizontalAlignment HorizontalHeaderContentAlignment { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GridSummaryItem : DependencyObject
    {
        public string FieldName { get; set; }
        /// <summary>
        /// Used here only as the label in the one-line footer text built by
        /// GridControl.UpdateTotalSummary; DevExpress places the summary under that column.
        /// </summary>
        public string ShowInColumn { get; set; }
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }

    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem>
    {
        /// <summary>Adds a summary of the given kind over a field, shown in that field's column.</summary>
        public GridSummaryItem Add(SummaryItemType summaryType, string fieldName)
        {
            var item = new GridSummaryItem { SummaryType = summaryType, FieldName = fieldName };
            Add(item);
            return item;
        }
    }
}
