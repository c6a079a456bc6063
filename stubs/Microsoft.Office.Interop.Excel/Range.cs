// Stand-in for the Excel object model's Range: a block of cells of a ClosedXML worksheet (rows r1..r2,
// columns c1..c2, 1-based). Values, number formats, fonts, fills, borders, alignment and merging are
// written to the ClosedXML cells.
using System;
using System.Globalization;
using System.Reflection;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    internal enum RangeMode { Cells, Rows, Columns }

    public class Range
    {
        private const int MaxRows = 1048576;
        private const int MaxColumns = 16384;

        internal readonly IXLWorksheet Sheet;
        internal readonly int Row1, Column1, Row2, Column2;
        private readonly RangeMode mode;

        internal Range(IXLWorksheet sheet, int row1, int column1, int row2, int column2, RangeMode mode)
        {
            Sheet = sheet;
            Row1 = row1;
            Column1 = column1;
            Row2 = row2;
            Column2 = column2;
            this.mode = mode;
        }

        internal static Range Whole(IXLWorksheet sheet, RangeMode mode) => new Range(sheet, 1, 1, MaxRows, MaxColumns, mode);

        internal static Range Of(IXLRange range) => new Range(range.Worksheet,
            range.RangeAddress.FirstAddress.RowNumber, range.RangeAddress.FirstAddress.ColumnNumber,
            range.RangeAddress.LastAddress.RowNumber, range.RangeAddress.LastAddress.ColumnNumber, RangeMode.Cells);

        private IXLRange Block => Sheet.Range(Row1, Column1, Row2, Column2);
        private int RowCount => Row2 - Row1 + 1;
        private int ColumnCount => Column2 - Column1 + 1;

        /// <summary>
        /// [row, column] is one cell relative to the range's top-left; [n] is the n-th row, column or cell;
        /// an address ("B2", "A1:C3") is taken relative to the top-left; two ranges or addresses give the block
        /// that spans both.
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                bool single = ColumnIndex == null || ColumnIndex is Missing;
                if (RowIndex is string || RowIndex is Range)
                    return single ? Resolve(RowIndex) : Span(Resolve(RowIndex), Resolve(ColumnIndex));
                int index = Convert.ToInt32(RowIndex);
                if (!single)
                {
                    int row = Row1 + index - 1, column = Column1 + Convert.ToInt32(ColumnIndex) - 1;
                    return new Range(Sheet, row, column, row, column, RangeMode.Cells);
                }
                switch (mode)
                {
                    case RangeMode.Rows:
                        return new Range(Sheet, Row1 + index - 1, Column1, Row1 + index - 1, Column2, RangeMode.Rows);
                    case RangeMode.Columns:
                        return new Range(Sheet, Row1, Column1 + index - 1, Row2, Column1 + index - 1, RangeMode.Columns);
                    default:
                        int r = Row1 + (index - 1) / ColumnCount, c = Column1 + (index - 1) % ColumnCount;
                        return new Range(Sheet, r, c, r, c, RangeMode.Cells);
                }
            }
        }

        public Range Cells => new Range(Sheet, Row1, Column1, Row2, Column2, RangeMode.Cells);
        public Range Rows => new Range(Sheet, Row1, Column1, Row2, Column2, RangeMode.Rows);
        public Range Columns => new Range(Sheet, Row1, Column1, Row2, Column2, RangeMode.Columns);

        /// <summary>The number of cells, or of rows or columns for Rows/Columns.</summary>
        public int Count => mode == RangeMode.Rows ? RowCount : mode == RangeMode.Columns ? ColumnCount : RowCount * ColumnCount;

        /// <summary>Resize[rows, columns]: the block of that size from the same top-left cell.</summary>
        public ResizeAccessor Resize => new ResizeAccessor(this);

        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            int rows = RowSize == null || RowSize is Missing ? RowCount : Convert.ToInt32(RowSize);
            int columns = ColumnSize == null || ColumnSize is Missing ? ColumnCount : Convert.ToInt32(ColumnSize);
            if (rows < 1 || columns < 1)
                throw new ArgumentOutOfRangeException(nameof(RowSize), "A range needs at least one row and one column.");
            return new Range(Sheet, Row1, Column1, Row1 + rows - 1, Column1 + columns - 1, RangeMode.Cells);
        }

        /// <summary>One cell's value, or a 1-based [rows, columns] array for several cells. Set: an array fills the block from its top-left, a single value goes to every cell.</summary>
        public object Value
        {
            get => Read(false);
            set => Write(value);
        }

        /// <summary>As Value, with dates given as serial numbers.</summary>
        public object Value2
        {
            get => Read(true);
            set => Write(value);
        }

        /// <summary>
        /// RangeValueDataType is ignored and the value is written as by Value, whereas Excel uses
        /// it to choose the kind of data being set.
        /// </summary>
        public void set_Value(object RangeValueDataType, object value) => Write(value);

        public object NumberFormat
        {
            // Only the top-left cell's format is read, so a block with mixed formats still gives
            // one format string, where Excel returns null.
            get => Sheet.Cell(Row1, Column1).Style.NumberFormat.Format;
            set => Block.Style.NumberFormat.Format = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public object NumberFormatLocal
        {
            // Reads and writes the same invariant format codes as NumberFormat, whereas Excel
            // takes and gives NumberFormatLocal in the user's locale.
            get => NumberFormat;
            set => NumberFormat = value;
        }

        public object HorizontalAlignment
        {
            get => Block.Style.Alignment.Horizontal;
            // Every value other than center, such as left or right, sets general alignment,
            // whereas Excel applies each XlHAlign value as given.
            set => Block.Style.Alignment.Horizontal = IsCenter(value) ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.General;
        }

        public object VerticalAlignment
        {
            get => Block.Style.Alignment.Vertical;
            // Every value other than center, such as top, sets bottom alignment, whereas Excel
            // applies each vertical alignment as given.
            set => Block.Style.Alignment.Vertical = IsCenter(value) ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
        }

        public object MergeCells
        {
            // Only the top-left cell is checked, so a partly merged block reads by that one cell,
            // where Excel returns null.
            get => Sheet.Cell(Row1, Column1).IsMerged();
            set
            {
                if (Convert.ToBoolean(value))
                    Block.Merge();
                else
                    Block.Unmerge();
            }
        }

        public Font Font => new Font(Block.Style.Font);
        public Interior Interior => new Interior(Block.Style.Fill);
        public Borders Borders => new Borders(Block.Style.Border);

        public void ClearContents()
        {
            Block.Clear(XLClearOptions.Contents);
        }

        /// <summary>Fits the widths of the columns (or heights of the rows) to their contents.</summary>
        public void AutoFit()
        {
            if (mode == RangeMode.Rows)
                Sheet.Rows(Row1, Row2).AdjustToContents();
            else
                Sheet.Columns(Column1, Column2).AdjustToContents(Row1, Row2);
        }

        private Range Resolve(object reference)
        {
            if (reference is Range range)
                return range;
            IXLRangeAddress address = Sheet.Range(Convert.ToString(reference)).RangeAddress;
            return new Range(Sheet,
                Row1 + address.FirstAddress.RowNumber - 1, Column1 + address.FirstAddress.ColumnNumber - 1,
                Row1 + address.LastAddress.RowNumber - 1, Column1 + address.LastAddress.ColumnNumber - 1, RangeMode.Cells);
        }

        private Range Span(Range a, Range b) => new Range(Sheet,
            Math.Min(a.Row1, b.Row1), Math.Min(a.Column1, b.Column1), Math.Max(a.Row2, b.Row2), Math.Max(a.Column2, b.Column2), RangeMode.Cells);

        private static bool IsCenter(object value) => value != null && Convert.ToInt32(value) == (int)XlHAlign.xlHAlignCenter;

        private object Read(bool serialDates)
        {
            if (RowCount == 1 && ColumnCount == 1)
                return CellValue(Sheet.Cell(Row1, Column1), serialDates);
            var values = (object[,])Array.CreateInstance(typeof(object), new[] { RowCount, ColumnCount }, new[] { 1, 1 });
            for (int r = 1; r <= RowCount; r++)
                for (int c = 1; c <= ColumnCount; c++)
                    values[r, c] = CellValue(Sheet.Cell(Row1 + r - 1, Column1 + c - 1), serialDates);
            return values;
        }

        private void Write(object value)
        {
            if (value is Array array && array.Rank == 2)
            {
                // Cells past the end of a smaller array keep their old contents, whereas Excel
                // fills them with #N/A.
                int rows = Math.Min(RowCount, array.GetLength(0)), columns = Math.Min(ColumnCount, array.GetLength(1));
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        SetCell(Sheet.Cell(Row1 + r, Column1 + c), array.GetValue(array.GetLowerBound(0) + r, array.GetLowerBound(1) + c));
                return;
            }
            if (value is Array row && row.Rank == 1)
            {
                for (int c = 0; c < Math.Min(ColumnCount, row.Length); c++)
                    for (int r = 0; r < RowCount; r++)
                        SetCell(Sheet.Cell(Row1 + r, Column1 + c), row.GetValue(row.GetLowerBound(0) + c));
                return;
            }
            foreach (IXLCell cell in Block.Cells(false))
                SetCell(cell, value);
        }

        private static object CellValue(IXLCell cell, bool serialDates)
        {
            XLCellValue value = cell.Value;
            switch (value.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return value.GetBoolean();
                case XLDataType.Number: return value.GetNumber();
                case XLDataType.Text: return value.GetText();
                case XLDataType.DateTime: return serialDates ? (object)value.GetUnifiedNumber() : value.GetDateTime();
                case XLDataType.TimeSpan: return value.GetUnifiedNumber();
                default: return value.ToString();
            }
        }

        /// <summary>Writes a value as Excel takes it: text that reads as a number becomes a number unless the cell is formatted as text ("@"), and text starting with "=" is a formula.</summary>
        private static void SetCell(IXLCell cell, object value)
        {
            switch (value)
            {
                case null:
                case Missing _:
                case DBNull _:
                    cell.Value = Blank.Value;
                    break;
                case bool b:
                    cell.Value = b;
                    break;
                case DateTime d:
                    cell.Value = d;
                    break;
                case string s when s.StartsWith("=") && s.Length > 1:
                    cell.FormulaA1 = s.Substring(1);
                    break;
                case string s when cell.Style.NumberFormat.Format != "@" && double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double number):
                    cell.Value = number;
                    break;
                case string s:
                    cell.Value = s;
                    break;
                case IConvertible n when n.GetTypeCode() >= TypeCode.SByte && n.GetTypeCode() <= TypeCode.Decimal:
                    cell.Value = Convert.ToDouble(n, CultureInfo.InvariantCulture);
                    break;
                default:
                    cell.Value = Convert.ToString(value, CultureInfo.CurrentCulture);
                    break;
            }
        }
    }

    /// <summary>The Resize[rows, columns] accessor of a Range.</summary>
    public class ResizeAccessor
    {
        private readonly Range range;

        internal ResizeAccessor(Range range)
        {
            this.range = range;
        }

        public Range this[object RowSize = null, object ColumnSize = null] => range.get_Resize(RowSize, ColumnSize);
    }
}
