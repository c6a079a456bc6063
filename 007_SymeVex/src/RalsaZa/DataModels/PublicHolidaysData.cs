/*
 * Holds one public holiday with its name, date, weekday and description, and raises
 * PropertyChanged from each setter. Setting the date also fills PublicHolidayDay with that date's
 * weekday name, through FirePropertyChanged.
 */
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class PublicHolidaysData : INotifyPropertyChanged
    {
        private string publicHolidayName = string.Empty;
        /// <summary>
        /// Starts at the current local time while publicHolidayDay starts empty. The two only agree
        /// once the date is set with a listener attached.
        /// </summary>
        private DateTime publicHolidayDate = DateTime.Now;
        private string publicHolidayDay = string.Empty;
        private string publicHolidayDescription = string.Empty;

        public string PublicHolidayName
        {
            get => publicHolidayName; set
            {
                publicHolidayName = value;
                FirePropertyChanged("PublicHolidayName");
            }
        }
        public DateTime PublicHolidayDate
        {
            get => publicHolidayDate; set
            {
                publicHolidayDate = value;
                FirePropertyChanged("PublicHolidayDate");
            }
        }

        /// <summary>
        /// Read-only year-month-day text of the date with literal hyphens, and it raises no change
        /// event of its own.
        /// </summary>
        public string PublicHolidayDateAsString
        {
            get => publicHolidayDate.ToString("yyyy-MM-dd");
        }
        public string PublicHolidayDay
        {
            get => publicHolidayDay; set
            {
                publicHolidayDay = value;
                FirePropertyChanged("PublicHolidayDay");
            }
        }
        public string PublicHolidayDescription
        {
            get => publicHolidayDescription; set
            {
                publicHolidayDescription = value;
                FirePropertyChanged("PublicHolidayDescription");
            }
        }
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // DayOfWeek.ToString gives the enum member name, such as Monday, whatever the
                // culture. This only runs when a listener is attached, so without one
                // PublicHolidayDay keeps its old value after the date changes.
                if (propertyName.Equals("PublicHolidayDate"))
                {
                    PublicHolidayDay = PublicHolidayDate.DayOfWeek.ToString();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
