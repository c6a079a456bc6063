// Stand-in for DevExpress (no maker source): bar items and popup menus, shown through a WPF ContextMenu.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : FrameworkContentElement
    {
        public object Content { get; set; }
        public ImageSource Glyph { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        internal virtual MenuItem ToMenuItem()
        {
            var mi = new MenuItem { Header = Content, IsEnabled = IsEnabled, Tag = Tag };
            if (Glyph != null) mi.Icon = new Image { Source = Glyph };
            mi.Click += (s, e) => PerformClick();
            return mi;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarSubItem : BarItem
    {
        public ObservableCollection<BarItem> Items { get; } = new ObservableCollection<BarItem>();
        internal override MenuItem ToMenuItem()
        {
            var mi = base.ToMenuItem();
            foreach (var i in Items) mi.Items.Add(i.ToMenuItem());
            return mi;
        }
    }

    public class PopupMenu : DependencyObject
    {
        public ObservableCollection<BarItem> Items { get; } = new ObservableCollection<BarItem>();

        public void ShowPopup(UIElement target)
        {
            var menu = new ContextMenu { PlacementTarget = target };
            foreach (var i in Items) menu.Items.Add(i.ToMenuItem());
            menu.IsOpen = true;
        }
    }
}
