// Stand-in for DevExpress (no maker source): chart object model (diagram, series, labels) kept as data; nothing is drawn.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }

    public class ChartControl : Control
    {
        public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register(nameof(Diagram), typeof(Diagram), typeof(ChartControl));
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register(nameof(DataSource), typeof(object), typeof(ChartControl));
        public Diagram Diagram { get => (Diagram)GetValue(DiagramProperty); set => SetValue(DiagramProperty, value); }
        public object DataSource { get => GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public ObservableCollection<Title> Titles { get; } = new ObservableCollection<Title>();
        /// <summary>
        /// Declared but never raised anywhere in this stub, so handlers never run; DevExpress
        /// raises it for each series point while drawing the chart.
        /// </summary>
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        /// <summary>
        /// Always throws NotSupportedException and writes nothing to the stream, unlike DevExpress,
        /// which renders the chart image into it.
        /// </summary>
        public void ExportToImage(Stream stream, DevExpress.XtraPrinting.ImageExportOptions options) => throw new NotSupportedException("Chart images are not available in this build.");
    }

    public class Diagram : FrameworkElement
    {
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();
    }

    public class SimpleDiagram2D : Diagram { }

    public class Range
    {
        public bool AutoSideMargins { get; set; } = true;
        public object MinValue { get; private set; }
        public object MaxValue { get; private set; }
        public void SetMinMaxValues(object min, object max) { MinValue = min; MaxValue = max; }
    }

    public class AxisLabel
    {
        public double Angle { get; set; }
        public bool Staggered { get; set; }
    }

    public class AxisX2D
    {
        public Range VisualRange { get; } = new Range();
        public Range WholeRange { get; } = new Range();
        public AxisLabel Label { get; } = new AxisLabel();
        public bool TickmarksMinorVisible { get; set; } = true;
    }

    public class XYDiagram2D : Diagram
    {
        public AxisX2D AxisX { get; } = new AxisX2D();
        public bool EnableAxisXNavigation { get; set; }
    }

    public class Title : DependencyObject
    {
        public object Content { get; set; }
        public double FontSize { get; set; }
    }

    public class SeriesLabel : DependencyObject
    {
        public string TextPattern { get; set; }
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, double value) { Argument = argument; Value = value; }
        public object Argument { get; }
        public double Value { get; }
    }

    public class Series : DependencyObject
    {
        public string DisplayName { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public SeriesLabel Label { get; set; }
        public bool LabelsVisibility { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public bool ColorEach { get; set; }
        public string LegendTextPattern { get; set; }
        public ObservableCollection<Title> Titles { get; } = new ObservableCollection<Title>();
        public ObservableCollection<SeriesPoint> Points { get; } = new ObservableCollection<SeriesPoint>();
    }

    public class BarSideBySideSeries2D : Series { }
    public class LineSeries2D : Series { public bool MarkerVisible { get; set; } = true; }
    public class PieSeries2D : Series { public double HoleRadiusPercent { get; set; } }

    public class DrawOptions { public Color Color { get; set; } }

    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions options) { Series = series; SeriesPoint = point; DrawOptions = options; }
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public DrawOptions DrawOptions { get; }
    }
    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);
}
