/*
 * A report table view with fixed display defaults: total and group summaries aligned by column, an
 * auto-filter row, even-row shading and per-pixel scrolling.
 */
using DevExpress.Xpf.Grid;

namespace GarbeVik.Helpers
{
    public class DXReportTableView : TableView
    {
        /// <summary>
        /// Raised whenever the grid hides a cell editor, that is, when editing of a cell ends; the
        /// HiddenEditor arguments are passed through unchanged.
        /// </summary>
        public event GridColumnEditorEventHandler GridColumnLostKeyBoardFocusEvent;

        public DXReportTableView()
        {
            HiddenEditor += DevExpTableView_HiddenEditor;
            AllowPerPixelScrolling = true;
            ShowTotalSummary = true;
            AllowChangeColumnParent = true;
            ShowGroupedColumns = true;
            GroupSummaryDisplayMode = GroupSummaryDisplayMode.AlignByColumns;
            ShowAutoFilterRow = true;
            UseEvenRowBackground = true;
        }

        private void DevExpTableView_HiddenEditor(object sender, EditorEventArgs e)
        {
            if (sender != null)
            {
                // Checked so that closing an editor with no subscriber does not throw.
                if (GridColumnLostKeyBoardFocusEvent != null)
                    GridColumnLostKeyBoardFocusEvent(sender, e);
            }
        }

        public delegate void GridColumnEditorEventHandler(object sender, EditorEventArgs e);
    }

}
