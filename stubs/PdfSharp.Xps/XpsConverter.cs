// Stand-in for PdfSharp.Xps's converter (no registry serves PdfSharp.Xps): a PDF renderer is not rebuilt here,
// so the conversion reports that it is not available; the callers then go on without the PDF.
using System;
using PdfSharp.Xps.XpsModel;

namespace PdfSharp.Xps
{
    public static class XpsConverter
    {
        public static void Convert(XpsDocument xpsDocument, string pdfFilename, int docIndex)
        {
            throw new NotSupportedException("XPS to PDF conversion is not available in this build.");
        }
    }
}
