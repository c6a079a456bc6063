/*
 * Holds a bindable tax type record with an int id, a name and an int AddToCost. Each setter raises
 * PropertyChanged under its property name, with no null fallback and no derived values.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class TaxTypeData : INotifyPropertyChanged
    {
        private int id;
        private string name = string.Empty;
        /// <summary>
        /// The explicit 0 equals the int default; the setter accepts any int.
        /// </summary>
        private int addToCost = 0;

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
                FirePropertyChanged("Id");
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
                FirePropertyChanged("Name");
            }
        }

        public int AddToCost
        {
            get
            {
                return addToCost;
            }

            set
            {
                addToCost = value;
                FirePropertyChanged("AddToCost");
            }
        }

        /// <summary>
        /// Leaves Id at 0, Name empty and AddToCost at 0.
        /// </summary>
        public TaxTypeData()
        {
        }

        /// <summary>
        /// Raises only when a handler is attached and the name is non-empty; setting a value equal
        /// to the current one still notifies.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
