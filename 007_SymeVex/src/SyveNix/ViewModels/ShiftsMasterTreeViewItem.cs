/*
 * Tree view item for one shift master. The constructor builds its GeneralShiftsMstData from the id
 * and name, shows the name as the header and sets a transparent background. Replacing the data
 * through the property notifies bound views.
 */
using RalsaZa.DataModels;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class ShiftsMasterTreeViewItem:FusilMstTreeViewItem,INotifyPropertyChanged
    {
        /// <summary>
        /// Public field; assigning it directly skips the notification that the ShiftsMstData setter
        /// raises.
        /// </summary>
        public GeneralShiftsMstData shiftsMstData;

        public GeneralShiftsMstData ShiftsMstData
        {
            get { return shiftsMstData; }
            set { shiftsMstData = value; FirePropertyChanged("ShiftsMstData"); }
        }
        public ShiftsMasterTreeViewItem(long masterId, string masterName)
        {
            shiftsMstData = new GeneralShiftsMstData(masterId,masterName);
            this.Header = masterName;
            this.Background = new SolidColorBrush(Colors.Transparent);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
