/*
 * Pairs a column name with a TotalSum int flag for advanced report grouping, raising
 * PropertyChanged on each set.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class LandevelReportAdvGroupingValueData : INotifyPropertyChanged
    {
        string columnName = string.Empty;
        /// <summary>
        /// Defaults to 0; the class does not restrict it to 0 or 1.
        /// </summary>
        int totalSum;

        public LandevelReportAdvGroupingValueData()
        {

        }

        public int TotalSum
        {
            get { return totalSum; }
            set
            {
                totalSum = value;
                OnPropertyChanged("TotalSum");
            }
        }

        public string ColumnName
        {
            get { return columnName; }
            set
            {
                columnName = value;
                OnPropertyChanged("ColumnName");
            }
        }

        /// <summary>
        /// Skips the event when no handler is attached or the name is empty.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
