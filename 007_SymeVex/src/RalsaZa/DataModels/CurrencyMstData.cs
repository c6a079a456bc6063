/*
 * Keeps a currency's master record beside its symbol and country for binding. Every setter
 * replaces the stored value and then raises PropertyChanged with the property's name.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// A currency master: the master itself, its symbol and its country.
    /// </summary>
    public class CurrencyMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty master, so the binding of a new currency never meets a null base
        /// record.
        /// </summary>
        private CommonMstData baseData = new CommonMstData();
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        /// <summary>
        /// Both text fields start empty, never null, until a value is assigned.
        /// </summary>
        private string currencySymbol = string.Empty;
        public string CurrencySymbol
        {
            get { return currencySymbol; }
            set
            {
                currencySymbol = value;
                FirePropertyChanged("CurrencySymbol");
            }
        }

        private string currencyCountry = string.Empty;
        public string CurrencyCountry
        {
            get { return currencyCountry; }
            set
            {
                currencyCountry = value;
                FirePropertyChanged("CurrencyCountry");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
