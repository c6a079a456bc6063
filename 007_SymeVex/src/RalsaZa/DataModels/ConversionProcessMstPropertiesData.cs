using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One product row of a conversion process master (a from or a to product): the product, its
    /// quantity in the chosen unit, the conversion factor of that unit and the quantity in the base
    /// unit.
    /// </summary>
    public class ConversionProcessMstPropertiesData : INotifyPropertyChanged
    {
        private ItemMstData product = new ItemMstData();
        private CommonMstData unit = new CommonMstData();
        private decimal qty;
        private decimal cf;
        private decimal baseQty;

        public ItemMstData Product
        {
            get { return product; }
            set { product = value; FirePropertyChanged("Product"); }
        }

        public CommonMstData Unit
        {
            get { return unit; }
            set { unit = value; FirePropertyChanged("Unit"); }
        }

        public decimal Qty
        {
            get { return qty; }
            set { qty = value; FirePropertyChanged("Qty"); }
        }

        public decimal CF
        {
            get { return cf; }
            set { cf = value; FirePropertyChanged("CF"); }
        }

        public decimal BaseQty
        {
            get { return baseQty; }
            set { baseQty = value; FirePropertyChanged("BaseQty"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
