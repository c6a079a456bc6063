/*
 * Extends the DevExpress grid table view so that each time a cell editor is hidden, the view
 * re-raises that moment through its own GridColumnLostKeyBoardFocusEvent, passing the original
 * sender and editor arguments; the summary item subclass adds nothing to its base.
 */
using System;

namespace FI_TransDesigner.Helpers
{
    public class DevExpTableView : DevExpress.Xpf.Grid.TableView
    {
        public DevExpTableView()
        {
            this.HiddenEditor += new DevExpress.Xpf.Grid.EditorEventHandler(DevExpTableView_HiddenEditor);
        }
        private void DevExpTableView_HiddenEditor(object sender, DevExpress.Xpf.Grid.EditorEventArgs e)
        {
            if (sender != null)
            {
                // Copying the event to a local first means a handler removed between the null
                // check and the call cannot cause a null invocation.
                GridColumnEditorEventHandler _gridColumnLostKeyBoardFocusEvent = GridColumnLostKeyBoardFocusEvent;
                if (_gridColumnLostKeyBoardFocusEvent != null)
                {
                    _gridColumnLostKeyBoardFocusEvent(sender, e);
                }
            }
        }

        public delegate void GridColumnEditorEventHandler(Object sender, DevExpress.Xpf.Grid.EditorEventArgs e);
        public event GridColumnEditorEventHandler GridColumnLostKeyBoardFocusEvent;
    }

    public class DevExpGridSummaryItem : DevExpress.Xpf.Grid.GridSummaryItem
    {

    }
}
