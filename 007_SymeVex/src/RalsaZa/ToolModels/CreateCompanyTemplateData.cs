/*
 * Holds the settings for creating a company from a template: a date range, company name, physical
 * path and six int flags saying which kinds of data are not carried forward. Every property raises
 * PropertyChanged, and the two AsyyyyMMdd properties give the dates as text. Setting the masters
 * flag drives the other five. While a handler is attached, a value of 1 sets all five to 1, and
 * any other value sets them to 0.
 */
using System;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class CreateCompanyTemplateData : INotifyPropertyChanged
    {
        /// <summary>
        /// Both dates start at construction time. FromDateAsyyyyMMdd and ToDateAsyyyyMMdd get no
        /// notification of their own when these change, so bound text needs a separate refresh.
        /// </summary>
        DateTime fromDate = DateTime.Now;

        DateTime toDate = DateTime.Now;

        string companyName = string.Empty;

        string physicalPath = string.Empty;

        /// <summary>
        /// The six flags default to 0; only DonotCarryforwardMasters affects the others.
        /// </summary>
        int donotCarryforwardTransactionConfigurations;

        int donotCarryforwardReportConfigurations;

        int donotCarryforwardVoucherSeriesConfigurations;

        int donotCarryforwardPrintDesigns;

        int donotCarryforwardMasters;

        int donotCarryforwardTransactions;

        /// <summary>
        /// Gets or sets from date
        /// </summary>
        public DateTime FromDate { get { return fromDate; } set { fromDate = value; FirePropertyChanged("FromDate"); } }

        /// <summary>
        /// Gets or sets fromDate as yyyy-MM-dd format
        /// </summary>
        public string FromDateAsyyyyMMdd { get { return FromDate.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// Gets or sets to date
        /// </summary>
        public DateTime ToDate { get { return toDate; } set { toDate = value; FirePropertyChanged("ToDate"); } }

        /// <summary>
        /// Gets or sets toDate as yyyy-MM-dd format
        /// </summary>
        public string ToDateAsyyyyMMdd { get { return ToDate.ToString("yyyy-MM-dd"); } }

        /// <summary>
        /// Gets or sets company name
        /// </summary>
        public string CompanyName { get { return companyName; } set { companyName = value; FirePropertyChanged("CompanyName"); } }

        /// <summary>
        /// Gets or sets physical path
        /// </summary>
        public string PhysicalPath { get { return physicalPath; } set { physicalPath = value; FirePropertyChanged("PhysicalPath"); } }

        /// <summary>
        /// Gets or sets donotCarryforwardTransactionConfigurations
        /// </summary>
        public int DonotCarryforwardTransactionConfigurations { get { return donotCarryforwardTransactionConfigurations; } set { donotCarryforwardTransactionConfigurations = value; FirePropertyChanged("DonotCarryforwardTransactionConfigurations"); } }

        /// <summary>
        /// Gets or sets donotCarryforwardReportConfigurations
        /// </summary>
        public int DonotCarryforwardReportConfigurations { get { return donotCarryforwardReportConfigurations; } set { donotCarryforwardReportConfigurations = value; FirePropertyChanged("DonotCarryforwardReportConfigurations"); } }

        /// <summary>
        /// Gets or sets donotCarryforwardVoucherSeriesConfigurations
        /// </summary>
        public int DonotCarryforwardVoucherSeriesConfigurations { get { return donotCarryforwardVoucherSeriesConfigurations; } set { donotCarryforwardVoucherSeriesConfigurations = value; FirePropertyChanged("DonotCarryforwardVoucherSeriesConfigurations"); } }

        /// <summary>
        /// Gets or sets donotCarryforwardPrintDesigns
        /// </summary>
        public int DonotCarryforwardPrintDesigns { get { return donotCarryforwardPrintDesigns; } set { donotCarryforwardPrintDesigns = value; FirePropertyChanged("DonotCarryforwardPrintDesigns"); } }

        /// <summary>
        /// Gets or sets donotCarryforwardMasters
        /// </summary>
        public int DonotCarryforwardMasters { get { return donotCarryforwardMasters; } set { donotCarryforwardMasters = value; FirePropertyChanged("DonotCarryforwardMasters"); } }

        /// <summary>
        /// Gets or sets donotCarryforwardTransactions
        /// </summary>
        public int DonotCarryforwardTransactions { get { return donotCarryforwardTransactions; } set { donotCarryforwardTransactions = value; FirePropertyChanged("DonotCarryforwardTransactions"); } }

        /// <summary>
        /// The event for the named property goes out before the cascade, so a listener on
        /// DonotCarryforwardMasters sees the five flags still holding their old values. Each
        /// cascaded set re-enters this method under its own name and raises its own notification.
        /// None of those names cascade further, so the calls don't recurse.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Only Masters is checked. Changing a dependent flag leaves Masters and its
                // siblings untouched, so the flags can disagree until Masters is set again.
                if (propertyName.Equals("DonotCarryforwardMasters"))
                {
                    // Any value other than exactly 1 counts as off: 2 or -1 clear the five flags
                    // just as 0 does. Example: with Transactions at 0, setting Masters to 1 makes
                    // Transactions 1. Setting Masters to 0 then clears all five, even ones
                    // switched on individually before.
                    if (DonotCarryforwardMasters.Equals(1))
                    {
                        DonotCarryforwardTransactions = 1;
                        DonotCarryforwardTransactionConfigurations = 1;
                        DonotCarryforwardReportConfigurations = 1;
                        DonotCarryforwardPrintDesigns = 1;
                        DonotCarryforwardVoucherSeriesConfigurations = 1;
                    }
                    else
                    {
                        DonotCarryforwardTransactions = 0;
                        DonotCarryforwardTransactionConfigurations = 0;
                        DonotCarryforwardReportConfigurations = 0;
                        DonotCarryforwardPrintDesigns = 0;
                        DonotCarryforwardVoucherSeriesConfigurations = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Without a subscriber the cascade never runs, so setting Masters on an unobserved
        /// instance changes only Masters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
