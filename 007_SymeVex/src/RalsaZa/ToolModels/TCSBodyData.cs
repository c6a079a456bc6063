/*
 * Holds one dated rate row: the date it applies from, and two decimal values for parties without
 * and with a PAN or Aadhaar number. Each setter raises PropertyChanged with the property's name
 * when a handler is attached.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.ToolModels
{
    public class TCSBodyData : INotifyPropertyChanged
    {
        #region PRoperties Region

        /// <summary>
        /// Defaults to the moment of creation, including the time of day, while both decimals start
        /// at zero.
        /// </summary>
        DateTime effectivefrom = DateTime.Now;
        public DateTime EffectiveFrom
        {
            get { return effectivefrom; }
            set { effectivefrom = value; FirePropertyChanges("EffectiveFrom"); }
        }

        decimal wopanoraadhaar;
        public decimal WithoutPANorAadhaar
        {
            get { return wopanoraadhaar; }
            set { wopanoraadhaar = value; FirePropertyChanges("WithoutPANorAadhaar"); }
        }

        decimal wpanoraadhaar;
        public decimal WithPANorAadhaar
        {
            get { return wpanoraadhaar; }
            set { wpanoraadhaar = value; FirePropertyChanges("WithPANorAadhaar"); }
        }

        #endregion

        #region INotifyPropertyChanged 

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanges(string propertyName)
        {
            // Assigning an unchanged value still raises, because no comparison is made.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
