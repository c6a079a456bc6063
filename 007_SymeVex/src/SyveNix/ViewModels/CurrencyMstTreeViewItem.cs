/*
 * A tree node that carries currency master data, seeded from an id and name, and notifies
 * listeners when that data object is swapped through its property.
 */
using RalsaZa.DataModels;
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class CurrencyMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Public field: assigning it directly bypasses the setter below, so no change notification
        /// is raised.
        /// </summary>
        public CurrencyMstData currencyMstData;

        public CurrencyMstData CurrencyMstData
        {
            get { return currencyMstData; }
            set
            {
                currencyMstData = value;
                FirePropertyChanged("CurrencyMstData");
            }

        }
        public CurrencyMstTreeViewItem(long masterId, string masterName)
        {
            currencyMstData = new CurrencyMstData();
            // The node caption and the data's name start out the same.
            Header = masterName;
            currencyMstData.BaseData.Id = masterId;
            currencyMstData.BaseData.Name = masterName;
            Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }        

        private void FirePropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached or the property name is empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
