/*
 * Holds one combo row as bindable properties. Each setter stores its value and then raises
 * PropertyChanged under the property's name, even when the value is unchanged.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One combo row of a discount structure: the product, quantity and discount that apply from a date on.
    /// </summary>
    public class ComboMstBodyData : INotifyPropertyChanged
    {
        /// <summary>
        /// Product starts as an empty master rather than null, so bindings to its members work on a
        /// new row.
        /// </summary>
        private CommonMstData product = new CommonMstData();
        /// <summary>
        /// A new row is effective from the moment it is built.
        /// </summary>
        private DateTime effectiveFrom = DateTime.Now;
        private decimal qty;
        private decimal discRate;
        private decimal discPerQty;

        public CommonMstData Product
        {
            get { return product; }
            set { product = value; FirePropertyChanged("Product"); }
        }

        public DateTime EffectiveFrom
        {
            get { return effectiveFrom; }
            // DateAsyyyyMMdd is computed from effectiveFrom, so it is announced here too. Without
            // that second event, a view bound to the string would keep showing the old date.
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

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing while no handler is attached.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
