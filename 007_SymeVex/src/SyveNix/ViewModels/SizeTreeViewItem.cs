/*
 * Tree node that holds one size master record, built from an id and name, shows the name as its
 * header on a transparent background, and notifies bound views when the record is replaced through
 * the _sizeMstData property.
 */
using RalsaZa.DataModels;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class SizeTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Public field: writing it directly swaps the record without raising PropertyChanged; only
        /// the property setter notifies.
        /// </summary>
        public LocalSizeData sizeMstData;

        public LocalSizeData _sizeMstData
        {
            get { return sizeMstData; }
            set
            {
                sizeMstData = value;
                FirePropertyChanged("_sizeMstData");
            }
        }

        public SizeTreeViewItem(long masterId, string masterName)
        {
            sizeMstData = new LocalSizeData(masterId, masterName);
            Header = masterName;
            Background = new SolidColorBrush(Colors.Transparent);
        }


        public event PropertyChangedEventHandler PropertyChanged;

        void FirePropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached or the name is null or empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
