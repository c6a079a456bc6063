using System.ComponentModel;

namespace JalveRio.Views
{
    /// <summary>
    /// The pop-up design screen's choices beside the column form: whether a header column is
    /// bound to a system table (SystemTable 1), that table and column, and the other tab the
    /// column belongs to.
    /// </summary>
    public class LandevelPopViewDataUC : INotifyPropertyChanged
    {
        private int systemTable;
        public int SystemTable { get { return systemTable; } set { systemTable = value; OnPropertyChanged("SystemTable"); } }

        private string sysTableName = string.Empty;
        public string SysTableName { get { return sysTableName; } set { sysTableName = value; OnPropertyChanged("SysTableName"); } }

        private string sysTableColumnName = string.Empty;
        public string SysTableColumnName { get { return sysTableColumnName; } set { sysTableColumnName = value; OnPropertyChanged("SysTableColumnName"); } }

        private int headerOtherTabId;
        public int HeaderOtherTabId { get { return headerOtherTabId; } set { headerOtherTabId = value; OnPropertyChanged("HeaderOtherTabId"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
