/*
 * Declares a chart control whose layout lives in its XAML and which exposes a public ScrollViewer
 * field for a legend. It also declares a fixed 900 by 700 window that shows a FixedDocument in a
 * DocumentViewer as a print preview.
 */
using DevExpress.Xpf.Charts;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Interaction logic for ReportDevExpChart.xaml
    /// </summary>
    public partial class ReportDevExpChart : ChartControl
    {
        public ScrollViewer customlegendsv;
        public ReportDevExpChart()
        {
            InitializeComponent();
        }
    }
    public class PrintPreviewWindow : Window
    {
        public PrintPreviewWindow(System.Windows.Documents.FixedDocument document)
        {
            Title = "Print Preview";
            Width = 900;
            Height = 700;
            DocumentViewer viewer = new DocumentViewer { Document = document };
            Content = viewer;
        }
    }
}
