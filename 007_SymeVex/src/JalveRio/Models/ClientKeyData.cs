/*
 * Holds the choices of the client-key form as bindable properties, six app flags and the instance
 * and database names, with each setter notifying listeners so that bound controls refresh.
 */
using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// A client key to create: the app kind (the new orders app, or one of the old Android apps:
    /// attendance, reports, orders, mobile POS) and the server instance and database the key
    /// connects to.
    /// </summary>
    public class ClientKeyData : INotifyPropertyChanged
    {
        /// <summary>
        /// The six flags are independent bools, so any combination can be set at once.
        /// </summary>
        private bool newLandevelOrdersApp;
        public bool NewLandevelOrdersApp { get { return newLandevelOrdersApp; } set { newLandevelOrdersApp = value; OnPropertyChanged("NewLandevelOrdersApp"); } }

        private bool oldAndroidApps;
        public bool OldAndroidApps { get { return oldAndroidApps; } set { oldAndroidApps = value; OnPropertyChanged("OldAndroidApps"); } }

        private bool attendance;
        public bool Attendance { get { return attendance; } set { attendance = value; OnPropertyChanged("Attendance"); } }

        private bool orders;
        public bool Orders { get { return orders; } set { orders = value; OnPropertyChanged("Orders"); } }

        private bool landevelInfinityReports;
        public bool LandevelInfinityReports { get { return landevelInfinityReports; } set { landevelInfinityReports = value; OnPropertyChanged("LandevelInfinityReports"); } }

        private bool mpos;
        public bool MPOS { get { return mpos; } set { mpos = value; OnPropertyChanged("MPOS"); } }

        /// <summary>
        /// Both names start as empty strings rather than null, so a form that never edits them
        /// still reads a usable string.
        /// </summary>
        private string instanceName = string.Empty;
        public string InstanceName { get { return instanceName; } set { instanceName = value; OnPropertyChanged("InstanceName"); } }

        private string dataBaseName = string.Empty;
        public string DataBaseName { get { return dataBaseName; } set { dataBaseName = value; OnPropertyChanged("DataBaseName"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter raises this even when the value is unchanged. The names are literal strings,
        /// so a renamed property needs its string renamed too, or bound controls stop updating.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
