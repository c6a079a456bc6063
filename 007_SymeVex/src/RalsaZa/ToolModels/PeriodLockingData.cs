/*
 * Holds a locking period as two dates with computed display strings, a lock flag stored as an
 * integer and two separately stored date strings. Each stored property's setter raises
 * PropertyChanged with its own name.
 */
using System;

using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class PeriodLockingData : INotifyPropertyChanged
    {
        /// <summary>
        /// Both dates start at the moment the instance is created, including the time of day.
        /// </summary>
        DateTime fromDate = DateTime.Now;
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; FirePropertyChanged("FromDate"); }
        }

        /// <summary>
        /// Computed from FromDate on every read as a two-digit day, a two-digit month and a
        /// four-digit year joined by dashes. It raises no notification of its own, because setting
        /// FromDate reports only "FromDate"; ToDateAsString works the same way from ToDate.
        /// </summary>
        public string FromDateAsString
        {
            get { return FromDate.ToString("dd-MM-yyyy"); }
        }

        DateTime toDate = DateTime.Now;
        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; FirePropertyChanged("ToDate"); }
        }

        public string ToDateAsString
        {
            get { return ToDate.ToString("dd-MM-yyyy"); }
        }

        int periodLock = 0;
        public int PeriodLock
        {
            get { return periodLock; }
            set { periodLock = value; FirePropertyChanged("PeriodLock"); }
        }

        /// <summary>
        /// This string is stored apart from FromDate, and neither one is derived from or kept in
        /// step with the other; the same holds for ToDateStr and ToDate.
        /// </summary>
        string fromDateStr = string.Empty;
        public string FromDateStr
        {
            get { return fromDateStr; }
            set { fromDateStr = value; FirePropertyChanged("FromDateStr"); }
        }

        string toDateStr = string.Empty;
        public string ToDateStr
        {
            get { return toDateStr; }
            set { toDateStr = value; FirePropertyChanged("ToDateStr"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
