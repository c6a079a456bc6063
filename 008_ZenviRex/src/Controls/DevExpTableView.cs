/*
 * Passes on the DevExpress table view's HiddenEditor notification, which the constructor
 * subscribes to for every instance, to subscribers of GridColumnLostKeyBoardFocusEvent.
 */
using DevExpress.Xpf.Grid;
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    public class DevExpTableView : TableView
    {
        public DevExpTableView()
        {
            HiddenEditor += DevExpTableView_HiddenEditor;
        }

        private void DevExpTableView_HiddenEditor(object sender, EditorEventArgs e)
        {

            if (sender != null)
            {
                // Subscribers get the original sender and editor arguments unchanged; with no
                // subscriber nothing happens.
                this.GridColumnLostKeyBoardFocusEvent?.Invoke(sender, e);
            }
        }

        public delegate void GridColumnEditorEventHandler(object sender, EditorEventArgs e);
        public event GridColumnEditorEventHandler GridColumnLostKeyBoardFocusEvent;
    }
}
