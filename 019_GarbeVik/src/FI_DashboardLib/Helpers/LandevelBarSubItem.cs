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
            // Only the first Loaded event adds the LineChart button, so repeated loads give no
            // duplicate entries.
            this.Loaded -= LandevelBarSubItem_Loaded;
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
