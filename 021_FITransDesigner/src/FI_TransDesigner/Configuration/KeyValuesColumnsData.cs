/*
 * Holds four string settings and raises PropertyChanged after any of them is assigned, so bindings
 * that listen to it refresh. Each setter stores the value, then notifies with the property's name,
 * even when the new value equals the old one.
 */
using System.ComponentModel;

namespace FI_TransDesigner.Configuration
{
    public class KeyValuesColumnsData : INotifyPropertyChanged
    {
        private string buttonName = string.Empty;
        public string ButtonName
        {
            get
            {
                return buttonName;
            }
            set
            {
                // Stored before notifying, so handlers reading ButtonName see the new value; null
                // is accepted, since setters never check it.
                buttonName = value;
                OnPropertyChanged("ButtonName");
            }
        }
        private string keys = string.Empty;
        public string Keys
        {
            get
            {
                return keys;
            }
            set
            {
                keys = value;
                OnPropertyChanged("Keys");
            }
        }
        private string values = string.Empty;
        public string Values
        {
            get
            {
                return values;
            }
            set
            {
                values = value;
                OnPropertyChanged("Values");
            }
        }
        private string address = string.Empty;
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
                OnPropertyChanged("Address");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Names are passed as literal strings, so renaming a property without changing its
            // string silently breaks listeners.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Every field already starts as an empty string, so a new instance never returns null.
        /// </summary>
        public KeyValuesColumnsData()
        {
        }
    }
}
