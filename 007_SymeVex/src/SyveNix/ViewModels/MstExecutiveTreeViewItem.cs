/*
 * Tree node wrapping one LocalMstExecutiveData created from an id and a name; the name becomes the
 * Header, and assigning ExecutiveMstData swaps the wrapped object and notifies listeners.
 */
using RalsaZa.DataModels;
using System.Windows.Controls;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class MstExecutiveTreeViewItem : LandevelMstTreeViewItem, System.ComponentModel.INotifyPropertyChanged
    {
        #region Field Properties
        private LocalMstExecutiveData executiveMstData;
        public LocalMstExecutiveData ExecutiveMstData
        {
            get
            {
                return executiveMstData;
            }
            set
            {
                executiveMstData = value;
                FirePropertyChanged("ExecutiveMstData");
            }
        }

        #endregion

        #region Constructor methods
        public MstExecutiveTreeViewItem(long masterId, string masterName)
        {
            // This sets the backing field directly, so construction raises no PropertyChanged;
            // only later assignments through ExecutiveMstData notify.
            executiveMstData = new LocalMstExecutiveData(masterId, masterName);
            Header = masterName;
            Background = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }
        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Private Methods
        private void FirePropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler has subscribed or the name is null or empty, so a
            // blank property name never reaches listeners.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
