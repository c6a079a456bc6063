using System.Collections.Generic;
using System.ComponentModel;

namespace GarbeVik.Models
{
    /// <summary>
    /// One master property that a report column can show: the table and column it reads, its caption
    /// and data type, and Selected (1 = shown, 0 = not) as ticked in the designer grid. parentname and
    /// parentcolRowData name the report column the property hangs under; selectedMstPropertiesList
    /// holds the properties chosen under this one.
    /// </summary>
    public class DRMastersMetaDataClass : INotifyPropertyChanged
    {
        private string tableName = string.Empty;
        private string tableColumnName = string.Empty;
        private string columnName = string.Empty;
        private string caption = string.Empty;
        private string dataType = string.Empty;
        private int selected;
        private string parentName = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string TableName { get { return tableName; } set { tableName = value; OnPropertyChanged(nameof(TableName)); } }

        public string TableColumnName { get { return tableColumnName; } set { tableColumnName = value; OnPropertyChanged(nameof(TableColumnName)); } }

        public string ColumnName { get { return columnName; } set { columnName = value; OnPropertyChanged(nameof(ColumnName)); } }

        public string Caption { get { return caption; } set { caption = value; OnPropertyChanged(nameof(Caption)); } }

        public string DataType { get { return dataType; } set { dataType = value; OnPropertyChanged(nameof(DataType)); } }

        public int Selected { get { return selected; } set { selected = value; OnPropertyChanged(nameof(Selected)); } }

        public string parentname { get { return parentName; } set { parentName = value; OnPropertyChanged(nameof(parentname)); } }

        public LandevelReportColumnsData parentcolRowData { get; set; }

        public List<DRMastersMetaDataClass> selectedMstPropertiesList { get; set; }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
