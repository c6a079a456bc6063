using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// One row of the tool screens' column grids: a column name, the value entered for it and the
    /// tab it is read from.
    /// </summary>
    public class ToolColumnsData : INotifyPropertyChanged
    {
        private string columnName = string.Empty;
        private string value = string.Empty;
        private string tabName = string.Empty;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; OnPropertyChanged(nameof(ColumnName)); }
        }
        public string Value
        {
            get { return value; }
            set { this.value = value; OnPropertyChanged(nameof(Value)); }
        }
        public string TabName
        {
            get { return tabName; }
            set { tabName = value; OnPropertyChanged(nameof(TabName)); }
        }

        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
