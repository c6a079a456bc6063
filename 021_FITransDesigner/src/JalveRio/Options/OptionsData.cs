/*
 * Holds one option's name, enabled flag and module for data binding; each property setter stores
 * the new value and then raises PropertyChanged with that property's name so bound views can
 * refresh.
 */
namespace JalveRio.Options
{
    using System;
    using System.ComponentModel;

    public class OptionsData : INotifyPropertyChanged
    {
        bool enable;
        /// <summary>
        /// The string fields start empty, so their getters return an empty string, not null, until
        /// a value is set.
        /// </summary>
        string optionName = string.Empty;
        string module = string.Empty;

        public OptionsData()
        {
        }

        public string OptionName
        {
            get { return optionName; }
            set
            {
                // The event is raised on every assignment, even when the new value equals the old
                // one.
                optionName = value;
                FirePropertyChanges("OptionName");
            }
        }

        public bool Enable
        {
            get { return enable; }
            set
            {
                enable = value;
                FirePropertyChanges("Enable");
            }
        }

        public string Module
        {
            get { return module; }
            set
            {
                module = value;
                FirePropertyChanges("Module");
            }
        }

        private void FirePropertyChanges(string propertyName)
        {
            // Nothing is raised when no handler is subscribed or when the property name is null or
            // empty.
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
