/*
 * Holds seven decimal values as a bindable model, and raises PropertyChanged with the property's
 * name whenever a setter runs. Six setters notify only when the new value differs from the stored
 * one. The GetQty setter stores and notifies on every assignment.
 */
using System;
using System.ComponentModel;

namespace WelroLor.Transactions
{
    public class SchemeBuyData : INotifyPropertyChanged
    {
        decimal fromValue;
        public decimal FromValue
        {
            get { return fromValue; }
            set
            {
                // Decimal equality is numeric, so assigning 5.00 when 5.0 is stored counts as no
                // change: the field keeps 5.0 and no event fires. The same check guards each
                // setter except GetQty.
                if (fromValue != value)
                {
                    fromValue = value;
                    FirePropertyChanged("FromValue");
                }
            }
        }
        decimal toValue;
        public decimal ToValue
        {
            get { return toValue; }
            set
            {
                if (toValue != value)
                {
                    toValue = value;
                    FirePropertyChanged("ToValue");
                }
            }
        }
        decimal fromQty;
        public decimal FromQty
        {
            get { return fromQty; }
            set
            {
                if (fromQty != value)
                {
                    fromQty = value;
                    FirePropertyChanged("FromQty");
                }
            }
        }
        decimal getQty;
        public decimal GetQty
        {
            get { return getQty; }
            set
            {

                // With no equality check, assigning the current value again still raises a GetQty
                // notification.
                getQty = value;
                FirePropertyChanged("GetQty");

            }
        }
        decimal discRate;
        public decimal DiscRate
        {
            get { return discRate; }
            set
            {
                if (discRate != value)
                {
                    discRate = value;
                    FirePropertyChanged("DiscRate");
                }
            }
        }
        decimal disc;
        public decimal Disc
        {
            get { return disc; }
            set
            {
                if (disc != value)
                {
                    disc = value;
                    FirePropertyChanged("Disc");
                }
            }
        }
        decimal fixedRate;
        public decimal FixedRate
        {
            get { return fixedRate; }
            set
            {
                if (fixedRate != value)
                {
                    fixedRate = value;
                    FirePropertyChanged("FixedRate");
                }
            }
        }
        /// <summary>
        /// Stays null until a listener subscribes, so it is checked before each raise.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(String propertyName)
        {
            // Without listeners, nothing is raised. An empty name is also skipped, although every
            // caller here passes a literal name.
            if (PropertyChanged != null && !String.IsNullOrEmpty(propertyName))
            {
                // Passes this instance as the sender, so one handler can serve several instances.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
