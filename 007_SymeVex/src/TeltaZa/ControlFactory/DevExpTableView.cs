/*
 * A table view that passes DevExpress HiddenEditor notifications on as its own
 * GridColumnLostKeyBoardFocusEvent, with the same sender and arguments.
 */
using DevExpress.Xpf.Grid;

namespace TeltaZa.ControlFactory
{
    public class DevExpTableView : TableView
    {
        public DevExpTableView()
        {
            HiddenEditor += DevExpTableView_HiddenEditor;
        }

        public delegate void GridColumnEditorEventHandler(object sender, EditorEventArgs e);
        public event GridColumnEditorEventHandler GridColumnLostKeyBoardFocusEvent;

        void DevExpTableView_HiddenEditor(object sender, EditorEventArgs e)
        {
            if (sender != null)
            {
                // The delegate is copied first, so a handler removed between the null check and
                // the call cannot lead to a null invocation.
                GridColumnEditorEventHandler handler = GridColumnLostKeyBoardFocusEvent;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
        }
    }
}
