/*
 * Represents one exchange-rate assignment: a currency, an exchange-rate type, a rate, an
 * effective-from date and a LastVNo string, plus ErrorLabel and ToolTip. Each setter raises
 * PropertyChanged. Currency and ExchangeRateType are replaced with new empty objects when set to
 * null while a handler is attached. The effective date is also exposed as a formatted string that
 * is computed on every read.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AssignExchangeRatesData : INotifyPropertyChanged
    {
        #region Public Properties
        public string ErrorLabel
        {
            get { return errorLabel; }
            set {
                errorLabel = value;
                // These literals match the property names, but unlike nameof they will not follow
                // a rename.
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }
        /// <summary>
        /// Only "EffectiveFrom" is announced. EffectiveFromDateAsString is not notified when the
        /// date changes, so a binding to it does not refresh on its own.
        /// </summary>
        public DateTime EffectiveFrom
        {
            get { return effectiveFrom; }
            set {
                effectiveFrom = value;
                FirePropertyChanged("EffectiveFrom");
            }
        }
        /// <summary>
        /// Formats the year as four digits and the month and day as two, joined by hyphens; the
        /// time of day is dropped. The string is rebuilt from the field on every read.
        /// </summary>
        public string EffectiveFromDateAsString => effectiveFrom.ToString("yyyy-MM-dd");
        public CommonMstData Currency {
            get { return currency; }
            set {
                currency = value;
                FirePropertyChanged(nameof(Currency));
            }
        }
        public CommonMstData ExchangeRateType {
            get { return exchangeRateType; }
            set
            {
                exchangeRateType = value;
                FirePropertyChanged(nameof(ExchangeRateType));
            }
        }
        private decimal exchangeRate;

        /// <summary>
        /// No check for zero or negative rates; the value is stored and announced as given.
        /// </summary>
        public decimal ExchangeRate
        {
            get { return exchangeRate; }
            set
            {
                exchangeRate = value;
                FirePropertyChanged(nameof(ExchangeRate));
            }
        }
        #endregion
        #region Members
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        /// <summary>
        /// Captures local date and time at construction, so an unassigned EffectiveFrom carries the
        /// creation moment, including its time part.
        /// </summary>
        private DateTime effectiveFrom = DateTime.Now;
        private CommonMstData currency = new CommonMstData();
        private CommonMstData exchangeRateType = new CommonMstData();
        private string lastVNo = string.Empty;
        #endregion
        #region Constructor
        public AssignExchangeRatesData()
        {
        }
        #endregion

        /// <summary>
        /// Not in the null-replacement switch: null stays null here.
        /// </summary>
        public string LastVNo {
            get { return lastVNo; }
            set {
                lastVNo = value;
                FirePropertyChanged(nameof(LastVNo));
            }
        }

        #region INodifyPropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Only the two CommonMstData properties are restored. Each restore raises a second
                // notification for the same name.
                switch (propertyName)
                {
                    case nameof(Currency):
                        {
                            if (Currency == null)
                                Currency = new CommonMstData();
                        }
                        break;
                    case nameof(ExchangeRateType):
                        {
                            if (ExchangeRateType == null)
                                ExchangeRateType = new CommonMstData();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
