/*
 * Extends the WPF DataGrid with a ready-made context menu of four items (Body Properties, Add
 * Formula Column, Add FI Column and a collapsed Delete) and its own PrintableBodyPropertiesData,
 * all exposed as public fields for other code to wire up. It also hooks column reordering. The
 * start of a drag records the dragged column's display index, and after that each display-index
 * change reassigns the index of the column found at the new position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxneTor
{
    public class PrintableDataGrid:DataGrid
    {
        public ContextMenu bodyPropertiesContextMenu;
        public MenuItem bodyPropertiesMenu ;
        public MenuItem bodydeleteMenu;
        public MenuItem addFormulaColumnMenu;
        public MenuItem addFIColumnMenu;
        public PrintableBodyPropertiesData _propertiesData;
        /// <summary>
        /// -1 means no reorder has started yet. ColumnReordering sets it, and nothing in this class
        /// resets it.
        /// </summary>
        int currentDisplayIndex = -1;
        public PrintableDataGrid()
        {
            _propertiesData = new PrintableBodyPropertiesData();

            bodyPropertiesContextMenu = new ContextMenu();
            bodyPropertiesMenu = new MenuItem();
            bodyPropertiesMenu.Name = "BodyProperties";
            bodyPropertiesMenu.Header = "Body Properties";
            addFormulaColumnMenu = new MenuItem();
            addFormulaColumnMenu.Name = "AddFormulaColumn";
            addFormulaColumnMenu.Header = "Add Formula Column";
            addFIColumnMenu = new MenuItem();
            addFIColumnMenu.Name = "AddFIColumn";
            addFIColumnMenu.Header = "Add FI Column";
            bodydeleteMenu = new MenuItem();
            bodydeleteMenu.Name = "Delete";
            bodydeleteMenu.Header = "Delete";
            // Delete is created collapsed, so it is not shown until its Visibility is changed.
            bodydeleteMenu.Visibility = System.Windows.Visibility.Collapsed;

            bodyPropertiesContextMenu.Items.Add(bodyPropertiesMenu);
            bodyPropertiesContextMenu.Items.Add(addFormulaColumnMenu);
            bodyPropertiesContextMenu.Items.Add(addFIColumnMenu);
            bodyPropertiesContextMenu.Items.Add(bodydeleteMenu);
            // Tag points back at the grid so that a menu handler can find which grid the menu
            // belongs to.
            bodyPropertiesContextMenu.Tag = this;
            this.ContextMenu = bodyPropertiesContextMenu;
            this.ContextMenu.Background = Brushes.LightYellow;
            ColumnReordering += PrintableDataGrid_ColumnReordering;
            ColumnDisplayIndexChanged += PrintableDataGrid_ColumnDisplayIndexChanged ;
        }

        private void PrintableDataGrid_ColumnReordering(object sender, System.Windows.Controls.DataGridColumnReorderingEventArgs e)
        {
            currentDisplayIndex = e.Column.DisplayIndex;
        }

        private void PrintableDataGrid_ColumnDisplayIndexChanged(object sender, System.Windows.Controls.DataGridColumnEventArgs e)
        {
            // Once any drag has started this check always passes, so the step below runs on every
            // later display-index change.
            if ( currentDisplayIndex > -1)
            {
                ColumnFromDisplayIndex(e.Column.DisplayIndex).DisplayIndex = e.Column.DisplayIndex;
            }
        }
    }
}
