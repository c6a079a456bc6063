/*
 * Subclasses the WPF TreeViewItem without adding any member, so it behaves exactly like its base.
 */
using System.Windows.Controls;

namespace RalsaZa.DataModels
{
    public class LandevelMstTreeViewItem : TreeViewItem
    {
        public LandevelMstTreeViewItem()
        {
        }
    }
}
