/*
 * Holds one option entry made of a name, an enabled flag and a module. It raises PropertyChanged
 * with the property's name after each setter stores a value, so a bound list or checkbox follows
 * the changes.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class OptionsData : INotifyPropertyChanged
    {
        #region Properties Region

        string optionName = string.Empty;
        public string OptionName
        {
            get { return optionName; }
            set { optionName = value; FirePropertyChanges("OptionName"); }
        }

        /// <summary>
        /// Starts as false, the default for bool, while the two strings start empty.
        /// </summary>
        bool enable;
        public bool Enable
        {
            get { return enable; }
            set { enable = value; FirePropertyChanges("Enable"); }
        }

        string module = string.Empty;
        public string Module
        {
            get { return module; }
            set { module = value; FirePropertyChanges("Module"); }
        }

        #endregion

        #region Constructor Region

        public OptionsData()
        {

        }

        #endregion

        #region INotifyPropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanges(string propertyName)
        {
            // Raises only when a handler is attached and the name is non-empty. No value
            // comparison is made, so assigning the same value still notifies.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
