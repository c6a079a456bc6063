// Stand-in for the Excel object model's Sheets collection: the worksheets of a ClosedXML workbook.
using System;
using System.Collections;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : IEnumerable
    {
        private readonly _Workbook workbook;
        private IXLWorksheet active;

        internal Sheets(_Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>The sheet at a 1-based position, or the sheet of that name.</summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Worksheet this[object Index] => new Worksheet(workbook, Find(Index));

        public object get_Item(object Index) => this[Index];

        internal Worksheet Active => new Worksheet(workbook, active != null && workbook.Book.Worksheets.Contains(active) ? active : workbook.Book.Worksheets.First());

        /// <summary>Adds a new sheet after <paramref name="After"/>, before <paramref name="Before"/>, or before the active sheet; it becomes the active sheet.</summary>
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int position;
            if (After is _Worksheet after)
                position = after.Sheet.Position + 1;
            else if (Before is _Worksheet before)
                position = before.Sheet.Position;
            else
                position = Active.Sheet.Position;

            int number = workbook.Book.Worksheets.Count + 1;
            while (workbook.Book.Worksheets.Contains("Sheet" + number))
                number++;
            active = workbook.Book.Worksheets.Add("Sheet" + number, position);
            return new Worksheet(workbook, active);
        }

        public IEnumerator GetEnumerator()
        {
            return workbook.Book.Worksheets.Select(sheet => new Worksheet(workbook, sheet)).ToList().GetEnumerator();
        }

        private IXLWorksheet Find(object index)
        {
            if (index is string name)
                return workbook.Book.Worksheet(name);
            return workbook.Book.Worksheet(Convert.ToInt32(index));
        }
    }
}
