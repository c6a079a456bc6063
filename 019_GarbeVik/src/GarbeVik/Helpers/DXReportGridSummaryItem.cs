/*
 * A GridSummaryItem subclass that adds no behaviour of its own.
 */
using DevExpress.Xpf.Grid;

namespace GarbeVik.Helpers
{
    public class DXReportGridSummaryItem : GridSummaryItem
    {
        public DXReportGridSummaryItem()
        {
        }
    }
}
