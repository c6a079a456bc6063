/*
 * Tree view item for one size set master, holding common id-and-name data plus a list of size set
 * entries that starts empty. The constructor uses the name as the header and a transparent
 * background, and only replacing BaseData raises a change notification.
 */
using CalveRel.Constants;
using RalsaZa.DataModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class SizeSetMstTreeViewItem:FusilMstTreeViewItem,INotifyPropertyChanged
    {
        private CommonMstData baseData;
        private List<SizeSetMstData> sizesDataList;
        public CommonMstData BaseData
        {
            get { return baseData; }
            set { baseData = value;FirePropertyChanged("BaseData"); }
        }

        /// <summary>
        /// Replacing the list raises no notification, and List&lt;T&gt; reports no item changes, so
        /// bound views are not told when sizes are added or the list is swapped.
        /// </summary>
        public List<SizeSetMstData> SizesDataList
        {
            get { return sizesDataList; }
            set { sizesDataList = value;}
        }
        public SizeSetMstTreeViewItem(long masterId, string masterName)
        {
            baseData = new CommonMstData(masterId,masterName);
            sizesDataList = new List<SizeSetMstData>();
            this.Header = masterName;
            this.Background = new SolidColorBrush(Colors.Transparent);
        }
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
