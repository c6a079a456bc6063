/*
 * Holds an account's default trading settings as bindable state for a change-notifying UI. These
 * are lookup references (sales and purchase accounts, price list, agent, transporter, currency,
 * tax class and others), a customer group, a branch id, day counts, a credit limit and three
 * discount values. Every setter stores its value and then calls FirePropertyChanged. That method
 * raises PropertyChanged and, for each CommonMstData or MstType property, swaps an assigned null
 * for a new empty object by calling the setter again. The constructor and field initialisers make
 * all fourteen object-valued properties non-null at the start.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class AccountPreferencesData : INotifyPropertyChanged
    {
        #region Public Properties
        /// <summary>
        /// Accepts null like every object-valued property here. Whether the null survives depends
        /// on FirePropertyChanged: with a handler attached it is replaced by a new CommonMstData,
        /// and with none it stays null.
        /// </summary>
        public CommonMstData Split
        {
            get { return split; }
            set
            {
                split = value;
                FirePropertyChanged(nameof(Split));
            }
        }
        /// <summary>
        /// BranchId is not in FirePropertyChanged's null-replacement switch, so assigning null
        /// leaves it null even when a handler is attached. It starts as an empty string.
        /// </summary>
        public string BranchId
        {
            get { return branchId; }
            set
            {
                branchId = value;
                FirePropertyChanged(nameof(BranchId));
            }
        }
        /// <summary>
        /// This is the only MstType property in the class, so a null here is replaced by a new
        /// MstType rather than a CommonMstData.
        /// </summary>
        public MstType CustomerGroup
        {
            get { return customerGroup; }
            set
            {
                customerGroup = value;
                FirePropertyChanged(nameof(CustomerGroup));
            }
        }
        public CommonMstData SalesAccount
        {
            get { return salesAccount; }
            set
            {
                salesAccount = value;
                FirePropertyChanged(nameof(SalesAccount));
            }
        }
        public CommonMstData PurchaseAccount
        {
            get { return purchaseAccount; }
            set
            {
                purchaseAccount = value;
                FirePropertyChanged(nameof(PurchaseAccount));
            }
        }
        /// <summary>
        /// A plain long with no validation; it is 0 until assigned.
        /// </summary>
        public long MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged(nameof(MstId));
            }
        }
        /// <summary>
        /// No range check is applied: zero or negative day counts are stored and announced exactly
        /// as assigned, and the same holds for LeadDays.
        /// </summary>
        public int DueDays
        {
            get { return dueDays; }
            set
            {
                dueDays = value;
                FirePropertyChanged(nameof(DueDays));
            }
        }
        public int LeadDays
        {
            get { return leadDays; }
            set
            {
                leadDays = value;
                FirePropertyChanged(nameof(LeadDays));
            }
        }
        /// <summary>
        /// Stored as given with no sign or upper-bound check; it starts at 0.
        /// </summary>
        public decimal CreditLimit
        {
            get { return creditLimit; }
            set
            {
                creditLimit = value;
                FirePropertyChanged(nameof(CreditLimit));
            }
        }
        public CommonMstData ReferedBy
        {
            get { return referedBy; }
            set
            {
                referedBy = value;
                FirePropertyChanged(nameof(ReferedBy));
            }
        }
        public CommonMstData DiscStructure
        {
            get { return discStructure; }
            set
            {
                discStructure = value;
                FirePropertyChanged(nameof(DiscStructure));
            }
        }
        public CommonMstData Currency
        {
            get { return currency; }
            set
            {
                currency = value;
                FirePropertyChanged(nameof(Currency));
            }
        }
        public CommonMstData TaxClass
        {
            get { return taxClass; }
            set
            {
                taxClass = value;
                FirePropertyChanged(nameof(TaxClass));
            }
        }
        public CommonMstData PriceList
        {
            get { return priceList; }
            set
            {
                priceList = value;
                FirePropertyChanged(nameof(PriceList));
            }
        }
        public CommonMstData Agent
        {
            get { return agent; }
            set
            {
                agent = value;
                FirePropertyChanged(nameof(Agent));
            }
        }
        public CommonMstData Transporter
        {
            get { return transporter; }
            set
            {
                transporter = value;
                FirePropertyChanged(nameof(Transporter));
            }
        }
        public CommonMstData Executive
        {
            get { return executive; }
            set
            {
                executive = value;
                FirePropertyChanged(nameof(Executive));
            }
        }
        public CommonMstData CostCentre
        {
            get { return costCentre; }
            set
            {
                costCentre = value;
                FirePropertyChanged(nameof(CostCentre));
            }
        }
        /// <summary>
        /// This value and the two discount properties below are stored and announced exactly as
        /// assigned, with no clamping or rounding.
        /// </summary>
        public decimal BillDiscRate
        {
            get { return billDiscRate; }
            set
            {
                billDiscRate = value;
                FirePropertyChanged(nameof(BillDiscRate));
            }
        }
        public decimal InventoryDisc
        {
            get { return inventoryDisc; }
            set
            {
                inventoryDisc = value;
                FirePropertyChanged(nameof(InventoryDisc));
            }
        }
        public decimal NonInventoryDisc
        {
            get { return noninventoryDisc; }
            set
            {
                noninventoryDisc = value;
                FirePropertyChanged(nameof(NonInventoryDisc));
            }
        }
        /// <summary>
        /// Party gets its initial instance from the field initialiser rather than the constructor,
        /// but FirePropertyChanged restores it from null like the others.
        /// </summary>
        public CommonMstData Party
        {
            get { return party; }
            set
            {
                party = value;
                FirePropertyChanged(nameof(Party));
            }
        }
        #endregion
        #region Members
        /// <summary>
        /// The numeric fields below have no initialisers, so they start at 0.
        /// </summary>
        private long mstId;
        private int dueDays;
        private decimal creditLimit;
        private CommonMstData referedBy;
        private CommonMstData discStructure;
        private CommonMstData priceList;
        private CommonMstData agent;
        private CommonMstData transporter;
        private CommonMstData executive;
        private CommonMstData costCentre;
        private CommonMstData currency;
        private CommonMstData salesAccount;
        private CommonMstData purchaseAccount;
        private CommonMstData taxClass;
        private CommonMstData split;
        private int leadDays;
        private decimal billDiscRate;
        private decimal inventoryDisc;
        private decimal noninventoryDisc;
        /// <summary>
        /// These three fields are initialised here and the remaining object fields are initialised
        /// in the constructor. Both run before any handler can be attached, so no PropertyChanged
        /// fires for these starting values.
        /// </summary>
        private MstType customerGroup = new MstType();
        private string branchId = string.Empty;
        private CommonMstData party = new CommonMstData();
        #endregion
        #region Constructor
        /// <summary>
        /// Assigns the backing fields directly instead of going through the setters, so
        /// construction raises no events. Together with the field initialisers, this leaves every
        /// object-valued property non-null.
        /// </summary>
        public AccountPreferencesData()
        {
            referedBy = new CommonMstData();
            priceList = new CommonMstData();
            agent = new CommonMstData();
            transporter = new CommonMstData();
            executive = new CommonMstData();
            discStructure = new CommonMstData();
            currency = new CommonMstData();
            taxClass = new CommonMstData();
            costCentre = new CommonMstData();
            salesAccount = new CommonMstData();
            purchaseAccount = new CommonMstData();
            split = new CommonMstData();
        }
        #endregion
        /// <summary>
        /// Does nothing at all when no handler is attached or the name is null or empty. In that
        /// case the null replacement below is skipped too, so a null assigned before binding stays
        /// null until it is assigned again while a handler is present.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // The event is raised before the null check, so handlers receive this first
                // notification while the property still holds the null that was assigned.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Example: with one handler attached, setting PriceList to null stores null and
                // raises "PriceList". This case then finds null and assigns a new CommonMstData
                // through the setter. That re-enters this method and raises "PriceList" a second
                // time, and the recursion stops there because the check now sees a non-null value.
                switch (propertyName)
                {
                    case nameof(PriceList):
                        {
                            if (PriceList == null)
                                PriceList = new CommonMstData();
                        }
                        break;
                    case nameof(Agent):
                        {
                            if (Agent == null)
                                Agent = new CommonMstData();
                        }
                        break;
                    case nameof(CustomerGroup):
                        {
                            if (CustomerGroup == null)
                                CustomerGroup = new MstType();
                        }
                        break;
                    case nameof(Transporter):
                        {
                            if (Transporter == null)
                                Transporter = new CommonMstData();
                        }
                        break;
                    case nameof(Executive):
                        {
                            if (Executive == null)
                                Executive = new CommonMstData();
                        }
                        break;
                    case nameof(ReferedBy):
                        {
                            if (ReferedBy == null)
                                ReferedBy = new CommonMstData();
                        }
                        break;
                    case nameof(SalesAccount):
                        {
                            if (SalesAccount == null)
                                SalesAccount = new CommonMstData();
                        }
                        break;
                    case nameof(PurchaseAccount):
                        {
                            if (PurchaseAccount == null)
                                PurchaseAccount = new CommonMstData();
                        }
                        break;
                    case nameof(DiscStructure):
                        {
                            if (DiscStructure == null)
                                DiscStructure = new CommonMstData();
                        }
                        break;
                    case nameof(Currency):
                        {
                            if (Currency == null)
                                Currency = new CommonMstData();
                        }
                        break;
                    case nameof(TaxClass):
                        {
                            if (TaxClass == null)
                                TaxClass = new CommonMstData();
                        }
                        break;
                    case nameof(CostCentre):
                        {
                            if (CostCentre == null)
                                CostCentre = new CommonMstData();
                        }
                        break;
                    case nameof(Split):
                        {
                            if (Split == null)
                                Split = new CommonMstData();
                        }
                        break;
                    case nameof(Party):
                        {
                            if (Party == null)
                                Party = new CommonMstData();
                        }
                        break;
                    // BranchId, MstId and the numeric properties fall through here and get no
                    // fallback value.
                    default:
                        break;
                }
                
            }
        }

        #region INodifyPropertyChange
        /// <summary>
        /// Handlers run synchronously inside the setter after the field is written, so a handler
        /// that reads the property sees the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
