/*
 * An image with a context menu holding Properties and Delete items. Delete raises
 * DeleteContextMenu with the image as sender. The Properties item is public, for a caller to
 * attach its handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxneTor
{
    public class PrintableImage : Image
    {
        ContextMenu cntxtMenu = new ContextMenu();
        public MyControlProperties _myProperties = new MyControlProperties();
        public MenuItem imagePropertiesMenu;

        public MyControlProperties MyProperties
        {
            get { return _myProperties; }
            set { _myProperties = value; }
        }

        public PrintableImage(MyDraggablePanel panel)
        {
            imagePropertiesMenu = new MenuItem { Header = "Properties" };
            MenuItem deleteMenu = new MenuItem { Header = "Delete" };
            deleteMenu.Click += deleteMenu_Click;

            cntxtMenu.Tag = this;
            cntxtMenu.Items.Add(imagePropertiesMenu);
            cntxtMenu.Items.Add(deleteMenu);
            this.ContextMenu = cntxtMenu;
            this.ContextMenu.Background = Brushes.LightYellow;

            // A null panel is allowed; otherwise it is pinned to the top-left with no margin.
            if (panel != null)
            {
                panel.HorizontalAlignment = HorizontalAlignment.Left;
                panel.VerticalAlignment = VerticalAlignment.Top;
                panel.Margin = new Thickness(0);
            }
        }

        private void deleteMenu_Click(object sender, RoutedEventArgs e)
        {
            // Copying the event into a local means the null check and the call use the same
            // delegate.
            DeleteImageContextMenuHandler handler = DeleteContextMenu;

            if (handler != null)
                handler(this, e);
        }

        public event DeleteImageContextMenuHandler DeleteContextMenu;
    }
}
