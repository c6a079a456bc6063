// Stand-in for DevExpress (no maker source): spreadsheet-export header cells and ranges, kept as data.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Export.Xl
{
    public enum XlHorizontalAlignment { General, Left, Center, Right, Fill, Justify }

    public class XlCellFont
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public double Size { get; set; } = 11;
        public Color Color { get; set; }
        public string Name { get; set; }
    }

    public class XlCellAlignment
    {
        public XlHorizontalAlignment HorizontalAlignment { get; set; }
        public bool WrapText { get; set; }
    }

    public class XlFormattingObject
    {
        public XlCellFont Font { get; set; }
        public XlCellAlignment Alignment { get; set; }
    }

    public class XlCellRange
    {
        public int FirstColumn { get; private set; }
        public int FirstRow { get; private set; }
        public int LastColumn { get; private set; }
        public int LastRow { get; private set; }
        public static XlCellRange FromLTRB(int left, int top, int right, int bottom) => new XlCellRange { FirstColumn = left, FirstRow = top, LastColumn = right, LastRow = bottom };
    }
}

namespace DevExpress.Export
{
    using DevExpress.Export.Xl;

    public class CellObject
    {
        public object Value { get; set; }
        public XlFormattingObject Formatting { get; set; }
    }

    public interface IExportContext
    {
        void AddRow(params CellObject[] cells);
        void MergeCells(XlCellRange range);
    }

    // The header rows and merged ranges a sheet-header handler adds.
    public class ExportContext : IExportContext
    {
        public List<CellObject[]> Rows { get; } = new List<CellObject[]>();
        public List<XlCellRange> MergedRanges { get; } = new List<XlCellRange>();
        /// <summary>
        /// The rows and ranges are only stored in these lists; nothing is written or merged. In
        /// DevExpress's export, these calls add the header row and merge the cells in the sheet
        /// being exported.
        /// </summary>
        public void AddRow(params CellObject[] cells) => Rows.Add(cells);
        public void MergeCells(XlCellRange range) => MergedRanges.Add(range);
    }

    public class ContextEventArgs : System.EventArgs
    {
        public ContextEventArgs(IExportContext context) { ExportContext = context; }
        public IExportContext ExportContext { get; }
    }

    public delegate void CustomizeSheetHeaderEventHandler(ContextEventArgs e);
}

namespace DevExpress.Printing.ExportHelpers { internal static class NamespaceAnchor { } }
namespace DevExpress.Xpf.Grid.Export { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraPrinting.Export { internal static class NamespaceAnchor { } }
