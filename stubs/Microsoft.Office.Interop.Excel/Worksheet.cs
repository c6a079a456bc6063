// Stand-in for the Excel object model's _Worksheet/Worksheet: a ClosedXML worksheet.
using System;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        private readonly _Workbook workbook;

        internal _Worksheet(_Workbook workbook, IXLWorksheet sheet)
        {
            this.workbook = workbook;
            Sheet = sheet;
        }

        internal IXLWorksheet Sheet { get; }

        public string Name
        {
            get => Sheet.Name;
            set => Sheet.Name = value;
        }

        /// <summary>All cells of the sheet; Cells[row, column] is one cell.</summary>
        public Range Cells => Range.Whole(Sheet, RangeMode.Cells);

        /// <summary>Range["A1:B2"], Range["A1", Missing] or Range[cell1, cell2].</summary>
        public Range Range => Range.Whole(Sheet, RangeMode.Cells);

        public Range Rows => Range.Whole(Sheet, RangeMode.Rows);

        public Range Columns => Range.Whole(Sheet, RangeMode.Columns);

        /// <summary>The block from the first to the last cell that holds a value or formula.</summary>
        public Range UsedRange
        {
            get
            {
                IXLRange used = Sheet.RangeUsed();
                return used == null ? new Range(Sheet, 1, 1, 1, 1, RangeMode.Cells) : Range.Of(used);
            }
        }

        public Range get_Range(object Cell1, object Cell2 = null) => Range[Cell1, Cell2];

        /// <summary>Saves the workbook that holds this sheet.</summary>
        public void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, object AddToMru = null, object TextCodepage = null,
            object TextVisualLayout = null, object Local = null)
        {
            workbook.SaveAs(Filename);
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(_Workbook workbook, IXLWorksheet sheet) : base(workbook, sheet) { }
    }
}
