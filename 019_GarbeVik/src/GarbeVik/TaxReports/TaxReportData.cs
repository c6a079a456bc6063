/*
 * Holds the filter settings for a tax report as properties a view can bind to: integer flags, a
 * from/to date range, and year, month and branch selections. Every setter stores the value and
 * raises PropertyChanged with the property's name. When Year, Month or Branches is set to null,
 * the notify helper replaces it with a new empty CommonMstData, so readers of those properties get
 * an object rather than null.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace GarbeVik.TaxReports
{
    public class TaxReportData : INotifyPropertyChanged
    {
        private int hSNDesc;
        private int isZRR;
        /// <summary>
        /// IsRS starts at 1, while the other integer flags start at 0.
        /// </summary>
        private int isRS = 1;
        private int wOB2BCDNR;
        /// <summary>
        /// Both dates default to the current local date and time, including the time of day.
        /// </summary>
        private DateTime fromDate = DateTime.Now;
        private DateTime toDate = DateTime.Now;
        /// <summary>
        /// The selection objects start non-null, and FirePropertyChanged restores them if they are
        /// later set to null.
        /// </summary>
        private CommonMstData year = new CommonMstData();
        private CommonMstData month = new CommonMstData();
        private CommonMstData branches = new CommonMstData();

        public int HSNDesc
        {
            get { return hSNDesc; }
            set
            {
                hSNDesc = value;
                this.FirePropertyChanged("HSNDesc");
            }
        }
        public int IsZRR
        {
            get { return isZRR; }
            set
            {
                isZRR = value;
                this.FirePropertyChanged("IsZRR");
            }
        }
        public int IsRS
        {
            get { return isRS; }
            set
            {
                isRS = value;
                this.FirePropertyChanged("IsRS");
            }
        }
        public int WOB2BCDNR
        {
            get { return wOB2BCDNR; }
            set
            {
                wOB2BCDNR = value;
                this.FirePropertyChanged("WOB2BCDNR");
            }
        }

        public CommonMstData Year
        {
            get { return year; }
            set
            {
                year = value;
                this.FirePropertyChanged("Year");
            }
        }

        public CommonMstData Month
        {
            get { return month; }
            set
            {
                month = value;
                this.FirePropertyChanged("Month");
            }
        }
        public CommonMstData Branches
        {
            get { return branches; }
            set
            {
                branches = value;
                this.FirePropertyChanged("Branches");
            }
        }
        public DateTime FromDate
        {
            get { return fromDate; }
            set
            {
                fromDate = value;
                this.FirePropertyChanged("FromDate");
            }
        }
        public string FromDateAsString
        {
            // The date is formatted as four-digit year, two-digit month and two-digit day, and the
            // time of day is dropped.
            get { return fromDate.ToString("yyyy-MM-dd"); }
        }
        public DateTime ToDate
        {
            get { return toDate; }
            set
            {
                toDate = value;
                this.FirePropertyChanged("ToDate");
            }
        }
        public string ToDateAsString
        {
            get { return toDate.ToString("yyyy-MM-dd"); }
        }

        /// <summary>
        /// The empty default handler means the event has at least one subscriber, so raising it
        /// does not fail when no view is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        private void FirePropertyChanged(string propertyName)
        {
            // A null or empty name raises no event and skips the null-replacement steps below.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Listeners are notified before a null is replaced. For example, setting Year to
                // null raises "Year" with null, then assigns a new object through the setter,
                // which raises "Year" again; the second pass sees a non-null value and stops.
                if (propertyName.Equals("Month") && Month == null)
                {
                    Month = new CommonMstData();
                }
                else if (propertyName.Equals("Year") && Year == null)
                {
                    Year = new CommonMstData();
                }
                else if (propertyName.Equals("Branches") && Branches == null)
                {
                    Branches = new CommonMstData();
                }
            }
        }
    }
}
