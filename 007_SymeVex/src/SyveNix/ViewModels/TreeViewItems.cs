/*
 * Two tree view item classes that each hold a master record's id and name and show that name as
 * the item's header on a transparent background. The id and name are wrapped into BaseData in the
 * constructor. Each class raises PropertyChanged only when BaseData is replaced. The conversion
 * process item also keeps two lists of property data that start empty and raise no notification
 * when assigned.
 */
using RalsaZa.DataModels;
using System.Collections.Generic;
using System.ComponentModel;

namespace SyveNix.ViewModels
{
    public class CommonMstTreeViewItem : FusilMstTreeViewItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Replacing this through BaseData notifies listeners, but edits made inside the existing
        /// object raise nothing.
        /// </summary>
        private CalveRel.Constants.CommonMstData baseData;
        public CalveRel.Constants.CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                // The name passed matches the property name, so listeners bound to BaseData can
                // refresh.
                FirePropertyChanged("BaseData");
            }
        }

        public CommonMstTreeViewItem(long masterId, string masterName)
        {
            baseData = new CalveRel.Constants.CommonMstData(masterId, masterName);
            Header = masterName;
            Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises only when a handler is attached and the name is non-empty; a call with null or ""
        /// is dropped without raising.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class ConversionProcessMstTreeViewItem : FusilMstTreeViewItem, INotifyPropertyChanged
    {
        private CalveRel.Constants.CommonMstData baseData;
        public CalveRel.Constants.CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }
        /// <summary>
        /// Assigning a new list raises no PropertyChanged, so listeners are not told it was
        /// swapped.
        /// </summary>
        private List<ConversionProcessMstPropertiesData> fromProductsDataList;
        public List<ConversionProcessMstPropertiesData> FromProductsDataList
        {
            get { return fromProductsDataList; }
            set
            {
                fromProductsDataList = value;
            }
        }
        /// <summary>
        /// Follows the same rule as FromProductsDataList: set without notification.
        /// </summary>
        private List<ConversionProcessMstPropertiesData> toProductsDataList;
        public List<ConversionProcessMstPropertiesData> ToProductsDataList
        {
            get { return toProductsDataList; }
            set
            {
                toProductsDataList = value;
            }
        }

        public ConversionProcessMstTreeViewItem(long masterId, string masterName)
        {
            baseData = new CalveRel.Constants.CommonMstData(masterId, masterName);
            // Both lists start empty rather than null, so callers can add entries straight after
            // construction.
            fromProductsDataList = new List<ConversionProcessMstPropertiesData>();
            toProductsDataList = new List<ConversionProcessMstPropertiesData>();
            Header = masterName;
            Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
        }

        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
