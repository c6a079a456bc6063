/*
 * Holds a table name and a status string as bindable values; each setter stores the value and then
 * raises PropertyChanged with that property's name.
 */
using System.ComponentModel;

namespace SymeVex.Views
{
    public class TableNamesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start empty rather than null.
        /// </summary>
        private string tableName = string.Empty;
        private string status = string.Empty;

        public string TableName
        {
            get => tableName;
            set
            {
                // The change event is raised even when the new value equals the old one.
                tableName = value;
                FirePropertyChanges("TableName");
            }
        }
        public string Status
        {
            get => status;
            set
            {
                status = value;
                FirePropertyChanges("Status");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanges(string propertyName)
        {
            // Nothing is raised when there are no subscribers or the name is empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
