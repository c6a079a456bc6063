// Stand-in for DevExpress (no maker source): PDF viewer holding its document source; PDF pages are not rendered.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.PdfViewer
{
    public class PdfViewerControl : Control
    {
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(nameof(DocumentSource), typeof(object), typeof(PdfViewerControl));
        public object DocumentSource { get => GetValue(DocumentSourceProperty); set => SetValue(DocumentSourceProperty, value); }
        public void OpenDocument(string filePath) => DocumentSource = filePath;
    }
}
