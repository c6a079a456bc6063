/*
 * Defines two bindable holders for report settings: one for a formatting entry (file path, sheet,
 * address, caption, query, column and data type), and one for a grouping column with option and
 * total settings. Each property setter stores the value and raises PropertyChanged with the
 * property's name through a private helper, even when the new value equals the old one. String
 * fields start as string.Empty, so getters return empty text rather than null until a caller
 * assigns null.
 */
#region Namespaces

using System.ComponentModel;

#endregion

namespace GarbeVik.Models
{
    public class LandevelFormattingReportsData : INotifyPropertyChanged
    {
        #region Members

        private string filePath = string.Empty;

        public string FilePath
        {
            get { return filePath; }
            // The event is raised after the field is updated, so listeners that read the property
            // see the new value.
            set { filePath = value; OnPropertyChanged("FilePath"); }
        }
        private string sheetName = string.Empty;

        public string SheetName
        {
            get
            { return sheetName; }
            set
            {
                sheetName = value; OnPropertyChanged("SheetName");
            }
        }

        private string address = string.Empty;

        public string Address
        {
            get { return address; }
            set
            {
                address = value; OnPropertyChanged("Address");
            }
        }

        private string caption = string.Empty;

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnPropertyChanged("Caption"); }
        }
        private string query = string.Empty;

        public string Query
        {
            get { return query; }
            set
            {
                query = value;
                OnPropertyChanged("Query");
            }
        }

        private string columnName = string.Empty;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; OnPropertyChanged("ColumnName"); }
        }

        private string dataType = string.Empty;

        public string DataType
        {
            get { return dataType; }
            set
            { dataType = value; OnPropertyChanged("DataType"); }
        }
        #endregion

        #region Events

        /// <summary>
        /// Null until a listener subscribes, which is why OnPropertyChanged checks it before
        /// invoking.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods

        public LandevelFormattingReportsData()
        {

        }
        /// <summary>
        /// Raises nothing when no one is subscribed or the name is empty. The names passed in are
        /// literal strings, so renaming a property also needs its string updated.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    /// <summary>
    /// Uses the same notifying pattern as the class above, for a grouping column; IsOption and
    /// TotalSum are ints that start at 0.
    /// </summary>
    public class LandevelReportAdvGroupingData : INotifyPropertyChanged
    {
        #region Members

        private string columnName = string.Empty;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; OnPropertyChanged("ColumnName"); }
        }

        private int isOption;

        public int IsOption
        {
            get { return isOption; }
            set { isOption = value; OnPropertyChanged("IsOption"); }
        }

        private int totalSum;

        public int TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; OnPropertyChanged("TotalSum"); }
        }

        private string totalCaption = string.Empty;
        public string TotalCaption
        {
            get { return totalCaption; }
            set { totalCaption = value; OnPropertyChanged("TotalCaption"); }
        }



        #endregion
        #region Events

        /// <summary>
        /// Null while nobody listens, so the helper below must check it before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods

        public LandevelReportAdvGroupingData()
        {

        }
        /// <summary>
        /// Mirrors the helper above and also ignores empty names.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
