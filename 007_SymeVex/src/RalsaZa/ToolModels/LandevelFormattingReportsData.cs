/*
 * Holds the settings for one formatted report entry: file path, sheet name, address, caption,
 * query, column name and data type, all strings starting empty. Each setter stores the value and
 * raises PropertyChanged under its own name. There are no derived values or cross-property rules,
 * and null is stored as given.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class LandevelFormattingReportsData : INotifyPropertyChanged
    {
        string filePath = string.Empty;
        string sheetName = string.Empty;
        string address = string.Empty;
        string caption = string.Empty;
        string query = string.Empty;
        string columnName = string.Empty;
        string dataType = string.Empty;
        

        public string FilePath { get { return filePath; } set { filePath = value; OnPropertyChanged("FilePath"); } }

        public string SheetName { get { return sheetName; } set { sheetName = value; OnPropertyChanged("SheetName"); } }

        public string Address { get { return address; } set { address = value; OnPropertyChanged("Address"); } }

        public string Caption { get { return caption; } set { caption = value; OnPropertyChanged("Caption"); } }

        public string Query { get { return query; } set { query = value; OnPropertyChanged("Query"); } }

        public string ColumnName { get { return columnName; } set { columnName = value; OnPropertyChanged("ColumnName"); } }

        public string DataType { get { return dataType; } set { dataType = value; OnPropertyChanged("DataType"); } }

        /// <summary>
        /// Raises only when a handler is attached and the name is non-empty.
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
