/*
 * Holds a header row for binding: an academic-year object and seven int fields, one per weekday
 * from Sunday to Saturday. Each setter stores its value and then calls FirePropertyChanged. That
 * method also replaces a null AcademicYear with a new CommonMstData, but only when a handler is
 * attached, and it notifies a second time when it does.
 */
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// In UI model for wh_header table
    /// </summary>
    public class WeeklyHolidaysHeaderData : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Initialised at the field, so AcademicYear is non-null for a new instance without any
        /// constructor work.
        /// </summary>
        private CalveRel.Constants.CommonMstData academicYear = new CalveRel.Constants.CommonMstData();
        public CalveRel.Constants.CommonMstData AcademicYear
        {
            get
            {
                return academicYear;
            }
            set
            {
                academicYear = value;
                FirePropertyChanged("AcademicYear");
            }
        }
        /// <summary>
        /// The seven weekday properties are plain ints that start at zero. Their setters store any
        /// value unchecked and notify under the property's own name.
        /// </summary>
        private int sunday;
        public int Sunday
        {
            get
            {
                return sunday;
            }
            set
            {
                sunday = value;
                FirePropertyChanged("Sunday");
            }
        }
        private int monday;
        public int Monday
        {
            get
            {
                return monday;
            }
            set
            {
                monday = value;
                FirePropertyChanged("Monday");
            }
        }
        private int tuesday;
        public int Tuesday
        {
            get
            {
                return tuesday;
            }
            set
            {
                tuesday = value;
                FirePropertyChanged("Tuesday");
            }
        }
        private int wednesday;
        public int Wednesday
        {
            get
            {
                return wednesday;
            }
            set
            {
                wednesday = value;
                FirePropertyChanged("Wednesday");
            }
        }
        private int thursday;
        public int Thursday
        {
            get
            {
                return thursday;
            }
            set
            {
                thursday = value;
                FirePropertyChanged("Thursday");
            }
        }
        private int friday;
        public int Friday
        {
            get
            {
                return friday;
            }
            set
            {
                friday = value;
                FirePropertyChanged("Friday");
            }
        }
        private int saturday;
        public int Saturday
        {
            get
            {
                return saturday;
            }
            set
            {
                saturday = value;
                FirePropertyChanged("Saturday");
            }
        }
        #endregion Properties

        #region Constructor
        public WeeklyHolidaysHeaderData()
        {
            
        }
        #endregion Constructor

        #region IPropertyChanged events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns without doing anything when there is no subscriber or the name is null or empty.
        /// So without a listener, a null AcademicYear stays null and readers of it must handle
        /// that.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                switch (propertyName)
                {
                    // Example: with one subscriber, AcademicYear = null raises "AcademicYear" with
                    // the value still null. The assignment here then raises "AcademicYear" again
                    // with the new object. The second pass finds a non-null value and stops.
                    case "AcademicYear":
                        if (AcademicYear == null)
                        {
                            AcademicYear = new CommonMstData();
                        }
                        break;


                }

            }
        }
        #endregion IPropertyChanged events
    }
}
