/*
 * Describes one export column with a number, design name, binding path and data type; each setter
 * stores its value and then raises PropertyChanged with that property's name, so a bound view
 * updates after every assignment.
 */
using System.ComponentModel;

namespace GarbeVik.Helpers {
    public class ExportColumnsData : INotifyPropertyChanged {
        /// <summary>
        /// no identyfikujący element dla edytora
        /// </summary>
        private int elementNo;
        public int ElementNo {
            get { return elementNo; }
            set {
                elementNo = value;
                // Raised even when the new value equals the old one, since the setter does no
                // equality check.
                FirePropertyChanged("ElementNo");
            }
        }
        private string designName = string.Empty;
        public string DesignName {
            get { return designName; }
            set {
                designName = value;
                FirePropertyChanged("DesignName");
            }
        }
        private string bindingPath = string.Empty;
        public string BindingPath {
            get { return bindingPath; }
            set {
                bindingPath = value;
                FirePropertyChanged("BindingPath");
            }
        }
        private string dataType = string.Empty;
        public string DataType {
            get { return dataType; }
            set {
                dataType = value;
                FirePropertyChanged("DataType");
            }
        }
        /// <summary>
        /// Leaves ElementNo at zero and the three strings empty until they are set.
        /// </summary>
        public ExportColumnsData() {
        }
        /// <summary>
        /// PropertyChanged event 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invoke PropertyChanged event
        /// </summary>
        /// <param name="propertyName"></param>
        private void FirePropertyChanged(string propertyName) {
            // With no subscribers the event field is null, so nothing is raised; an empty name is
            // skipped too.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
