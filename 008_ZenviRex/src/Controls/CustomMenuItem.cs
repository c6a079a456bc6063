/*
 * Menu item that forwards its click to one of two callback interfaces, chosen by the constructor.
 * An IMenuItem receives the clicked item, while an IFContextMenu receives the item plus the grid
 * held in the owning context menu's Tag. The name-only constructor wires no click handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    public class CustomMenuItem : MenuItem
    {
        IMenuItem _iMenuItem;
        public string address;
        public IFContextMenu _icontextMenu;
        public CustomMenuItem() : base()
        {

        }
        public CustomMenuItem(IMenuItem iMenuItem, string name)
        {
            this.address = string.Empty;
            this._iMenuItem = iMenuItem;
            // name feeds both Name and Header, so it must be a valid WPF element name; a caption
            // containing spaces makes the Name setter throw.
            this.Name = name;
            this.Header = name;
            this.Click += CustomMenuItem_Click;
        }
        public CustomMenuItem(IMenuItem iMenuItem) : base()
        {
            this._iMenuItem = iMenuItem;
            this.Click += CustomMenuItem_Click;
        }
        public CustomMenuItem(IFContextMenu ifTMenuItem, string name)
        {
            this.address = string.Empty;
            this._icontextMenu = ifTMenuItem;
            this.Name = name;
            this.Header = name;
            this.Click += FTCustomMenuItem_Click;
        }
        public CustomMenuItem(string name)
        {
            this.address = string.Empty;
            this.Name = name;
            this.Header = name;
        }

        void CustomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if(this._iMenuItem!=null)
                this._iMenuItem.MenuItemClickEvent(sender);
        }
        void FTCustomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            // Only items sitting directly in a ContextMenu whose Tag is a DevExpress GridControl
            // forward the click. A submenu item has a MenuItem parent and does nothing.
            if (menuItem.Parent != null && menuItem.Parent is ContextMenu)
            {
                ContextMenu contextMenu = menuItem.Parent as ContextMenu;
                if (contextMenu.Tag != null && contextMenu.Tag is DevExpress.Xpf.Grid.GridControl && this._icontextMenu != null)
                    this._icontextMenu.MenuItemClick(sender, contextMenu.Tag);
            }
        }
     
    }

   
}
