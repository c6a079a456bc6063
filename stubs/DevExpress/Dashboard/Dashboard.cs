// Stand-in for DevExpress (no maker source): dashboard object model (items, groups, layout, Excel data source) kept
// as data; the dashboard is not drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using DevExpress.DataAccess.Excel;

namespace DevExpress.DashboardCommon
{
    public enum CardHorizontalAlignment { Left, Center, Right }
    public enum CardVerticalAlignment { Top, Center, Bottom }
    public enum CardRowDataElementType { Title, Subtitle, ActualValue, TargetValue, AbsoluteVariation, PercentVariation, Sparkline, Measure, SummaryValue }
    public enum ColoringMode { Default, None, Hue }
    public enum SimpleSeriesType { Bar, StackedBar, Line, Area, Point }
    public enum DashboardLayoutGroupOrientation { Horizontal, Vertical }

    public class NodeList<T> : List<T>
    {
        public void AddRange(params T[] items) => base.AddRange(items);
    }

    public class DataItem
    {
        public DataItem(string dataMember) { DataMember = dataMember; }
        public string DataMember { get; }
    }
    public class Dimension : DataItem
    {
        public Dimension(string dataMember) : base(dataMember) { }
        public ColoringMode ColoringMode { get; set; }
    }
    public class Measure : DataItem { public Measure(string dataMember) : base(dataMember) { } }

    public class DashboardParameter { public string Name { get; set; } public object Value { get; set; } }
    public class DashboardTitle { public string Text { get; set; } }

    public abstract class DashboardItem
    {
        public string Name { get; set; }
        public string ComponentName { get; set; }
        public bool ShowCaption { get; set; } = true;
        public DashboardItemGroup Group { get; set; }
    }

    public abstract class DataDashboardItem : DashboardItem
    {
        public object DataSource { get; set; }
    }

    public class DashboardItemGroup : DashboardItem
    {
        public List<DashboardItem> Items { get; } = new List<DashboardItem>();
        public void AddRange(params DashboardItem[] items) { foreach (var i in items) { i.Group = this; Items.Add(i); } }
    }

    public class ImageDashboardItem : DashboardItem { public string Url { get; set; } }

    public class GridOptions { public bool EnableBandedRows { get; set; } }
    public class GridColumnBase { }
    public class GridDimensionColumn : GridColumnBase
    {
        public GridDimensionColumn(Dimension dimension) { Dimension = dimension; }
        public Dimension Dimension { get; }
    }
    public class GridDashboardItem : DataDashboardItem
    {
        public List<GridColumnBase> Columns { get; } = new List<GridColumnBase>();
        public GridOptions GridOptions { get; } = new GridOptions();
    }

    public class PieDashboardItem : DataDashboardItem
    {
        public List<Dimension> Arguments { get; } = new List<Dimension>();
        public List<Measure> Values { get; } = new List<Measure>();
    }

    public class SimpleSeries
    {
        public SimpleSeriesType SeriesType { get; set; }
        public Measure Value { get; set; }
    }
    public class ChartPane { public List<SimpleSeries> Series { get; } = new List<SimpleSeries>(); }
    public class ChartDashboardItem : DataDashboardItem
    {
        public List<Dimension> Arguments { get; } = new List<Dimension>();
        public List<ChartPane> Panes { get; } = new List<ChartPane>();
    }

    public abstract class CardRowElement
    {
        public CardHorizontalAlignment HorizontalAlignment { get; set; }
        public int FontSize { get; set; }
        public System.Drawing.FontStyle FontStyle { get; set; }
        public System.Drawing.Color ForeColor { get; set; }
    }
    public class CardRowTextElement : CardRowElement { public string Text { get; set; } }
    public class CardRowDataElement : CardRowElement { public CardRowDataElementType ValueType { get; set; } }
    public class CardRow
    {
        public CardVerticalAlignment VerticalAlignment { get; set; }
        public NodeList<CardRowElement> Elements { get; } = new NodeList<CardRowElement>();
    }
    public class CardLayout { public NodeList<CardRow> Rows { get; } = new NodeList<CardRow>(); }
    public abstract class CardLayoutTemplate { }
    public class CardCustomLayoutTemplate : CardLayoutTemplate { public CardLayout Layout { get; set; } }
    public class Card
    {
        public Measure ActualValue { get; set; }
        public CardLayoutTemplate LayoutTemplate { get; set; }
    }
    public class CardDashboardItem : DataDashboardItem
    {
        public List<Card> Cards { get; } = new List<Card>();
        public List<Dimension> SeriesDimensions { get; } = new List<Dimension>();
    }

    public abstract class DashboardLayoutNode { }
    public class DashboardLayoutItem : DashboardLayoutNode
    {
        public DashboardLayoutItem(DashboardItem item) { DashboardItem = item; }
        public DashboardItem DashboardItem { get; }
    }
    public class DashboardLayoutGroup : DashboardLayoutNode
    {
        public DashboardLayoutGroup() { }
        public DashboardLayoutGroup(DashboardItemGroup group) { Group = group; }
        public DashboardItemGroup Group { get; }
        public DashboardLayoutGroupOrientation Orientation { get; set; }
        public NodeList<DashboardLayoutNode> ChildNodes { get; } = new NodeList<DashboardLayoutNode>();
    }

    public class Dashboard
    {
        public DashboardTitle Title { get; } = new DashboardTitle();
        public List<DashboardItem> Items { get; } = new List<DashboardItem>();
        public List<DashboardItemGroup> Groups { get; } = new List<DashboardItemGroup>();
        public List<DashboardParameter> Parameters { get; } = new List<DashboardParameter>();
        public DashboardLayoutGroup LayoutRoot { get; set; }
    }

    public class DashboardExcelDataSource : ExcelDataSource { }
}

namespace DevExpress.DataAccess.Excel
{
    public class ExcelSettingsBase { }
    public class ExcelWorksheetSettings : ExcelSettingsBase
    {
        public ExcelWorksheetSettings(string worksheetName) { WorksheetName = worksheetName; }
        public string WorksheetName { get; }
    }
    public class ExcelSourceOptions
    {
        public ExcelSourceOptions(ExcelSettingsBase settings) { ImportSettings = settings; }
        public ExcelSettingsBase ImportSettings { get; }
    }
    public class ExcelDataSource
    {
        public string FileName { get; set; }
        /// <summary>
        /// The worksheet named in these options is never read here, whereas DevExpress loads that
        /// sheet's rows into the data source.
        /// </summary>
        public ExcelSourceOptions SourceOptions { get; set; }
        // The workbook is only checked for presence; its cells are not read.
        public void Fill()
        {
            if (!File.Exists(FileName)) throw new FileNotFoundException(FileName);
        }
    }
}

namespace DevExpress.DashboardWpf
{
    using DevExpress.DashboardCommon;

    public class CustomPaletteEventArgs : EventArgs
    {
        public List<System.Windows.Media.Color> Palette { get; set; } = new List<System.Windows.Media.Color>();
    }
    public delegate void CustomPaletteEventHandler(object sender, CustomPaletteEventArgs e);

    public class DashboardControl : Control
    {
        public Dashboard Dashboard { get; set; }
        /// <summary>
        /// Nothing in this stub raises the event, so a handler's palette is never used. DevExpress
        /// raises it when it colours the dashboard items, letting the handler supply the colours.
        /// </summary>
        public event CustomPaletteEventHandler CustomPalette;
    }
}
