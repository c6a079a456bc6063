/*
 * Holds one tax class for data binding: a base entry, group and tax type, nine decimal rates, two
 * posting flags, an int AddToCost, an OnMRP flag, and a purchase and a sales PartyMstData account
 * for eight of those rates, plus a collection of TaxClassGstData rows. Every setter except the
 * collection's calls FirePropertyChanged, which raises PropertyChanged. While a handler is
 * attached, that method then replaces a null TaxType, GroupData or account with a new default by
 * calling that property's setter again. BaseData and GSTDataSource are outside that fallback, so
 * either can end up null.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class TaxClassMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// This field has no initializer, so each constructor must assign it. FirePropertyChanged
        /// has no branch for it, so setting BaseData to null leaves it null even with a handler
        /// attached.
        /// </summary>
        private CommonMstData baseData;
        private MstType groupData = new MstType();
        private MstType taxType = new MstType();

        /// <summary>
        /// The rates are plain decimals with no range or sign checks, and the class never combines
        /// them into an amount.
        /// </summary>
        private decimal customsDutyRate;
        private decimal bedRate;
        private decimal serviceTaxRate;
        private decimal edCessRate;
        /// <summary>
        /// This is the only rate without a matching pair of purchase and sales accounts below.
        /// </summary>
        private decimal cessPer1KQty;
        private decimal shEdCessRate;
        private decimal vatRate;
        private decimal cstRate;
        private decimal addlDutyRate;
        /// <summary>
        /// Two independent flags; nothing here ties them to the account properties or blanks any
        /// account when they are set.
        /// </summary>
        private bool doesNotPostToPurchaseAccount;
        private bool doesNotPostToSalesAccount;
        /// <summary>
        /// Kept as an int rather than a bool; the explicit 0 equals the default, and the setter
        /// accepts any value.
        /// </summary>
        private int addToCost = 0;
        private bool onMRP;

        /// <summary>
        /// Each account is pre-created so bindings meet an object from the start. A null assigned
        /// later is replaced only while a handler is attached.
        /// </summary>
        private PartyMstData customsDutyAccountForPurchase = new PartyMstData();
        private PartyMstData bedAccountForPurchase = new PartyMstData();
        private PartyMstData serviceTaxAccountForPurchase = new PartyMstData();
        private PartyMstData edCessAccountForPurchase = new PartyMstData();
        private PartyMstData shedCessAccountForPurchase = new PartyMstData();
        private PartyMstData vatAccountForPurchase = new PartyMstData();
        private PartyMstData cstAccountForPurchase = new PartyMstData();
        private PartyMstData addlDutyAccountForPurchase = new PartyMstData();
        private PartyMstData customsDutyAccountForSales = new PartyMstData();
        private PartyMstData bedAccountForSales = new PartyMstData();
        private PartyMstData serviceTaxAccountForSales = new PartyMstData();
        private PartyMstData edCessAccountForSales = new PartyMstData();
        private PartyMstData shedCessAccountForSales = new PartyMstData();
        private PartyMstData vatAccountForSales = new PartyMstData();
        private PartyMstData cstAccountForSales = new PartyMstData();
        private PartyMstData addlDutyAccountForSales = new PartyMstData();

        /// <summary>
        /// This is a public field as well as the backing store of GSTDataSource, so callers can
        /// swap the list through either one without any notification.
        /// </summary>
        public ObservableCollection<TaxClassGstData> gstDataSource = new ObservableCollection<TaxClassGstData>();

        /// <summary>
        /// The setter raises nothing: replacing the whole collection is not announced to bindings.
        /// Adding or removing rows inside the ObservableCollection is announced by its own
        /// CollectionChanged event instead.
        /// </summary>
        public ObservableCollection<TaxClassGstData> GSTDataSource
        {
            get
            {
                return gstDataSource;
            }

            set
            {
                gstDataSource = value;
            }
        }

        /// <summary>
        /// A bool flag with no fallback branch; it notifies like the other scalar properties.
        /// </summary>
        public bool OnMRP
        {
            get
            {
                return onMRP;
            }

            set
            {
                onMRP = value;
                FirePropertyChanged("OnMRP");
            }
        }

        public int AddToCost
        {
            get
            {
                return addToCost;
            }

            set
            {
                addToCost = value;
                FirePropertyChanged("AddToCost");
            }
        }

        /// <summary>
        /// Unlike TaxType and GroupData, a null here is not swapped for a default.
        /// </summary>
        public CommonMstData BaseData
        {
            get
            {
                return baseData;
            }

            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        /// <summary>
        /// A null TaxType is replaced by a new MstType after the first notification, which gives a
        /// second "TaxType" event.
        /// </summary>
        public MstType TaxType
        {
            get
            {
                return taxType;
            }

            set
            {
                taxType = value;
                FirePropertyChanged("TaxType");
            }
        }

        public MstType GroupData
        {
            get
            {
                return groupData;
            }

            set
            {
                groupData = value;
                FirePropertyChanged("GroupData");
            }
        }

        public decimal CustomsDutyRate
        {
            get
            {
                return customsDutyRate;
            }

            set
            {
                customsDutyRate = value;
                FirePropertyChanged("CustomsDutyRate");
            }
        }

        /// <summary>
        /// Notification strings follow the property casing, such as "BEDRate", "SHEdCessRate" and
        /// "VATRate"; a binding path must use the same spelling to be refreshed.
        /// </summary>
        public decimal BEDRate
        {
            get
            {
                return bedRate;
            }

            set
            {
                bedRate = value;
                FirePropertyChanged("BEDRate");
            }
        }

        public decimal ServiceTaxRate
        {
            get
            {
                return serviceTaxRate;
            }

            set
            {
                serviceTaxRate = value;
                FirePropertyChanged("ServiceTaxRate");
            }
        }

        public decimal EdCessRate
        {
            get
            {
                return edCessRate;
            }

            set
            {
                edCessRate = value;
                FirePropertyChanged("EdCessRate");
            }
        }

        /// <summary>
        /// Its name points to a per-quantity figure rather than a percentage, but it is stored and
        /// notified exactly like the other rates.
        /// </summary>
        public decimal CessPer1KQty
        {
            get
            {
                return cessPer1KQty;
            }

            set
            {
                cessPer1KQty = value;
                FirePropertyChanged("CessPer1KQty");
            }
        }

        public decimal SHEdCessRate
        {
            get
            {
                return shEdCessRate;
            }

            set
            {
                shEdCessRate = value;
                FirePropertyChanged("SHEdCessRate");
            }
        }

        public decimal VATRate
        {
            get
            {
                return vatRate;
            }

            set
            {
                vatRate = value;
                FirePropertyChanged("VATRate");
            }
        }

        public decimal CSTRate
        {
            get
            {
                return cstRate;
            }

            set
            {
                cstRate = value;
                FirePropertyChanged("CSTRate");
            }
        }

        public decimal AddlDutyRate
        {
            get
            {
                return addlDutyRate;
            }

            set
            {
                addlDutyRate = value;
                FirePropertyChanged("AddlDutyRate");
            }
        }

        public bool DoesNotPostToPurchaseAccount
        {
            get
            {
                return doesNotPostToPurchaseAccount;
            }

            set
            {
                doesNotPostToPurchaseAccount = value;
                FirePropertyChanged("DoesNotPostToPurchaseAccount");
            }
        }

        public bool DoesNotPostToSalesAccount
        {
            get
            {
                return doesNotPostToSalesAccount;
            }

            set
            {
                doesNotPostToSalesAccount = value;
                FirePropertyChanged("DoesNotPostToSalesAccount");
            }
        }

        /// <summary>
        /// Each purchase account setter has a matching branch in FirePropertyChanged. A new account
        /// property needs its own branch there, or a null assigned to it would stay.
        /// </summary>
        public PartyMstData CustomsDutyAccountForPurchase
        {
            get
            {
                return customsDutyAccountForPurchase;
            }

            set
            {
                customsDutyAccountForPurchase = value;
                FirePropertyChanged("CustomsDutyAccountForPurchase");
            }
        }

        public PartyMstData BEDAccountForPurchase
        {
            get
            {
                return bedAccountForPurchase;
            }

            set
            {
                bedAccountForPurchase = value;
                FirePropertyChanged("BEDAccountForPurchase");
            }
        }

        public PartyMstData ServiceTaxAccountForPurchase
        {
            get
            {
                return serviceTaxAccountForPurchase;
            }

            set
            {
                serviceTaxAccountForPurchase = value;
                FirePropertyChanged("ServiceTaxAccountForPurchase");
            }
        }

        public PartyMstData EdCessAccountForPurchase
        {
            get
            {
                return edCessAccountForPurchase;
            }

            set
            {
                edCessAccountForPurchase = value;
                FirePropertyChanged("EdCessAccountForPurchase");
            }
        }

        /// <summary>
        /// The field is spelled shedCess while the property and its notification use SHEdCess; the
        /// fallback branch matches the property string.
        /// </summary>
        public PartyMstData SHEdCessAccountForPurchase
        {
            get
            {
                return shedCessAccountForPurchase;
            }

            set
            {
                shedCessAccountForPurchase = value;
                FirePropertyChanged("SHEdCessAccountForPurchase");
            }
        }

        public PartyMstData VATAccountForPurchase
        {
            get
            {
                return vatAccountForPurchase;
            }

            set
            {
                vatAccountForPurchase = value;
                FirePropertyChanged("VATAccountForPurchase");
            }
        }

        public PartyMstData CSTAccountForPurchase
        {
            get
            {
                return cstAccountForPurchase;
            }

            set
            {
                cstAccountForPurchase = value;
                FirePropertyChanged("CSTAccountForPurchase");
            }
        }

        public PartyMstData AddlDutyAccountForPurchase
        {
            get
            {
                return addlDutyAccountForPurchase;
            }

            set
            {
                addlDutyAccountForPurchase = value;
                FirePropertyChanged("AddlDutyAccountForPurchase");
            }
        }

        /// <summary>
        /// The eight sales accounts mirror the purchase set one for one, each with its own fallback
        /// branch.
        /// </summary>
        public PartyMstData CustomsDutyAccountForSales
        {
            get
            {
                return customsDutyAccountForSales;
            }

            set
            {
                customsDutyAccountForSales = value;
                FirePropertyChanged("CustomsDutyAccountForSales");
            }
        }

        public PartyMstData BEDAccountForSales
        {
            get
            {
                return bedAccountForSales;
            }

            set
            {
                bedAccountForSales = value;
                FirePropertyChanged("BEDAccountForSales");
            }
        }

        public PartyMstData ServiceTaxAccountForSales
        {
            get
            {
                return serviceTaxAccountForSales;
            }

            set
            {
                serviceTaxAccountForSales = value;
                FirePropertyChanged("ServiceTaxAccountForSales");
            }
        }

        public PartyMstData EdCessAccountForSales
        {
            get
            {
                return edCessAccountForSales;
            }

            set
            {
                edCessAccountForSales = value;
                FirePropertyChanged("EdCessAccountForSales");
            }
        }

        public PartyMstData SHEdCessAccountForSales
        {
            get
            {
                return shedCessAccountForSales;
            }

            set
            {
                shedCessAccountForSales = value;
                FirePropertyChanged("SHEdCessAccountForSales");
            }
        }

        public PartyMstData VATAccountForSales
        {
            get
            {
                return vatAccountForSales;
            }

            set
            {
                vatAccountForSales = value;
                FirePropertyChanged("VATAccountForSales");
            }
        }

        public PartyMstData CSTAccountForSales
        {
            get
            {
                return cstAccountForSales;
            }

            set
            {
                cstAccountForSales = value;
                FirePropertyChanged("CSTAccountForSales");
            }
        }

        public PartyMstData AddlDutyAccountForSales
        {
            get
            {
                return addlDutyAccountForSales;
            }

            set
            {
                addlDutyAccountForSales = value;
                FirePropertyChanged("AddlDutyAccountForSales");
            }
        }

        /// <summary>
        /// Gives an empty base entry; every other field keeps its declared default.
        /// </summary>
        public TaxClassMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Passes id and name straight to CommonMstData; the group, tax type and all sixteen
        /// accounts still start as empty defaults.
        /// </summary>
        public TaxClassMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }

        /// <summary>
        /// Raises first, then checks the name against the branches; at most one matches per call. A
        /// replacement re-enters this method through the setter, and that second pass finds a
        /// non-null value, so recursion stops after one extra level. The order of the branches has
        /// no effect, since the names are distinct.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // With no handler attached, the outer check fails and none of these replacements
                // run.
                if (propertyName == "TaxType")
                {
                    if (this.TaxType == null)
                        this.TaxType = new MstType();
                }
                else if (propertyName == "GroupData")
                {
                    if (this.GroupData == null)
                        this.GroupData = new MstType();
                }
                else if (propertyName == "CustomsDutyAccountForPurchase")
                {
                    if (this.CustomsDutyAccountForPurchase == null)
                        this.CustomsDutyAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "BEDAccountForPurchase")
                {
                    if (this.BEDAccountForPurchase == null)
                        this.BEDAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "AddlDutyAccountForPurchase")
                {
                    if (this.AddlDutyAccountForPurchase == null)
                        this.AddlDutyAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "ServiceTaxAccountForPurchase")
                {
                    if (this.ServiceTaxAccountForPurchase == null)
                        this.ServiceTaxAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "EdCessAccountForPurchase")
                {
                    if (this.EdCessAccountForPurchase == null)
                        this.EdCessAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "SHEdCessAccountForPurchase")
                {
                    if (this.SHEdCessAccountForPurchase == null)
                        this.SHEdCessAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "VATAccountForPurchase")
                {
                    if (this.VATAccountForPurchase == null)
                        this.VATAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "CSTAccountForPurchase")
                {
                    if (this.CSTAccountForPurchase == null)
                        this.CSTAccountForPurchase = new PartyMstData();
                }
                else if (propertyName == "CustomsDutyAccountForSales")
                {
                    if (this.CustomsDutyAccountForSales == null)
                        this.CustomsDutyAccountForSales = new PartyMstData();
                }
                else if (propertyName == "AddlDutyAccountForSales")
                {
                    if (this.AddlDutyAccountForSales == null)
                        this.AddlDutyAccountForSales = new PartyMstData();
                }
                else if (propertyName == "BEDAccountForSales")
                {
                    if (this.BEDAccountForSales == null)
                        this.BEDAccountForSales = new PartyMstData();
                }
                else if (propertyName == "ServiceTaxAccountForSales")
                {
                    if (this.ServiceTaxAccountForSales == null)
                        this.ServiceTaxAccountForSales = new PartyMstData();
                }
                else if (propertyName == "EdCessAccountForSales")
                {
                    if (this.EdCessAccountForSales == null)
                        this.EdCessAccountForSales = new PartyMstData();
                }
                else if (propertyName == "SHEdCessAccountForSales")
                {
                    if (this.SHEdCessAccountForSales == null)
                        this.SHEdCessAccountForSales = new PartyMstData();
                }
                else if (propertyName == "VATAccountForSales")
                {
                    if (this.VATAccountForSales == null)
                        this.VATAccountForSales = new PartyMstData();
                }
                else if (propertyName == "CSTAccountForSales")
                {
                    if (this.CSTAccountForSales == null)
                        this.CSTAccountForSales = new PartyMstData();
                }
            }
        }

        /// <summary>
        /// Declared after the method that raises it; member order has no effect in C#.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
