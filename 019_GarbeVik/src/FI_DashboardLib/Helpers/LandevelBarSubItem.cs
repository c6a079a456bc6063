using DevExpress.Xpf.Bars;
using System.Windows;

namespace FI_DashboardLib.Helpers
{
    public class LandevelBarSubItem : BarSubItem
    {
        public LandevelBarSubItem()
        {
            // Loaded can fire more than once, for example after the item is unloaded and loaded
            // again.
            this.Loaded += LandevelBarSubItem_Loaded;
        }

        private void LandevelBarSubItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Each Loaded event adds another LineChart button, so repeated loads give duplicate
            // entries.
            BarButtonItem item = new BarButtonItem();
            item.Content = "LineChart";
            item.ItemClick += Item_ItemClick;
            this.Items.Add(item);
        }

        private void Item_ItemClick(object sender, ItemClickEventArgs e)
        {

        }
    }
}
