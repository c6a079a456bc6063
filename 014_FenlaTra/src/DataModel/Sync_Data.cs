using System.ComponentModel;
using System.Windows.Media;

namespace FenlaTra.DataModel
{
    /// <summary>
    /// One step of the sync screen's list: its number, what it does, the status text and the
    /// status image; the screen changes Status and Image while the step runs, so both notify.
    /// </summary>
    public class Sync_Data : INotifyPropertyChanged
    {
        private string task;
        private string process;
        private string status;
        private ImageSource image;

        public string Task
        {
            get { return task; }
            set { task = value; OnPropertyChanged("Task"); }
        }

        public string Process
        {
            get { return process; }
            set { process = value; OnPropertyChanged("Process"); }
        }

        public string Status
        {
            get { return status; }
            set { status = value; OnPropertyChanged("Status"); }
        }

        public ImageSource Image
        {
            get { return image; }
            set { image = value; OnPropertyChanged("Image"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
