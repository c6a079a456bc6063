/*
 * Supplies a running row number for an unbound "RNo" column of a report grid. Values written to
 * that column are kept per row handle in rnovalues and read back while the grid is grouped.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;

namespace GarbeVik.Helpers
{
    public class DXReportGridControl : GridControl
    {
        public int menuItemId;
        /// <summary>
        /// Maps a row handle to the last RNo value written for that row; it is read only while the
        /// grid is grouped.
        /// </summary>
        Dictionary<int, int> rnovalues = new Dictionary<int, int>();
        public DXReportGridControl()
        {
        }

        private void dgReport_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            DXReportGridControl dgReport = sender as DXReportGridControl;
            if (dgReport != null)
            {
                // On get, an ungrouped row is numbered by its visible position, e.g. visible index
                // 4 gives RNo 5. A grouped row reads its stored value plus one, so a row never
                // written gives 0 + 1 = 1.
                if (e.IsGetData && e.Column.FieldName == "RNo")
                {
                    if (dgReport.IsGrouped)
                    {
                        int val = 0;
                        dgReport.rnovalues.TryGetValue(dgReport.GetRowHandleByListIndex(e.ListSourceRowIndex), out val);
                        e.Value = val + 1;
                    }
                    else
                    {
                        e.Value = dgReport.GetRowVisibleIndexByHandle(dgReport.GetRowHandleByListIndex(e.ListSourceRowIndex)) + 1;
                    }
                }
                if (e.IsSetData && e.Column.FieldName == "RNo")
                {
                    // Remove comes before Add so that a second write for the same handle replaces
                    // the value instead of throwing on a duplicate key.
                    dgReport.rnovalues.Remove(dgReport.GetRowHandleByListIndex(e.ListSourceRowIndex));
                    dgReport.rnovalues.Add(dgReport.GetRowHandleByListIndex(e.ListSourceRowIndex), Convert.ToInt32(e.Value));
                }
            }
        }
    }
}
