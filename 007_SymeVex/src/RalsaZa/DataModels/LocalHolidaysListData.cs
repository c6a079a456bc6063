/*
 * Collects a holiday list: a BaseData master entry, a GroupData type, an AcadYear reference, a
 * weekly-holiday header, and collections for weekly, public, optional and bulk holidays. Every
 * reference and header setter raises PropertyChanged by name, while the four collection setters
 * only replace the reference. The weekly header and each collection sit in public fields, so
 * callers can also replace them without going through the properties and without any notification.
 * While a listener is attached, FirePropertyChanged restores GroupData and AcadYear to new empty
 * objects when they are set to null.
 */
using System.Collections.ObjectModel;
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LocalHolidaysListData : INotifyPropertyChanged
    {
        private CommonMstData baseData = new CommonMstData();
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        private MstType groupData = new MstType();
        public MstType GroupData
        {
            get { return groupData; }
            set
            {
                groupData = value;
                FirePropertyChanged("GroupData");
            }
        }

        private CommonMstData acadYear = new CommonMstData();
        public CommonMstData AcadYear
        {
            get { return acadYear; }
            set
            {
                acadYear = value;
                FirePropertyChanged("AcadYear");
            }
        }

        /// <summary>
        /// The header notifies when it is replaced, but FirePropertyChanged has no null case for
        /// it, so a null assigned here stays null.
        /// </summary>
        public WeeklyHolidaysHeaderData weeklyHolidaysHeaderData = new WeeklyHolidaysHeaderData();
        public WeeklyHolidaysHeaderData WeeklyHolidaysHeaderData
        {
            get { return weeklyHolidaysHeaderData; }
            set
            {
                weeklyHolidaysHeaderData = value;
                FirePropertyChanged("WeeklyHolidaysHeaderData");
            }
        }

        /// <summary>
        /// Four holiday collections follow, each a public ObservableCollection field paired with a
        /// property of the same name in a different case. None of their setters notifies.
        /// </summary>
        public ObservableCollection<WeeklyHolidaysBodyData> weeklyHolidaysBodyDataSource = new ObservableCollection<WeeklyHolidaysBodyData>();
        public ObservableCollection<WeeklyHolidaysBodyData> WeeklyHolidaysBodyDataSource
        {
            get { return weeklyHolidaysBodyDataSource; }
            set { weeklyHolidaysBodyDataSource = value; }
        }

        public ObservableCollection<PublicHolidaysData> publicHolidaysBodyDataSource = new ObservableCollection<PublicHolidaysData>();
        public ObservableCollection<PublicHolidaysData> PublicHolidaysBodyDataSource
        {
            get { return publicHolidaysBodyDataSource; }
            set { publicHolidaysBodyDataSource = value; }
        }

        public ObservableCollection<OptionalHolidaysData> optionalHolidaysBodyDataSource = new ObservableCollection<OptionalHolidaysData>();
        public ObservableCollection<OptionalHolidaysData> OptionalHolidaysBodyDataSource
        {
            get { return optionalHolidaysBodyDataSource; }
            set { optionalHolidaysBodyDataSource = value; }
        }

        public ObservableCollection<BulkHolidaysData> bulkHolidaysDataSource = new ObservableCollection<BulkHolidaysData>();
        public ObservableCollection<BulkHolidaysData> BulkHolidaysDataSource
        {
            get { return bulkHolidaysDataSource; }
            set { bulkHolidaysDataSource = value; }
        }

        public LocalHolidaysListData()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // The else-if chain checks one name per call. GroupData and AcadYear are
                // re-created after a null assignment, while BaseData and WeeklyHolidaysHeaderData
                // are not.
                if (propertyName == "GroupData" && groupData == null)
                    GroupData = new MstType();
                else if (propertyName == "AcadYear" && acadYear == null)
                    AcadYear = new CommonMstData();
            }
        }
    }
}
