/*
 * Holds four strings edited by a table-creation view and raises PropertyChanged with the
 * property's name after each set, so bound controls refresh. All fields start as empty strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TellaDex;
using System.ComponentModel;

namespace JalveRio.Views
{
    public class FCreateTableData : INotifyPropertyChanged
    {
        private string tableColumnName = string.Empty;
        public string TableColumnName
        {
            get
            {
                return tableColumnName;
            }
            set
            {
                this.tableColumnName = value;
                // The passed name must match the property name exactly, or bindings listening for
                // TableColumnName never refresh.
                this.OnPropertyChanged("TableColumnName");
            }
        }

        private string tableName = string.Empty;
        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                this.tableName = value;
                this.OnPropertyChanged("TableName");
            }
        }

        private string dataType = string.Empty;
        public string DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                this.dataType = value;
                this.OnPropertyChanged("DataType");
            }
        }

        private string component = string.Empty;
        public string Component
        {
            get
            {
                return component;
            }
            set
            {
                this.component = value;
                this.OnPropertyChanged("Component");
            }
        }

        // OnPropertyChanged, propertyName can't be null or empty
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber nothing is raised, and a null DataType is then left null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Only DataType gets null replaced; the other three properties keep null if
                // assigned it.
                if (propertyName.Equals("DataType") && DataType == null)
                {
                    // This assignment re-enters OnPropertyChanged, so listeners see a second
                    // DataType change carrying the empty string; it stops there because the value
                    // is no longer null.
                    DataType = string.Empty;
                }
            }
        }
    }
}
