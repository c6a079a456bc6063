/*
 * Represents one line of a pending authorization as a bindable object, carrying amounts, exchange
 * rate, quantity, product, location, storage bin, currency, cost centre, a contra account and an
 * instrument date. Each setter stores the value and calls FirePropertyChanged. That method raises
 * PropertyChanged only when a handler is attached and the name is non-empty. Unlike
 * AuthoriztionConfigurationData, a null assigned to a reference property is kept as given; only
 * the field initializers supply non-null defaults.
 */
using System;
using System.ComponentModel;
using CalveRel.Constants;
using RalsaZa.DataModels;

namespace SyveNix.Authorization
{
    public class PendingAuthorizationBodyData : INotifyPropertyChanged
    {
        public CommonMstData CostCentre
        {
            get { return costCentre; }
            set { costCentre = value; FirePropertyChanged("CostCentre"); }
        }
        public decimal QtyInBase
        {
            get { return qtyInBase; }
            set { qtyInBase = value; FirePropertyChanged("QtyInBase"); }
        }
        public CommonMstData Currency
        {
            get { return currency; }
            set { currency = value; FirePropertyChanged("Currency"); }
        }
        public decimal AssVal
        {
            get { return assVal; }
            set { assVal = value; FirePropertyChanged("AssVal"); }
        }
        public CommonMstData StorageBin
        {
            get { return storageBin; }
            set { storageBin = value; FirePropertyChanged("StorageBin"); }
        }
        public CommonMstData Product
        {
            get { return product; }
            set { product = value; FirePropertyChanged("Product"); }

        }
        public CommonMstData Location
        {
            get { return location; }
            set { location = value; FirePropertyChanged("Location"); }
        }

        public DateTime InstrumentDate
        {
            get { return instrumentDate; }
            set { instrumentDate = value; FirePropertyChanged("InstrumentDate"); }
        }

        /// <summary>
        /// Computed from the same field on every read, in zero-padded year-month-day form with the
        /// time dropped; month 3 and day 7 become "03" and "07". Setting InstrumentDate raises only
        /// "InstrumentDate", so a binding to this string gets no change notification of its own.
        /// </summary>
        public string InstrumentDateAsString
        {
            get { return instrumentDate.ToString("yyyy-MM-dd"); }
        }

        public string LineInfo
        {
            get { return lineInfo; }
            set { lineInfo = value; FirePropertyChanged("LineInfo"); }
        }
        public PartyMstData ContraAcccount
        {
            get { return contraAcccount; }
            set { contraAcccount = value; FirePropertyChanged("ContraAcccount"); }
        }
        public decimal ExchangeRate
        {
            get { return exchangeRate; }
            set { exchangeRate = value; FirePropertyChanged("ExchangeRate"); }
        }
        public decimal AmountInCC
        {
            get { return amountInCC; }
            set { amountInCC = value; FirePropertyChanged("AmountInCC"); }
        }
        public decimal Amount
        {
            get { return amount; }
            set { amount = value; FirePropertyChanged("Amount"); }
        }

        /// <summary>
        /// Reference fields start as new empty objects and lineInfo as an empty string, so reading
        /// a fresh instance does not yield null.
        /// </summary>
        private PartyMstData  contraAcccount  = new PartyMstData();
        private decimal       amount;
        private decimal       amountInCC;
        private string        lineInfo        = string.Empty;
        private decimal       exchangeRate;
        /// <summary>
        /// Defaults to the clock time at construction, so a row whose date is never set carries the
        /// moment it was created.
        /// </summary>
        private DateTime      instrumentDate  = DateTime.Now;
        private decimal       assVal;
        private CommonMstData location        = new CommonMstData();
        private CommonMstData product         = new CommonMstData();
        private CommonMstData storageBin      = new CommonMstData();
        private decimal       qtyInBase;
        private CommonMstData currency        = new CommonMstData();
        private CommonMstData costCentre      = new CommonMstData();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised synchronously on the setter's thread. Each setter passes its own
        /// property name so bindings can match it.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
