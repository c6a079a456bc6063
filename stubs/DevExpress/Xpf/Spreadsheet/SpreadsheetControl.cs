// Stand-in for DevExpress (no maker source): spreadsheet control; documents are opened by path only, nothing is shown.
using System.IO;
using System.Windows.Controls;
using DevExpress.Spreadsheet;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xlsx, Xlsm, Xls, Csv }
}

namespace DevExpress.Xpf.Spreadsheet
{
    public class SpreadsheetControl : Control
    {
        public string DocumentPath { get; private set; }
        public DocumentFormat DocumentFormat { get; private set; }

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException(fileName);
            DocumentPath = fileName;
            DocumentFormat = format;
        }
    }
}
