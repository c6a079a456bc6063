/*
 * Holds the settings chosen during setup as a bindable object: company, server and database names,
 * the accounting year range, system and license codes, version texts, install and release paths,
 * database type and mode, and three EnumData selections. Setters store the value and raise
 * PropertyChanged through FirePropertyChanged, which also keeps two rules. An assigned company
 * name is reduced to its letters and digits and written into DataBaseName. The three EnumData
 * properties are refilled with empty instances after a null is assigned. Both rules run only while
 * some handler is attached to PropertyChanged.
 */
using System;
using System.ComponentModel;

namespace InfinitySetup
{
    /// <summary>
    /// Setters do not compare old and new values, so assigning CompanyName the same text again
    /// still rebuilds DataBaseName and raises both notifications.
    /// </summary>
    public class SetUpData : INotifyPropertyChanged
    {
        private string companyName = string.Empty;
        private string serverName = string.Empty;
        private string dataBaseName = string.Empty;
        /// <summary>
        /// Both accounting dates start at the local time of construction, so the from and to dates
        /// are equal, and not at midnight, until a caller assigns them.
        /// </summary>
        private DateTime accountingYearFromDate = DateTime.Now;
        private DateTime accountingYearToDate = DateTime.Now;
        private string systemCode = string.Empty;
        private string financialYearName = string.Empty;
        private string licenceKey = string.Empty;
        private string currentVersion = string.Empty;
        private string currentMinorVersion = string.Empty;
        private string path = string.Empty;
        private string dbType = string.Empty;
        private string lCurrentDate = string.Empty;
        /// <summary>
        /// dbMode is the only field with a non-empty default, the text "Online"; every other string
        /// starts empty.
        /// </summary>
        private string dbMode = "Online";
        private string releaseLocation = string.Empty;
        /// <summary>
        /// The EnumData fields start as empty instances, so bound members can be read before any
        /// selection is made.
        /// </summary>
        private EnumData iszra = new EnumData();
        private EnumData module = new EnumData();
        private int isWeb;
        private EnumData fVersion = new EnumData();

        public int IsWeb
        {
            get
            {
                return this.isWeb;
            }
            set
            {
                this.isWeb = value;
                this.FirePropertyChanged("IsWeb");
            }
        }

        public string LCurrentDate
        {
            get
            {
                return this.lCurrentDate;
            }
            set
            {
                this.lCurrentDate = value;
                this.FirePropertyChanged("LCurrentDate");
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
                this.FirePropertyChanged("Path");
            }
        }

        public string ReleaseLocation
        {
            get
            {
                return this.releaseLocation;
            }
            set
            {
                this.releaseLocation = value;
                this.FirePropertyChanged("ReleaseLocation");
            }
        }

        public string CurrentVersion
        {
            get
            {
                return this.currentVersion;
            }
            set
            {
                this.currentVersion = value;
                this.FirePropertyChanged("CurrentVersion");
            }
        }

        public string CurrentMinorVersion
        {
            get
            {
                return this.currentMinorVersion;
            }
            set
            {
                this.currentMinorVersion = value;
                this.FirePropertyChanged("CurrentMinorVersion");
            }
        }

        public string SystemCode
        {
            get
            {
                return this.systemCode;
            }
            set
            {
                this.systemCode = value;
                this.FirePropertyChanged("SystemCode");
            }
        }

        public string FinancialYearName
        {
            get
            {
                return this.financialYearName;
            }
            set
            {
                this.financialYearName = value;
                this.FirePropertyChanged("FinancialYearName");
            }
        }

        public DateTime AccountingYearToDate
        {
            get
            {
                return this.accountingYearToDate;
            }
            set
            {
                this.accountingYearToDate = value;
                this.FirePropertyChanged("AccountingYearToDate");
            }
        }

        /// <summary>
        /// Read-only view of AccountingYearToDate, formatted with hyphens despite the name. The
        /// hyphens are literal in the custom format, so they do not change with culture. No
        /// notification is raised under this name, so a binding to it refreshes only if the view
        /// re-reads it when AccountingYearToDate changes.
        /// </summary>
        public string AccountingYearToDateAsyyyyMMdd
        {
            get
            {
                return this.accountingYearToDate.ToString("yyyy-MM-dd");
            }
        }

        public DateTime AccountingYearFromDate
        {
            get
            {
                return this.accountingYearFromDate;
            }
            set
            {
                this.accountingYearFromDate = value;
                this.FirePropertyChanged("AccountingYearFromDate");
            }
        }

        /// <summary>
        /// Uses the same hyphenated format for the from date, and it likewise has no change
        /// notification of its own.
        /// </summary>
        public string AccountingYearFromDateAsyyyyMMdd
        {
            get
            {
                return this.accountingYearFromDate.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// This can be set directly, but a later CompanyName assignment made while handlers are
        /// attached overwrites it with the filtered company text.
        /// </summary>
        public string DataBaseName
        {
            get
            {
                return this.dataBaseName;
            }
            set
            {
                this.dataBaseName = value;
                this.FirePropertyChanged("DataBaseName");
            }
        }

        public string ServerName
        {
            get
            {
                return this.serverName;
            }
            set
            {
                this.serverName = value;
                this.FirePropertyChanged("ServerName");
            }
        }

        public string CompanyName
        {
            get
            {
                return this.companyName;
            }
            set
            {
                this.companyName = value;
                this.FirePropertyChanged("CompanyName");
            }
        }

        public string DBType
        {
            get
            {
                return this.dbType;
            }
            set
            {
                this.dbType = value;
                this.FirePropertyChanged("DBType");
            }
        }

        public string DBMode
        {
            get
            {
                return this.dbMode;
            }
            set
            {
                this.dbMode = value;
                this.FirePropertyChanged("DBMode");
            }
        }

        public EnumData IsZRA
        {
            get
            {
                return this.iszra;
            }
            set
            {
                this.iszra = value;
                this.FirePropertyChanged("IsZRA");
            }
        }

        public EnumData Module
        {
            get
            {
                return this.module;
            }
            set
            {
                this.module = value;
                this.FirePropertyChanged("Module");
            }
        }

        public EnumData FVersion
        {
            get
            {
                return this.fVersion;
            }
            set
            {
                this.fVersion = value;
                this.FirePropertyChanged("FVersion");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged when a handler is attached and the name is non-empty, then
        /// applies the per-name follow-ups below. Without a handler none of them happen, so setting
        /// CompanyName leaves DataBaseName untouched.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && string.IsNullOrEmpty(propertyName) == false)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Every CompanyName notification with a non-null name rebuilds DataBaseName.
                // CompanyName handlers run first and still see the previous database name.
                if (propertyName.Equals("CompanyName") && this.companyName != null)
                {
                    // The rebuild goes through the DataBaseName setter, so a nested "DataBaseName"
                    // notification is raised while the CompanyName notification is still being
                    // handled.
                    this.AssignDBwithoutSpecialCharcters(this.companyName);
                }
                // Null replacements happen after the handlers have run and write the field
                // directly. Handlers therefore see null, and no further notification reports the
                // new empty instance.
                if (propertyName.Equals("IsZRA") && this.IsZRA == null)
                {
                    this.iszra = new EnumData();
                }
                if (propertyName.Equals("Module") && this.module == null)
                {
                    this.module = new EnumData();
                }
                if (propertyName.Equals("FVersion") && this.fVersion == null)
                {
                    this.fVersion = new EnumData();
                }
            }
        }

        /// <summary>
        /// Keeps only the characters for which char.IsLetterOrDigit is true and assigns the result
        /// to DataBaseName, so "A &amp; B Traders (2)" becomes "ABTraders2". Letters and digits
        /// from any script pass, spaces and punctuation are dropped, and an input with none of them
        /// yields an empty name. A null argument throws from the foreach; the call inside
        /// FirePropertyChanged checks for null first, but direct callers must check too.
        /// </summary>
        public void AssignDBwithoutSpecialCharcters(string company)
        {
            string value = string.Empty;
            foreach (char character in company)
            {
                if (char.IsLetterOrDigit(character))
                {
                    value += character.ToString();
                }
            }
            this.DataBaseName = value;
        }
    }
}
