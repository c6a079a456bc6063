/*
 * Tree node that holds one sub-category master record, built from an id and name, shows the name
 * as its header on a transparent background, and tells bound views when the record is replaced
 * through SubCategoriesMstData.
 */
using RalsaZa.DataModels;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class SubCategoriesMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Public field: assigning it directly bypasses the setter, so listeners are not told of
        /// the change.
        /// </summary>
        public LocalSubCategoriesMstData subCategoriesMstData;

        public LocalSubCategoriesMstData SubCategoriesMstData
        {
            get
            {
                return subCategoriesMstData;

            }
            set
            {
                subCategoriesMstData = value;
                // The event name matches the property name, which bindings on this property need
                // in order to refresh.
                FirePropertyChanged("SubCategoriesMstData");

            }
        }

        public SubCategoriesMstTreeViewItem(long masterId, string masterName)
        {
            subCategoriesMstData = new LocalSubCategoriesMstData(masterId, masterName);
            Header = masterName;
            Background = new SolidColorBrush(Colors.Transparent);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void FirePropertyChanged(string propertyName)
        {
            // Skipped when nothing subscribes or the name is null or empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            };
        }
    }
}
