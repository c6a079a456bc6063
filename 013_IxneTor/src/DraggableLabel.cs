/*
 * Base for draggable designer items: the constructor gives every instance a one-item "Delete"
 * context menu that raises DeleteContextMenu with the item as sender. It also creates the label
 * and group box that subclasses bind and place in Children.
 */
using System.Windows.Controls;

namespace IxneTor
{
    public class DraggableLabel : MyDraggablePanel
    {
        public Label label;
        public PrintableGroupBox groupBox;
        ContextMenu cntxtMenu = new ContextMenu();
        public event DeleteLabelContextMenuHandler DeleteContextMenu;

        public DraggableLabel()
        {
            MenuItem mi = new MenuItem();
            mi.Header = "Delete";
            mi.Click += new System.Windows.RoutedEventHandler(this.deleteMenu_Click);
            cntxtMenu.Items.Add(mi);
            this.ContextMenu = cntxtMenu;
            label = new Label();
            groupBox = new PrintableGroupBox();
        }

        private void deleteMenu_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no subscriber the click does nothing.
            if (DeleteContextMenu != null)
                DeleteContextMenu(this, e);
        }
    }
}
