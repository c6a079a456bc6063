/*
 * Tree node that carries one LocalLocationsMstData built from an id and a name, shows that name as
 * its Header, and raises PropertyChanged when the data object is replaced through
 * LocationsMstData.
 */
using System.Windows.Controls;
using System.Windows.Media;
using TellaDex;
using DevExpress.Xpf.Grid;
using RalsaZa.DataModels;
using System.Windows;

namespace SyveNix.ViewModels
{
    public class LocationsMstTreeViewItem : LandevelMstTreeViewItem, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// This field is public, so code that writes it directly skips the setter and raises no
        /// PropertyChanged; only assigning through LocationsMstData notifies listeners.
        /// </summary>
        public LocalLocationsMstData locationsMstData;
        #region Field Properties
        public LocalLocationsMstData LocationsMstData
        {
            get
            {
                return locationsMstData;
            }
            set
            {
                locationsMstData = value;
                FirePropertyChanged("LocationsMstData");
            }
        }

        #endregion

        #region Constructor methods
        public LocationsMstTreeViewItem(long masterId, string masterName)
        {
            locationsMstData = new LocalLocationsMstData(masterId, masterName);
            // The Header and the data object start from the same name, but replacing
            // LocationsMstData later leaves this Header unchanged.
            Header = masterName;
            Background = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }
        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Private Methods
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
