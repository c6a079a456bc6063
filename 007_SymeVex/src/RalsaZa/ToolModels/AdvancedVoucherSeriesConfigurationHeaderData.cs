/*
 * Holds a module string and a Transaction item for a header, and raises PropertyChanged on each
 * set. While a listener is attached, a Transaction set to null is replaced by a fresh instance
 * right after its notification.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class AdvancedVoucherSeriesConfigurationHeaderData : INotifyPropertyChanged
    {
        public string Module { get { return module; } set { module = value; FireProperyChanged("Module"); } }

        public LandevelMenuItemData Transaction { get { return transaction; } set { transaction = value; FireProperyChanged("Transaction"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler exists and the name is non-empty. A null
        /// Transaction then triggers a second set through the setter, so listeners get two
        /// Transaction notifications, the first carrying null.
        /// </summary>
        void FireProperyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName.Equals("Transaction"))
                {
                    if (Transaction == null) { Transaction = new LandevelMenuItemData(); }
                }
            }
        }

        LandevelMenuItemData transaction = new LandevelMenuItemData();
        string module = string.Empty;
    }
}
