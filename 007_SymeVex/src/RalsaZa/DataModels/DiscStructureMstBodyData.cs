using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One row of a discount structure: the discount a product gets from a date on, by rate, by an additional rate or per quantity (from Qty on when the structure is quantity based).
    /// </summary>
    public class DiscStructureMstBodyData : INotifyPropertyChanged
    {
        private CommonMstData product = new CommonMstData();
        private DateTime effectiveFrom = DateTime.Now;
        private decimal qty;
        private decimal discRate;
        private decimal discPerQty;
        private decimal addlDiscRate;

        public CommonMstData Product
        {
            get { return product; }
            set { product = value; FirePropertyChanged("Product"); }
        }

        public DateTime EffectiveFrom
        {
            get { return effectiveFrom; }
            set { effectiveFrom = value; FirePropertyChanged("EffectiveFrom"); FirePropertyChanged("DateAsyyyyMMdd"); }
        }

        /// <summary>
        /// The effective date as the stored procedures take it.
        /// </summary>
        public string DateAsyyyyMMdd
        {
            get { return effectiveFrom.ToString("yyyy-MM-dd"); }
        }

        public decimal Qty
        {
            get { return qty; }
            set { qty = value; FirePropertyChanged("Qty"); }
        }

        public decimal DiscRate
        {
            get { return discRate; }
            set { discRate = value; FirePropertyChanged("DiscRate"); }
        }

        public decimal DiscPerQty
        {
            get { return discPerQty; }
            set { discPerQty = value; FirePropertyChanged("DiscPerQty"); }
        }

        public decimal AddlDiscRate
        {
            get { return addlDiscRate; }
            set { addlDiscRate = value; FirePropertyChanged("AddlDiscRate"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
