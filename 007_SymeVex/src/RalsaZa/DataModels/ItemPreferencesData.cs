/*
 * Bindable preference model for one master id, and every setter raises PropertyChanged through
 * FirePropertyChanged. The event is initialised with an empty delegate, so it is never null and
 * the follow-up rules always run. Those rules replace a null value in any of the eight
 * object-valued properties with a fresh empty PartyMstData or CommonMstData. Together with the
 * field initialisers and the constructor, this keeps every object-valued property non-null once a
 * setter has returned.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{  
    public class ItemPreferencesData : INotifyPropertyChanged
    {
        private long mstId;
        private decimal salesQty;
        private decimal purchaseQty;
        private decimal salesRate;
        private decimal purchaseRate;
        private decimal mrp;
        /// <summary>
        /// Lead days is an int with no range check, so negative values are stored as given.
        /// </summary>
        private int leadDays;
        /// <summary>
        /// Account, unit and vendor fields are filled in the constructor, while location, size set
        /// and voucher type get their empty objects at declaration; either way all eight start
        /// non-null.
        /// </summary>
        private PartyMstData salesAccount;
        private PartyMstData purchaseAccount;
        private CommonMstData location = new CommonMstData();
        private CommonMstData sizeSets = new CommonMstData();
        private CommonMstData voucherType = new CommonMstData();
        private CommonMstData salesUnit;
        private CommonMstData purchaseUnit;
        private PartyMstData vendor;
        private int isPacksWiseOrder;
        /// <summary>
        /// An int flag with no follow-up rule; FirePropertyChanged only raises the event for it.
        /// </summary>
        public int IsPacksWiseOrder
        {
            get { return isPacksWiseOrder; }
            set
            {
                isPacksWiseOrder = value;
                FirePropertyChanged("IsPacksWiseOrder");
            }
        }
        public CommonMstData Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
                FirePropertyChanged("Location");
            }
        }
        public CommonMstData VoucherType
        {
            get
            {
                return voucherType;
            }
            set
            {
                voucherType = value;
                FirePropertyChanged("VoucherType");
            }
        }

        public CommonMstData SizeSets
        {
            get
            {
                return sizeSets;
            }
            set
            {
                sizeSets = value;
                FirePropertyChanged("SizeSets");
            }
        }

        public long MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }
        /// <summary>
        /// The numeric setters only store and notify, and none of them checks sign or range.
        /// </summary>
        public decimal SalesQty
        {
            get
            {
                return salesQty;
            }
            set
            {
                salesQty = value;
                FirePropertyChanged("SalesQty");
            }
        }
        public decimal PurchaseQty
        {
            get
            {
                return purchaseQty;
            }
            set
            {
                purchaseQty = value;
                FirePropertyChanged("PurchaseQty");
            }
        }
        public decimal SalesRate
        {
            get
            {
                return salesRate;
            }
            set
            {
                salesRate = value;
                FirePropertyChanged("SalesRate");
            }
        }
        public decimal PurchaseRate
        {
            get
            {
                return purchaseRate;
            }
            set
            {
                purchaseRate = value;
                FirePropertyChanged("PurchaseRate");
            }
        }
        public decimal MRP
        {
            get
            {
                return mrp;
            }
            set
            {
                mrp = value;
                FirePropertyChanged("MRP");
            }
        }
        public PartyMstData SalesAccount
        {
            get
            {
                return salesAccount;
            }
            set
            {
                salesAccount = value;
                FirePropertyChanged("SalesAccount");
            }
        }

        public PartyMstData PurchaseAccount
        {
            get
            {
                return purchaseAccount;
            }
            set
            {
                purchaseAccount = value;
                FirePropertyChanged("PurchaseAccount");
            }
        }
        
        public CommonMstData SalesUnit
        {
            get
            {
                return salesUnit;
            }
            set
            {
                salesUnit = value;
                FirePropertyChanged("SalesUnit");
            }
        }
        public CommonMstData PurchaseUnit
        {
            get
            {
                return purchaseUnit;
            }
            set
            {
                purchaseUnit = value;
                FirePropertyChanged("PurchaseUnit");
            }
        }
        public PartyMstData Vendor
        {
            get
            {
                return vendor;
            }
            set
            {
                vendor = value;
                FirePropertyChanged("Vendor");
            }
        }
        public int LeadDays
        {
            get { return leadDays; }
            set
            {
                leadDays = value;
                FirePropertyChanged("LeadDays");
            }
        }

        /// <summary>
        /// Outside code can only add or remove handlers and cannot remove this anonymous one, so
        /// the null check in FirePropertyChanged always passes, even with no view bound.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate {};
        /// <summary>
        /// Creates the five reference fields that have no initialiser, so a new instance exposes no
        /// null account, unit or vendor.
        /// </summary>
        public ItemPreferencesData()
        {
            salesAccount = new PartyMstData();
            purchaseAccount = new PartyMstData();
            salesUnit = new CommonMstData();
            purchaseUnit = new CommonMstData();
            vendor = new PartyMstData();

        }

        /// <summary>
        /// Raises the change first, so listeners see a null value before it is replaced. The
        /// replacement goes through the setter and re-enters this method, giving two notifications
        /// for one null assignment.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Names without a branch, such as the numeric properties, MstId and
                // IsPacksWiseOrder, get only the event.
                if (propertyName == "SalesAccount")
                {
                    if (SalesAccount == null)
                    {
                        SalesAccount = new PartyMstData();
                    }
                }
                else if (propertyName == "PurchaseAccount")
                {
                    if (PurchaseAccount == null)
                    {
                        PurchaseAccount = new PartyMstData();
                    }
                }
                else if (propertyName == "SalesUnit")
                {
                    if (SalesUnit == null)
                    {
                        SalesUnit = new CommonMstData();
                    }
                }
                else if (propertyName == "PurchaseUnit")
                {
                    if (PurchaseUnit == null)
                    {
                        PurchaseUnit = new CommonMstData();
                    }
                }
                else if (propertyName == "VoucherType")
                {
                    if (VoucherType == null)
                    {
                        VoucherType = new CommonMstData();
                    }
                }
                else if (propertyName == "Vendor")
                {
                    // Example: setting Vendor to null notifies Vendor while it is null, then
                    // assigns a new PartyMstData, which notifies Vendor again and stops because
                    // the value is no longer null.
                    if (Vendor == null)
                    {
                        Vendor = new PartyMstData();
                    }
                }
                else if (propertyName == "Location")
                {
                    if (Location == null)
                    {
                        Location = new CommonMstData();
                    }
                }
                else if (propertyName == "SizeSets")
                {
                    if (SizeSets == null)
                    {
                        SizeSets = new CommonMstData();
                    }
                }

            }
        }
    }
}
