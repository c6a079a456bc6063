// Stand-in for the Excel object model's Workbooks collection: opens and creates workbooks through ClosedXML.
using System.Collections;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks : IEnumerable
    {
        private readonly Application application;
        private readonly List<Workbook> open = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        internal Workbook Active => open.Count == 0 ? null : open[open.Count - 1];

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Only Filename is used; ReadOnly, Password, UpdateLinks and the other arguments are
            // ignored, whereas Excel honours them.
            string path = application.ResolvePath(Filename);
            var workbook = new Workbook(application, new XLWorkbook(path), path);
            open.Add(workbook);
            return workbook;
        }

        /// <summary>A new workbook holding one empty sheet, "Sheet1".</summary>
        public Workbook Add(object Template = null)
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            var workbook = new Workbook(application, book, null);
            open.Add(workbook);
            return workbook;
        }

        internal void Remove(Workbook workbook)
        {
            open.Remove(workbook);
        }

        internal void CloseAll()
        {
            foreach (Workbook workbook in open.ToArray())
                workbook.Close(false);
        }

        public IEnumerator GetEnumerator() => open.GetEnumerator();
    }
}
