/*
 * Holds a menu item's id and name as bindable properties, raising PropertyChanged with the
 * property's name after each assignment so that subscribers see the new value.
 */
using System.ComponentModel;

namespace SyvoDex.Transactions.LedgerRepost
{
    public class RepostingData : INotifyPropertyChanged
    {
        private int menuItemId;
        public int MenuItemId
        {
            get { return menuItemId; }
            set
            {
                menuItemId = value;
                // Raised on every set, even when the assigned value equals the old one.
                OnPropertyChanged("MenuItemId");
            }
        }

        private string menuItemName = string.Empty;
        public string MenuItemName
        {
            get { return menuItemName; }
            set
            {
                menuItemName = value;
                OnPropertyChanged("MenuItemName");
            }
        }


        private void OnPropertyChanged(string propertyName)
        {
            // Skips raising when nothing is subscribed or the name is null or empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
