/*
 * Holds one row of a late-fee schedule: a due-day range from FromDueDays to ToDueDays, Modifier
 * and LineInfo text, and a decimal Charge. Each setter stores the value and raises PropertyChanged
 * with the property's name.
 */
using CalveRel.Constants;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RalsaZa.DataModels
{
    public class LateFeeStructureData : INotifyPropertyChanged
    {
        /// <summary>
        /// No setter checks the range, so a FromDueDays greater than ToDueDays, or a negative
        /// value, is stored as given.
        /// </summary>
        private int fromDueDays = 0;
        public int FromDueDays
        {
            get { return fromDueDays; }
            set
            {
                fromDueDays = value;
                FirePropertyChanged("FromDueDays");
            }
        }

        private int toDueDays = 0;
        public int ToDueDays
        {
            get { return toDueDays; }
            set
            {
                toDueDays = value;
                FirePropertyChanged("ToDueDays");
            }
        }

        /// <summary>
        /// The strings start empty, and a null assigned here is kept as null because
        /// FirePropertyChanged has no replacement step.
        /// </summary>
        private string modifier = string.Empty;
        public string Modifier
        {
            get { return modifier; }
            set
            {
                modifier = value;
                FirePropertyChanged("Modifier");
            }
        }

        private string lineInfo = string.Empty;
        public string LineInfo
        {
            get { return lineInfo; }
            set
            {
                lineInfo = value;
                FirePropertyChanged("LineInfo");
            }
        }

        private decimal charge = 0;
        public decimal Charge
        {
            get { return charge; }
            set
            {
                charge = value;
                FirePropertyChanged("Charge");
            }
        }

        public LateFeeStructureData()
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            // The event goes out only when a handler is attached and the name is non-empty, and
            // nothing else happens here.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
