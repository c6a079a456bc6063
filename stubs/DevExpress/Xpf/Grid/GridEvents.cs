// Stand-in for DevExpress (no maker source): grid enums, event arguments and delegates.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Grid enums, event-argument classes and delegates. The views build these argument objects and
    /// pass them to handlers. The settable members (IsValid, ErrorContent, ExceptionMode, NeedsKey,
    /// Value, DisplayText) are how a handler passes results back to the grid.
    /// </summary>
    public enum EditorButtonShowMode { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum FilterPopupMode { Default, List, CheckedList, Custom }
    public enum GroupSummaryDisplayMode { Default, AlignByColumns }
    public enum MultiSelectMode { None, Row, Cell, MultipleRow }
    [Flags] public enum UseLightweightTemplates { None = 0, Row = 1, Cell = 2, All = 3 }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
    public enum AutoGenerateColumnsMode { None, AddNew, KeepOld, RemoveOld }

    public class RowData
    {
        public RowData(object row, int rowHandle) { Row = row; RowHandle = rowHandle; }
        public object Row { get; }
        public int RowHandle { get; }
    }

    // What a cell editor sees as its DataContext: the cell's column, row and value.
    public class EditGridCellData : INotifyPropertyChanged
    {
        public EditGridCellData(GridColumn column, object row, int rowHandle, DataViewBase view)
        { Column = column; Row = row; RowData = new RowData(row, rowHandle); View = view; }
        public GridColumn Column { get; }
        public object Row { get; }
        public RowData RowData { get; }
        public DataViewBase View { get; }
        public object Value
        {
            get => GridControl.ReadField(Row, Column?.FieldName);
            set
            {
                object old = Value;
                if (Equals(old, value)) return;
                GridControl.WriteField(Row, Column?.FieldName, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
                (View as TableView)?.RaiseCellValueChanged(this, old, value);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class CellValue
    {
        public CellValue(object row, string property, object value) { Row = row; Property = property; Value = value; }
        public object Row { get; }
        public string Property { get; }
        public object Value { get; }
    }

    public class RowEventArgs : RoutedEventArgs
    {
        public RowEventArgs(object row, int rowHandle) { Row = row; RowHandle = rowHandle; }
        public object Row { get; }
        public int RowHandle { get; }
    }
    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class EditorEventArgs : RoutedEventArgs
    {
        public EditorEventArgs(GridColumn column, Control editor, int rowHandle) { Column = column; Editor = editor; RowHandle = rowHandle; }
        public GridColumn Column { get; }
        public Control Editor { get; }
        public int RowHandle { get; }
    }
    public delegate void EditorEventHandler(object sender, EditorEventArgs e);

    public class ShowingEditorEventArgs : CancelEventArgs
    {
        public ShowingEditorEventArgs(GridColumn column, object row, int rowHandle) { Column = column; Row = row; RowHandle = rowHandle; }
        public GridColumn Column { get; }
        public object Row { get; }
        public int RowHandle { get; }
    }
    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public CellValueChangedEventArgs(GridColumn column, object row, int rowHandle, object value, object oldValue)
        { Column = column; Row = row; RowHandle = rowHandle; Value = value; OldValue = oldValue; Cell = new CellValue(row, column?.FieldName, value); }
        public GridColumn Column { get; }
        public object Row { get; }
        public int RowHandle { get; }
        public object Value { get; }
        public object OldValue { get; }
        public CellValue Cell { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class GridRowValidationEventArgs : RoutedEventArgs
    {
        public GridRowValidationEventArgs(object row, int rowHandle) { Row = row; RowHandle = rowHandle; }
        public object Row { get; }
        public int RowHandle { get; }
        public bool IsValid { get; set; } = true;
        public object ErrorContent { get; set; }
    }
    public delegate void GridRowValidationEventHandler(object sender, GridRowValidationEventArgs e);

    public class InvalidRowExceptionEventArgs : RoutedEventArgs
    {
        public InvalidRowExceptionEventArgs(object row, int rowHandle, string errorText) { Row = row; RowHandle = rowHandle; ErrorText = errorText; }
        public object Row { get; }
        public int RowHandle { get; }
        public string ErrorText { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class GetActiveEditorNeedsKeyEventArgs : RoutedEventArgs
    {
        public GetActiveEditorNeedsKeyEventArgs(Key key, ModifierKeys modifiers) { Key = key; Modifiers = modifiers; }
        public Key Key { get; }
        public ModifierKeys Modifiers { get; }
        public bool NeedsKey { get; set; }
    }
    public delegate void GetActiveEditorNeedsKeyEventHandler(object sender, GetActiveEditorNeedsKeyEventArgs e);

    public class FilterPopupEventArgs : RoutedEventArgs
    {
        public FilterPopupEventArgs(GridColumn column, ComboBoxEdit comboBoxEdit) { Column = column; ComboBoxEdit = comboBoxEdit; }
        public GridColumn Column { get; }
        public ComboBoxEdit ComboBoxEdit { get; }
    }
    public delegate void FilterPopupEventHandler(object sender, FilterPopupEventArgs e);

    public class FocusedRowChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowChangedEventArgs(object oldRow, object newRow) { OldRow = oldRow; NewRow = newRow; }
        public object OldRow { get; }
        public object NewRow { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class GridColumnDataEventArgs : EventArgs
    {
        public GridColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }
    public delegate void GridColumnDataEventHandler(object sender, GridColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, int listSourceIndex, object value, string displayText)
        { Column = column; RowHandle = rowHandle; ListSourceIndex = listSourceIndex; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public int RowHandle { get; }
        public int ListSourceIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public bool ShowAsNullText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomComboBoxItem
    {
        public object DisplayValue { get; set; }
        public object EditValue { get; set; }
    }
}
