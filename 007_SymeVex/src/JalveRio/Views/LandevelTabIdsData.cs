using System.ComponentModel;

namespace JalveRio.Views
{
    /// <summary>
    /// One ledger tab id (dbo.FusilLedgerTabIds and the stock ledger's list): id, name and the
    /// component it belongs to. FusilTabIdsData is the same class (project alias).
    /// </summary>
    public class LandevelTabIdsData : INotifyPropertyChanged
    {
        private int entityId;
        private int tabId;
        private string tabName = string.Empty;
        private string component = string.Empty;

        public int EntityId
        {
            get { return entityId; }
            set { entityId = value; OnPropertyChanged(nameof(EntityId)); }
        }
        public int TabId
        {
            get { return tabId; }
            set { tabId = value; OnPropertyChanged(nameof(TabId)); }
        }
        public string TabName
        {
            get { return tabName; }
            set { tabName = value; OnPropertyChanged(nameof(TabName)); }
        }
        public string Component
        {
            get { return component; }
            set { component = value; OnPropertyChanged(nameof(Component)); }
        }

        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
