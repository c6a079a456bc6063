using DevExpress.Xpf.Grid;
using FI_TransDesigner.TransData;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// A struct, so the handler added in AddContextMenuToGrid is bound to the copy it was called
    /// on; reassigning _erpContextMenu on another copy does not change the menu the handler shows.
    /// </summary>
    public struct FERPHelper
    {
        private ContextMenu _erpContextMenu;
        public void AddContextMenuToGrid(BFD bfd, ContextMenu erpContextMenu)
        {
            _erpContextMenu = erpContextMenu;
            if (bfd.DevExpGrid)
            {
                if (bfd.DevExpGC is TransDevExpGridControl grid)
                {
                    grid.PreviewMouseRightButtonDown += Gc_PreviewMouseRightButtonDown;
                    TableView tableView = grid.View as TableView;
                }
            }
        }
        /// <summary>
        /// Shows the menu only when the clicked column's field, or the part before the first dot in
        /// a dotted path such as "Barcodes.Code", is exactly "Barcodes" and a row is clicked; any
        /// other column collapses it.
        /// </summary>
        private void Gc_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridControl gc = sender as GridControl;
            if (gc != null && gc.View is TableView tv)
            {
                // The clicked cell is found by hit test, since focus has not moved yet.
                TableViewHitInfo hitInfo = tv.CalcHitInfo(e.OriginalSource as DependencyObject);
                object clickedItem = gc.GetRow(hitInfo.RowHandle);
                GridColumn gcColumn = hitInfo.Column as GridColumn;
                string fieldname = string.Empty;
                if (gcColumn != null)
                {
                    var temp = gcColumn.FieldName.Split('.');
                    if (temp != null && temp.Count() > 1)
                    {
                        fieldname = temp[0];
                    }
                    else
                    {
                        fieldname = gcColumn.FieldName;
                    }
                    if (fieldname.Equals("Barcodes"))
                    {
                        if (clickedItem != null)
                        {
                            gc.ContextMenu = _erpContextMenu;
                            // The clicked row goes into Tag so menu commands can tell which row
                            // was right-clicked.
                            gc.ContextMenu.Tag = clickedItem;
                            gc.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        if (gc.ContextMenu != null)
                        {
                            gc.ContextMenu.Visibility = Visibility.Collapsed;
                        }
                    }

                }
            }
        }
    }
}
