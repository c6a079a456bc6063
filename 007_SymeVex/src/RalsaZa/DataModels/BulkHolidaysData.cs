/*
 * Holds one holiday range: a from date, a to date and a description, each raising PropertyChanged
 * on set. Both dates also have string forms that are computed on every read. Both dates start at
 * the local time of construction.
 */
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class BulkHolidaysData : INotifyPropertyChanged
    {
        public DateTime FromDate
        {
            get { return fromDate; }
            set {
                fromDate = value;
                FirePropertyChanged(nameof(FromDate));
            }
        }
        /// <summary>
        /// Formats as four-digit year, two-digit month and two-digit day joined by hyphens,
        /// dropping the time. It is not notified when FromDate changes, and ToDateAsString behaves
        /// the same way.
        /// </summary>
        public string FromDateAsString => fromDate.ToString("yyyy-MM-dd");

        public DateTime ToDate
        {
            get { return toDate; }
            set {
                toDate = value;
                FirePropertyChanged(nameof(ToDate));
            }
        }
        public string ToDateAsString => toDate.ToString("yyyy-MM-dd");

        public string Description
        {
            get { return description; }
            set {
                description = value;
                FirePropertyChanged(nameof(Description));
            }
        }
        
        /// <summary>
        /// No check keeps toDate on or after fromDate; any pair is stored as assigned.
        /// </summary>
        DateTime fromDate = DateTime.Now; 
        DateTime toDate = DateTime.Now;
        string description = string.Empty;

        public BulkHolidaysData()
        {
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
