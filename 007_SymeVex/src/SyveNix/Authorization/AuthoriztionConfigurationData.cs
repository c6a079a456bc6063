/*
 * Holds one authorization configuration row as a bindable object: a transaction, user and module,
 * two levels of authorizing role with value-or-quantity limits, and a bill value. Every setter
 * stores its value and then calls FirePropertyChanges. That method raises PropertyChanged and, for
 * each of the five reference-typed properties, replaces a null just assigned with a fresh default,
 * which fires a second notification. Fields start non-null, so a null can only enter through a
 * setter, and it is replaced only while at least one handler is subscribed.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace SyveNix.Authorization
{
    /// <summary>
    /// Each property set raises PropertyChanged so bound views refresh, even when the new value
    /// equals the old one.
    /// </summary>
    public class AuthoriztionConfigurationData : INotifyPropertyChanged
    {
        /// <summary>
        /// Decimal properties such as this start at zero and get no special handling in
        /// FirePropertyChanges.
        /// </summary>
        public decimal BillValue
        {
            get { return billValue; }
            set { billValue = value; FirePropertyChanges("BillValue"); }
        }
        public string Module
        {
            get { return module; }
            set { module = value; FirePropertyChanges("Module"); }
        }
        public CommonMstData Transaction
        {
            get { return transaction; }
            set { transaction = value; FirePropertyChanges("Transaction"); }
        }
        public CommonMstData User
        {
            get { return user; }
            set { user = value; FirePropertyChanges("User"); }
        }
        public CommonMstData L1AuthRole
        {
            get { return l1authrole; }
            set { l1authrole = value; FirePropertyChanges("L1AuthRole"); }
        }
        public decimal L1ValueOrQty
        {
            get { return l1valueorqty; }
            set { l1valueorqty = value; FirePropertyChanges("L1ValueOrQty"); }
        }
        public CommonMstData L2AuthRole
        {
            get { return l2authrole; }
            set { l2authrole = value; FirePropertyChanges("L2AuthRole"); }
        }
        public decimal L2ValueOrQty
        {
            get { return l2valueorqty; }
            set { l2valueorqty = value; FirePropertyChanges("L2ValueOrQty"); }
        }

        /// <summary>
        /// Initializers give every reference field a non-null default, so a new instance reads as
        /// empty objects and an empty module string.
        /// </summary>
        private CommonMstData transaction        = new CommonMstData();
        private CommonMstData user               = new CommonMstData();
        private CommonMstData l1authrole         = new CommonMstData();
        private decimal       l1valueorqty;
        private CommonMstData l2authrole         = new CommonMstData();
        private decimal       l2valueorqty;
        private decimal       billValue;
        private string        module             = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public AuthoriztionConfigurationData() { }

        /// <summary>
        /// Raises the event for the named property, then repairs a null reference property by
        /// assigning a default through its own setter. Example: with a subscriber attached, setting
        /// User = null fires "User" with null. The setter then re-enters with a new CommonMstData
        /// and fires "User" again, and that nested call sees a non-null value and stops. With no
        /// subscriber the whole body is skipped, so the null stays.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // The notification goes out before the null check, so handlers first observe
                    // the null value.
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    if (propertyName == "Transaction")
                    {
                        if (Transaction == null)
                        {
                            Transaction = new CommonMstData();
                        }
                    }
                    else
                    if (propertyName == "User")
                    {
                        if (User == null)
                        {
                            User = new CommonMstData();
                        }
                    }
                    else
                    if (propertyName == "Module")
                    {
                        if (Module == null)
                        {
                            Module = string.Empty;
                        }
                    }
                    else
                    if (propertyName == "L1AuthRole")
                    {
                        if (L1AuthRole == null)
                        {
                            L1AuthRole = new CommonMstData();
                        }
                    }
                    else
                    if (propertyName == "L2AuthRole")
                    {
                        if (L2AuthRole == null)
                        {
                            L2AuthRole = new CommonMstData();
                        }
                    }
                }
            }
        }

    }
}
