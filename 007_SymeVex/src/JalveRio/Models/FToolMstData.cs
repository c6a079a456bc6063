using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// One row of the tool masters (dbo.FToolMst and the lists read like it): id, name, the
    /// component it belongs to and its tool type. Type starts as an empty instance, so its TypeId
    /// can be set while a row is read.
    /// </summary>
    public class FToolMstData : INotifyPropertyChanged
    {
        private int id;
        private string name = string.Empty;
        private string component = string.Empty;
        private FToolMstTypeData type = new FToolMstTypeData();

        public int Id
        {
            get { return id; }
            set { id = value; OnPropertyChanged(nameof(Id)); }
        }
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }
        public string Component
        {
            get { return component; }
            set { component = value; OnPropertyChanged(nameof(Component)); }
        }
        public FToolMstTypeData Type
        {
            get { return type; }
            set { type = value; OnPropertyChanged(nameof(Type)); }
        }

        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
