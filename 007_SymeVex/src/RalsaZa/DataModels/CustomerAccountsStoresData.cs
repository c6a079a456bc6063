/*
 * Wraps one linked store master so a store list can bind to it and replace it. Setting Store
 * raises PropertyChanged with a name taken from nameof, which tracks renames.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One row of the stores an account is linked to.
    /// </summary>
    public class CustomerAccountsStoresData : INotifyPropertyChanged
    {
        /// <summary>
        /// A new row holds an empty store master, not null.
        /// </summary>
        private CommonMstData store = new CommonMstData();

        public CommonMstData Store
        {
            get { return store; }
            set { store = value; FirePropertyChanged(nameof(Store)); }
        }

        void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
