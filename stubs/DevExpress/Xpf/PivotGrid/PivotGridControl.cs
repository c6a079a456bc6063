// Stand-in for DevExpress (no maker source): pivot grid object model (fields, areas, totals) kept as data; no pivot is drawn.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.PivotGrid
{
    /// <summary>
    /// Pivot fields and settings are kept as plain data. Nothing is laid out or drawn, and the
    /// appearance events are never raised.
    /// </summary>
    public enum FieldArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum FieldRowTotalsLocation { Near, Far, Tree }

    public class PivotGridField : FrameworkContentElement
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public FieldArea Area { get; set; }
        public int AreaIndex { get; set; }
        public double Width { get; set; } = 100;
        public bool Visible { get; set; } = true;
    }

    public class PivotGridFieldCollection : ObservableCollection<PivotGridField>
    {
        public PivotGridField this[string fieldName] => this.FirstOrDefault(f => f.FieldName == fieldName || f.Name == fieldName);
    }

    public class PivotGridControl : Control
    {
        public object DataSource { get; set; }
        public IEnumerable FieldsSource { get; set; }
        public DataTemplateSelector FieldGeneratorTemplateSelector { get; set; }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public ObservableCollection<BarItem> HeaderAreaMenuCustomizations { get; } = new ObservableCollection<BarItem>();
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public FieldRowTotalsLocation RowTotalsLocation { get; set; }
        public event PivotCustomCellAppearanceEventHandler CustomCellAppearance;
        public event PivotCustomValueAppearanceEventHandler CustomValueAppearance;
        /// <summary>
        /// Export, printing and preview all throw NotSupportedException, and BestFit does nothing,
        /// where DevExpress exports, prints, previews or resizes the fields.
        /// </summary>
        public void ExportToXls(string filePath, DevExpress.XtraPrinting.XlsExportOptions options) => throw new NotSupportedException("Pivot export is not available in this build.");
        public void BestFit() { }
        public void PrintDirect() => throw new NotSupportedException("Pivot printing is not available in this build.");
        public void ShowPrintPreview(FrameworkElement owner) => throw new NotSupportedException("Pivot print preview is not available in this build.");
    }

    public class PivotCustomCellAppearanceEventArgs : RoutedEventArgs
    {
        public PivotCustomCellAppearanceEventArgs(PivotGridField dataField, object value) { DataField = dataField; Value = value; }
        public PivotGridField DataField { get; }
        public object Value { get; }
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
    }
    public delegate void PivotCustomCellAppearanceEventHandler(object sender, PivotCustomCellAppearanceEventArgs e);

    public class PivotCustomValueAppearanceEventArgs : RoutedEventArgs
    {
        public PivotCustomValueAppearanceEventArgs(PivotGridField field, object value) { Field = field; Value = value; }
        public PivotGridField Field { get; }
        public object Value { get; }
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
    }
    public delegate void PivotCustomValueAppearanceEventHandler(object sender, PivotCustomValueAppearanceEventArgs e);

    public class PivotExcelFieldListControl : Control
    {
        public PivotGridControl Owner { get; set; }
    }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotGroupInterval { Default, Date, DateDay, DateMonth, DateYear, Month, Year, Quarter }
}
