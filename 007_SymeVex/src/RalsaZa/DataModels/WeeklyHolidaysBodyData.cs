/*
 * Holds one weekly-holiday entry for binding: a DateTime with a fixed-format text view of it, plus
 * separate date, day, enable and description values. Each property setter raises PropertyChanged
 * through FirePropertyChanged. Unlike the other models, this one has no null fix-up step, because
 * none of its properties holds a CommonMstData.
 */
using System;

namespace RalsaZa.DataModels
{
    /// <summary>
    ///In UI model for wh_itemdata table
    /// </summary>
    public class WeeklyHolidaysBodyData : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// This string is independent of weeklyHolidayDate; no code here keeps Date and
        /// WeeklyHolidayDate in step.
        /// </summary>
        private string date = string.Empty;
        /// <summary>
        /// This is a public field, so code that writes it directly skips the setter, and no
        /// notification is raised. Its default is the local time at which the object was
        /// constructed.
        /// </summary>
        public System.DateTime weeklyHolidayDate = DateTime.Now;
        public DateTime WeeklyHolidayDate
        {
          get
          {
            
            return weeklyHolidayDate;
          }
          set
          {
            weeklyHolidayDate = value;
            this.FirePropertyChanged("WeeklyHolidayDate");
          }
        }
        /// <summary>
        /// Has no setter and is never named in a notification. Setting WeeklyHolidayDate raises
        /// only "WeeklyHolidayDate", so listeners bound to this string are not told that it
        /// changed. The format gives a four-digit year, a two-digit month and a two-digit day,
        /// joined by hyphens.
        /// </summary>
        public string WeeklyHolidayDateAsString
        {
          get
          {
            return this.weeklyHolidayDate.ToString("yyyy-MM-dd");
          }
        }
        
        public string Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
                FirePropertyChanged("Date");
            }
        }
        private string day = string.Empty;
        public string Day
        {
            get
            {
                return day;
            }
            set
            {
                day = value;
                FirePropertyChanged("Day");
            }
        }
        /// <summary>
        /// Stored as a plain int; the setter accepts any value without range checks.
        /// </summary>
        private int enable;
        public int Enable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
                FirePropertyChanged("Enable");
            }
        }
        private string description = string.Empty;
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                FirePropertyChanged("Description");
            }
        }
        #endregion Properties
        #region Constructor
        public WeeklyHolidaysBodyData()
        {
            
        }
        #endregion Constructor

        #region IPropertyChanged events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only raises the event. It needs a handler attached and a non-empty name, otherwise the
        /// call is a no-op.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

            }
        }
        #endregion IPropertyChanged events
    }
}
