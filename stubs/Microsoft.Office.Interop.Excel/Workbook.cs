// Stand-in for the Excel object model's _Workbook/Workbook: a ClosedXML workbook, saved as .xlsx by Save/SaveAs.
using System;
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Workbook
    {
        private readonly Application application;
        private string path;

        internal _Workbook(Application application, XLWorkbook book, string path)
        {
            this.application = application;
            Book = book;
            this.path = path;
            Worksheets = new Sheets(this);
        }

        internal XLWorkbook Book { get; private set; }

        public Sheets Worksheets { get; }
        public Sheets Sheets => Worksheets;

        /// <summary>Saves to the file the workbook came from, or as Book1.xlsx in the default folder for a new one.</summary>
        public void Save()
        {
            if (path == null)
                path = application.ResolvePath("Book1.xlsx");
            Book.SaveAs(path);
        }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = default,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            path = application.ResolvePath(Convert.ToString(Filename));
            Book.SaveAs(path);
        }

        /// <summary>Closes the workbook, saving it first when saveChanges is true.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (Book == null)
                return;
            if (SaveChanges is bool save && save)
            {
                if (Filename is string name)
                    SaveAs(name);
                else
                    Save();
            }
            Book.Dispose();
            Book = null;
            application.Workbooks.Remove((Workbook)this);
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(Application application, XLWorkbook book, string path) : base(application, book, path) { }
    }
}
