/*
 * Wraps one linked product master so a product list can bind to it and replace it. Setting Product
 * raises PropertyChanged with a name taken from nameof, which follows any rename of the property.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One row of the products an account is linked to.
    /// </summary>
    public class CustomerAccountsProductsData : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty master, not null.
        /// </summary>
        private CommonMstData product = new CommonMstData();

        public CommonMstData Product
        {
            get { return product; }
            set { product = value; FirePropertyChanged(nameof(Product)); }
        }

        void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
