using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One product type an account is linked to (ProductType, Select), or, as the account's
    /// ProductTypeData, the choice of all product types (All = 1).
    /// </summary>
    public class CustomerAccountsProductTypeData : INotifyPropertyChanged
    {
        private CommonMstData productType = new CommonMstData();
        private int select;
        private int all;

        public CommonMstData ProductType
        {
            get { return productType; }
            set { productType = value; FirePropertyChanged(nameof(ProductType)); }
        }
        public int Select
        {
            get { return select; }
            set { select = value; FirePropertyChanged(nameof(Select)); }
        }
        public int All
        {
            get { return all; }
            set { all = value; FirePropertyChanged(nameof(All)); }
        }

        void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
