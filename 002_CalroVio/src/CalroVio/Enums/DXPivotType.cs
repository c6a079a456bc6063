/*
 * Names the four field areas of a pivot grid (rows, columns, filters and summaries) as 0 to 3.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum DXPivotType
    {
        [Description("Row Fields")]
        RowFields = 0,
        [Description("Column Fields")]
        ColumnFields = 1,
        [Description("Filter Fields")]
        FilterFields = 2,
        [Description("Summary Fields")]
        SummaryFields = 3
    }
}
