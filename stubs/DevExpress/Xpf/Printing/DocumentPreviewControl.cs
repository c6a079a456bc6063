// Stand-in for DevExpress (no maker source): document preview and printable links; documents are not rendered.
using System;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Printing
{
    /// <summary>
    /// Only settings are kept: CreateDocument does nothing, and printing or preview throws, where
    /// DevExpress builds, prints or previews the document.
    /// </summary>
    public class DocumentPreviewControl : Control
    {
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(nameof(DocumentSource), typeof(object), typeof(DocumentPreviewControl));
        public object DocumentSource { get => GetValue(DocumentSourceProperty); set => SetValue(DocumentSourceProperty, value); }
    }

    public class PrintableControlLink
    {
        public PrintableControlLink(object printable) { Printable = printable; }
        public object Printable { get; }
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public Margins Margins { get; set; }
        public DataTemplate ReportHeaderTemplate { get; set; }
        public object ReportHeaderData { get; set; }
        public void CreateDocument() { }
        public void PrintDirect() => throw new NotSupportedException("Printing is not available in this build.");
        public void ShowPrintPreviewDialog(Window owner) => throw new NotSupportedException("Print preview is not available in this build.");
    }
}
