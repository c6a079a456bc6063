using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Interaction logic for ReportDevExpChartNew.xaml
    /// </summary>
    public partial class ReportDevExpChartNew : Grid
    {
        public ReportDevExpChartNew()
        {
            InitializeComponent();
        }

        private RenderTargetBitmap RenderFullLegend(StackPanel splegend)
        {
            // Measure the legend
            splegend.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Measuring with unbounded space lets the panel take its full natural height instead
            // of being clipped to a page, and arranging at that size gives it real actual
            // dimensions for rendering.
            splegend.Arrange(new Rect(splegend.DesiredSize));
            splegend.UpdateLayout();

            int legendWidth = (int)splegend.ActualWidth;
            // Casting to int drops fractional sizes, so a panel under one unit in either direction
            // ends up at zero and is skipped below.
            int legendHeight = (int)splegend.DesiredSize.Height;
            // An empty legend has no size and cannot be rendered to a bitmap.
            if (legendWidth <= 0 || legendHeight <= 0)
                return null;

            // Rendering at 96 DPI makes one pixel equal one layout unit, so the bitmap's pixel
            // height matches the legend's layout height used for slicing.
            RenderTargetBitmap rtb = new RenderTargetBitmap(legendWidth, legendHeight, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(splegend);
            return rtb;
        }

        /// <summary>
        /// Builds one document in list order, where each entry contributes one chart page followed
        /// by as many legend pages as its legend needs.
        /// </summary>
        public FixedDocument CreateFixedDocument(Size pageSize, List<PieChartData> list)
        {
            FixedDocument document = new FixedDocument();

            foreach (var chart in list)
            {
                document.Pages.Add(CreateChartPage(pageSize, chart.chartctrl));
                // The width cap must be set before the legend is rendered, since rendering
                // measures the panel; it stays set on the caller's panel afterwards.
                chart.splegend.MaxWidth= 350;
                AddLegendPages(document, pageSize, chart.splegend);
            }
            return document;
        }

        private PageContent CreateChartPage(Size pageSize, DevExpress.Xpf.Charts.ChartControl chctl)
        {
            // Subtracting 80 leaves room for the 40-unit margin on each side of the image, so for
            // A4 (793 x 1122) the chart is exported at 713 x 1042.
            int chartWidth = (int)(pageSize.Width - 80);
            int chartHeight = (int)(pageSize.Height - 80);

            FixedPage fixedPage = new FixedPage
            {
                Width = pageSize.Width,
                Height = pageSize.Height
            };

            System.Windows.Controls.Image chartImage = new System.Windows.Controls.Image
            {
                Source = ExportChartToImage(chartWidth, chartHeight, chctl),
                Stretch = Stretch.Uniform,
                Margin = new Thickness(40)
            };

            fixedPage.Children.Add(chartImage);
            PageContent pageContent = new PageContent();
            ((System.Windows.Markup.IAddChild)pageContent).AddChild(fixedPage);
            return pageContent;
        }

        /// <summary>
        /// Temporarily resizes the live chart control to the requested size, exports it as a
        /// 300-resolution PNG into memory, and decodes that into a frozen bitmap; the finally block
        /// puts the original size back even if the export throws.
        /// </summary>
        private BitmapSource ExportChartToImage(int width, int height, DevExpress.Xpf.Charts.ChartControl chctl)
        {
            var originalWidth = chctl.Width;
            var originalHeight = chctl.Height;

            chctl.Width = width;
            chctl.Height = height;

            try
            {
                using (var stream = new System.IO.MemoryStream())
                {
                    chctl.ExportToImage(stream, new DevExpress.XtraPrinting.ImageExportOptions
                    {
                        Format = System.Drawing.Imaging.ImageFormat.Png,
                        Resolution = 300
                    });

                    // The export leaves the stream positioned at its end, so it must be rewound or
                    // the decoder would read nothing.
                    stream.Position = 0;

                    // Create a completely independent BitmapImage
                    var image = new BitmapImage();
                    image.BeginInit();
                    // Loading on initialisation matters here because the stream is disposed when
                    // the using block ends, right after the image is returned.
                    image.CacheOption = BitmapCacheOption.OnLoad; // Forces immediate loading
                    image.StreamSource = stream;
                    image.EndInit();
                    image.Freeze(); // Make it cross-thread safe
                    return image;
                }
            }
            finally
            {
                chctl.Width = originalWidth;
                chctl.Height = originalHeight;
            }
        }

        private void AddLegendPages(FixedDocument document, Size pageSize, StackPanel splegend)
        {
            var legendBitmap = RenderFullLegend(splegend);
            if (legendBitmap == null)
                return;

            // Each legend page holds at most this many pixel rows; a 2500-pixel legend on A4
            // splits into slices of 1042, 1042 and 416, giving three pages.
            int maxContentHeight = (int)(pageSize.Height - 80);

            int offset = 0;

            while (offset < legendBitmap.PixelHeight)
            {
                // The last slice takes only the rows left over, so the crop rectangle never runs
                // past the bitmap's bottom edge.
                int sliceHeight = Math.Min(maxContentHeight, legendBitmap.PixelHeight - offset);

                // Crop a slice from the full bitmap
                var cropped = new CroppedBitmap(legendBitmap,
                    new Int32Rect(0, offset, legendBitmap.PixelWidth, sliceHeight));

                FixedPage fixedPage = new FixedPage
                {
                    Width = pageSize.Width,
                    Height = pageSize.Height
                };

                System.Windows.Controls.Image legendImage = new System.Windows.Controls.Image
                {
                    Source = cropped,
                    Stretch = Stretch.None,
                    Margin = new Thickness(40),
                    VerticalAlignment = VerticalAlignment.Top
                };

                fixedPage.Children.Add(legendImage);

                PageContent pageContent = new PageContent();
                ((System.Windows.Markup.IAddChild)pageContent).AddChild(fixedPage);
                document.Pages.Add(pageContent);

                offset += sliceHeight;
            }
        }

        public void PrintA4()
        {
            // Wraps this control's own chart and legend panel as a single entry so it can reuse
            // the list-based printing path.
            var lst = new List<PieChartData>();
            lst.Add(new PieChartData()
            {
                chartctrl = this.chartctrl,
                splegend=this.spcustomlegend
            });
            PrintA4Chart(lst);
        }
        public void PrintA4Chart(List<PieChartData> list)
        {
            PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
            {
                // 793 x 1122 layout units are A4 at 96 units per inch (210 x 297 mm is about 8.27
                // x 11.69 inches).
                var A4 = new Size(793, 1122);
                FixedDocument document = CreateFixedDocument(A4, list);
                printDialog.PrintDocument(document.DocumentPaginator, "Chart With Legend");
            }
        }

        public void ShowPrintPreview()
        {
            var lst = new List<PieChartData>();
            lst.Add(new PieChartData()
            {
                chartctrl = this.chartctrl,
                splegend = this.spcustomlegend
            });
            PrintPreviewA4Chart(lst);
        }
        public void PrintPreviewA4Chart(List<PieChartData> list)
        {            
            // Show preview window
            var A4 = new Size(793, 1122);
            // The whole document, including the chart exports, is built before the modal preview
            // window opens.
            var win = new PrintPreviewWindow(CreateFixedDocument(A4, list));
            win.ShowDialog();
        }
        public void ExportToPdf()
        {
            var lst = new List<PieChartData>();
            lst.Add(new PieChartData()
            {
                chartctrl = this.chartctrl,
                splegend = this.spcustomlegend
            });
            ExportPDF(lst);
        }
        /// <summary>
        /// Shows no dialog to the user; it points the print dialog at the local queue with this
        /// exact name and sends the document straight to it.
        /// </summary>
        public void ExportPDF(List<PieChartData> list)
        {
            var dialog = new PrintDialog();

            var printServer = new System.Printing.PrintServer();
            var pdfPrinter = new System.Printing.PrintQueue(printServer, "Microsoft Print to PDF");
            dialog.PrintQueue = pdfPrinter;

            var A4 = new Size(793, 1122);
            var document = CreateFixedDocument(A4, list);

            dialog.PrintDocument(document.DocumentPaginator, "ReportDevExpChartNew");
        }
    }
}
