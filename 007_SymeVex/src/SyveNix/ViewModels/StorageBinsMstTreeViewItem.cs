/*
 * Tree node that holds one storage bin master record, created from an id and name, with the name
 * as its header and a transparent background; replacing the record through StorageBinsData raises
 * PropertyChanged for bound views.
 */
using RalsaZa.DataModels;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class StorageBinsMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        StorageBinsMstData storageBinsData;

        public StorageBinsMstData StorageBinsData 
        {
            get
            {
                return storageBinsData;
            }
            set
            {
                storageBinsData = value;
                // There is no equality check, so assigning the same instance still notifies
                // listeners.
                FirePropertyChanged("StorageBinsData");
            }
        }

        public StorageBinsMstTreeViewItem(long  masterId, string masterName)
        {
            // Assigns the field directly, so construction raises no PropertyChanged.
            storageBinsData = new StorageBinsMstData(masterId, masterName);
            Header = masterName;
            Background = new SolidColorBrush(Colors.Transparent);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
