/*
 * User control that shows a PDF in a DevExpress viewer, loaded either from a file path or from a
 * stream.
 */
using System;
using System.IO;
using System.Windows.Controls;

namespace TeltaZa.Helpers
{
    public class InfinityCreatorHelpBtnWindow : UserControl
    {
        /// <summary>
        /// Leaves the control with no content.
        /// </summary>
        public InfinityCreatorHelpBtnWindow()
        {

        }
        public InfinityCreatorHelpBtnWindow(string filePath)
        {
            // Any exception while creating the viewer or opening the file is caught, and the
            // control is left without content.
            try
            {
                DevExpress.Xpf.PdfViewer.PdfViewerControl pdfViewerCntrl = new DevExpress.Xpf.PdfViewer.PdfViewerControl();
                pdfViewerCntrl.OpenDocument(filePath);
                this.Content = pdfViewerCntrl;
            }
            catch (Exception)
            {

            }
        }
        public InfinityCreatorHelpBtnWindow(Stream stream)
        {
            try
            {
                DevExpress.Xpf.PdfViewer.PdfViewerControl pdfViewerCntrl = new DevExpress.Xpf.PdfViewer.PdfViewerControl();
                // The stream is handed to the viewer as its document source, and nothing here
                // disposes it.
                pdfViewerCntrl.DocumentSource = stream;
                this.Content = pdfViewerCntrl;
            }
            catch (Exception)
            {

            }
        }
    }
}
