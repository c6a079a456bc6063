/*
 * Holds display preferences: an amount format and three decimal-place settings kept as strings, a
 * date format, an integration mode and a user. Every setter raises PropertyChanged with its
 * property's name, except User, whose setter raises nothing. When DateFormat is set to null while
 * a handler is attached, the notifier replaces it with an empty string.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.ToolModels
{
    public class PreferencesData : INotifyPropertyChanged
    {
        #region Properties Region

        private string amountFormat = string.Empty;
        public string AmountFormat
        {
            get { return amountFormat; }
            set
            {
                amountFormat = value;
                FirePropertyChanges("AmountFormat");
            }
        }

        /// <summary>
        /// Replacing the user raises no notification, so bindings on User do not refresh when it is
        /// reassigned.
        /// </summary>
        CommonMstData user = new CommonMstData();
        public CommonMstData User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// The quoted dashes are literal characters. The default gives a two-digit day, a two-digit
        /// month and a four-digit year separated by dashes.
        /// </summary>
        private string dateFormat = "dd'-'MM'-'yyyy";
        public string DateFormat
        {
            get { return dateFormat; }
            set
            {
                dateFormat = value;
                FirePropertyChanges("DateFormat");
            }
        }

        private string qtyDecimalPlaces = string.Empty;
        public string QtyDecimalPlaces
        {
            get { return qtyDecimalPlaces; }
            set
            {
                qtyDecimalPlaces = value;
                FirePropertyChanges("QtyDecimalPlaces");
            }
        }

        private string rateDecimalPlaces = string.Empty;
        public string RateDecimalPlaces
        {
            get { return rateDecimalPlaces; }
            set
            {
                rateDecimalPlaces = value;
                FirePropertyChanges("RateDecimalPlaces");
            }
        }

        private string amountDecimalPlaces = string.Empty;
        public string AmountDecimalPlaces
        {
            get { return amountDecimalPlaces; }
            set
            {
                amountDecimalPlaces = value;
                FirePropertyChanges("AmountDecimalPlaces");
            }
        }

        private string integrationMode = string.Empty;
        public string IntegrationMode
        {
            get { return integrationMode; }
            set
            {
                integrationMode = value;
                FirePropertyChanges("IntegrationMode");
            }
        }

        #endregion

        #region Constructor Region

        public PreferencesData()
        {

        }

        #endregion

        #region INotifyPropertyChanged 
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a handler is attached and the name is non-empty, and the DateFormat
        /// fallback below sits inside this check.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // A null DateFormat is replaced by an empty string only after handlers have seen
                // the null. That assignment re-enters this method and raises "DateFormat" a second
                // time, then stops because the value is no longer null. With no handler attached,
                // the outer check fails, so a null DateFormat stays stored.
                if (propertyName.Equals("DateFormat"))
                {
                    if (DateFormat == null)
                    {
                        DateFormat = string.Empty;
                    }
                }
            }
        }
        #endregion
    }
}
