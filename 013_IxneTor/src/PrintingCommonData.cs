/*
 * Holds a single observable Name string. Its setter calls FiredProperty, which raises
 * PropertyChanged only when a handler is attached and the name passed is not empty.
 */
using System.ComponentModel;

namespace IxneTor
{
    public class PrintingCommonData : INotifyPropertyChanged
    {
        public PrintingCommonData()
        {
        }

        string name = string.Empty;

        public string Name
        {
            get { return name; }

            set
            {
                name = value;
                FiredProperty("Name");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FiredProperty(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
