/*
 * Each single-value group sits in a field behind a property whose setter swaps the whole object
 * and raises PropertyChanged under its nameof name. Edits made inside a nested object are
 * announced by that object, not by this one. The lists are ObservableCollections exposed without
 * setters, so screens fill and clear them in place and watch each list's own collection events.
 * ApplicableVoucherTypeDataSource is the only list that can be swapped, and swapping it raises a
 * property change. The constructors set the base record; Type alone starts null.
 */
using CalveRel.Constants;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// One account (party) master record: its base record and the groups of details the account
    /// master screens load and save. Every group and list starts as an empty instance, so a new
    /// record can be bound and filled at once.
    /// </summary>
    public class PartyMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned by both constructors, so it is not null after construction unless BaseData is
        /// later set to null.
        /// </summary>
        private CommonMstData baseData;
        /// <summary>
        /// Has no initializer, so a new record's Type is null until a type is assigned. Code that
        /// reads members of Type must expect that.
        /// </summary>
        private MstTypeAccountsData type;
        /// <summary>
        /// The text fields start empty rather than null.
        /// </summary>
        private string alias = string.Empty;
        private string voucherSeriesText = string.Empty;
        private string imagePath = string.Empty;
        /// <summary>
        /// Balance starts at 0 and ConsiderforMRP starts at false.
        /// </summary>
        private decimal balance;
        private bool considerforMRP;
        /// <summary>
        /// Each lookup master starts as an empty CommonMstData, so bindings to its members work on
        /// a new record.
        /// </summary>
        private CommonMstData assessType = new CommonMstData();
        private CommonMstData branchZone = new CommonMstData();
        private CommonMstData hSN = new CommonMstData();
        /// <summary>
        /// Address and delivery address are separate instances of the same type, so filling one
        /// leaves the other untouched.
        /// </summary>
        private AccountAddressData addressData = new AccountAddressData();
        private AccountAddressData deliveryAddressData = new AccountAddressData();
        private AccountBankInfoData bankInfoData = new AccountBankInfoData();
        private AccountPersonalInfoData personalInfoData = new AccountPersonalInfoData();
        private AccountPreferencesData preferencesData = new AccountPreferencesData();
        private AccountRegistrationInfoData registrationInfoData = new AccountRegistrationInfoData();
        private AccountVehicleData vehicleData = new AccountVehicleData();
        private AccountWebLoginInfoData webLoginInfoData = new AccountWebLoginInfoData();
        private CustomerCRMInfoData customerCRMInfoData = new CustomerCRMInfoData();
        /// <summary>
        /// Not readonly, but read only through ProductTypeData, which has no setter, so the same
        /// object lives as long as the record.
        /// </summary>
        private CustomerAccountsProductTypeData productTypeData = new CustomerAccountsProductTypeData();
        /// <summary>
        /// The only collection field that is not readonly, because the
        /// ApplicableVoucherTypeDataSource setter replaces it.
        /// </summary>
        private ObservableCollection<ApplicableVoucherTypeData> applicableVoucherTypeDataSource = new ObservableCollection<ApplicableVoucherTypeData>();
        /// <summary>
        /// Readonly, so the collection object never changes and a grid bound once keeps seeing
        /// every later add and remove.
        /// </summary>
        private readonly ObservableCollection<AccountsMstApplicableBranchesData> applicableBranchesDataSource = new ObservableCollection<AccountsMstApplicableBranchesData>();
        private readonly ObservableCollection<ApplicableSubLedgersData> applicableSubLedgersDataSource = new ObservableCollection<ApplicableSubLedgersData>();
        private readonly ObservableCollection<ProductTaxesData> taxesDataSource = new ObservableCollection<ProductTaxesData>();
        private readonly ObservableCollection<CustomerAccountsStoresData> storesDataSource = new ObservableCollection<CustomerAccountsStoresData>();
        private readonly ObservableCollection<CustomerAccountsProductsData> productsDataSource = new ObservableCollection<CustomerAccountsProductsData>();
        private readonly ObservableCollection<CustomerAccountsProductTypeData> productTypeDataSource = new ObservableCollection<CustomerAccountsProductTypeData>();

        /// <summary>
        /// Gives an empty base record. Nothing raises PropertyChanged during construction, because
        /// the fields are written directly.
        /// </summary>
        public PartyMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Only the identity pair goes into the base record; everything else starts empty.
        /// </summary>
        public PartyMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }

        /// <summary>
        /// Id, name, type, parent, group and the other identity fields of the account.
        /// </summary>
        public CommonMstData BaseData
        {
            get { return baseData; }
            set { baseData = value; FirePropertyChanged(nameof(BaseData)); }
        }
        /// <summary>
        /// The account master type the record belongs to.
        /// </summary>
        public MstTypeAccountsData Type
        {
            get { return type; }
            set { type = value; FirePropertyChanged(nameof(Type)); }
        }
        public string Alias
        {
            get { return alias; }
            set { alias = value; FirePropertyChanged(nameof(Alias)); }
        }
        public string VoucherSeriesText
        {
            get { return voucherSeriesText; }
            set { voucherSeriesText = value; FirePropertyChanged(nameof(VoucherSeriesText)); }
        }
        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; FirePropertyChanged(nameof(ImagePath)); }
        }
        public decimal Balance
        {
            get { return balance; }
            set { balance = value; FirePropertyChanged(nameof(Balance)); }
        }
        public bool ConsiderforMRP
        {
            get { return considerforMRP; }
            set { considerforMRP = value; FirePropertyChanged(nameof(ConsiderforMRP)); }
        }
        public CommonMstData AssessType
        {
            get { return assessType; }
            set { assessType = value; FirePropertyChanged(nameof(AssessType)); }
        }
        public CommonMstData BranchZone
        {
            get { return branchZone; }
            set { branchZone = value; FirePropertyChanged(nameof(BranchZone)); }
        }
        public CommonMstData HSN
        {
            get { return hSN; }
            set { hSN = value; FirePropertyChanged(nameof(HSN)); }
        }
        public AccountAddressData AddressData
        {
            get { return addressData; }
            // Replacing AddressData raises AddressData. Changing a field inside the address raises
            // only the address object's own event.
            set { addressData = value; FirePropertyChanged(nameof(AddressData)); }
        }
        public AccountAddressData DeliveryAddressData
        {
            get { return deliveryAddressData; }
            set { deliveryAddressData = value; FirePropertyChanged(nameof(DeliveryAddressData)); }
        }
        public AccountBankInfoData BankInfoData
        {
            get { return bankInfoData; }
            set { bankInfoData = value; FirePropertyChanged(nameof(BankInfoData)); }
        }
        public AccountPersonalInfoData PersonalInfoData
        {
            get { return personalInfoData; }
            set { personalInfoData = value; FirePropertyChanged(nameof(PersonalInfoData)); }
        }
        public AccountPreferencesData PreferencesData
        {
            get { return preferencesData; }
            set { preferencesData = value; FirePropertyChanged(nameof(PreferencesData)); }
        }
        public AccountRegistrationInfoData RegistrationInfoData
        {
            get { return registrationInfoData; }
            set { registrationInfoData = value; FirePropertyChanged(nameof(RegistrationInfoData)); }
        }
        public AccountVehicleData VehicleData
        {
            get { return vehicleData; }
            set { vehicleData = value; FirePropertyChanged(nameof(VehicleData)); }
        }
        public AccountWebLoginInfoData WebLoginInfoData
        {
            get { return webLoginInfoData; }
            set { webLoginInfoData = value; FirePropertyChanged(nameof(WebLoginInfoData)); }
        }
        public CustomerCRMInfoData CustomerCRMInfoData
        {
            get { return customerCRMInfoData; }
            set { customerCRMInfoData = value; FirePropertyChanged(nameof(CustomerCRMInfoData)); }
        }
        /// <summary>
        /// Holds the "all product types" choice (All = 1); the single types chosen otherwise are
        /// the rows of ProductTypeDataSource.
        /// </summary>
        public CustomerAccountsProductTypeData ProductTypeData
        {
            get { return productTypeData; }
        }
        public ObservableCollection<ApplicableVoucherTypeData> ApplicableVoucherTypeDataSource
        {
            get { return applicableVoucherTypeDataSource; }
            // Assigning a new collection raises ApplicableVoucherTypeDataSource, so bindings move
            // to the new list. Later changes to the old list no longer reach a view bound through
            // this property.
            set { applicableVoucherTypeDataSource = value; FirePropertyChanged(nameof(ApplicableVoucherTypeDataSource)); }
        }
        public ObservableCollection<AccountsMstApplicableBranchesData> ApplicableBranchesDataSource
        {
            // Has no setter: callers change the contents with Add, Remove or Clear and never
            // assign a new list.
            get { return applicableBranchesDataSource; }
        }
        public ObservableCollection<ApplicableSubLedgersData> ApplicableSubLedgersDataSource
        {
            get { return applicableSubLedgersDataSource; }
        }
        public ObservableCollection<ProductTaxesData> TaxesDataSource
        {
            get { return taxesDataSource; }
        }
        public ObservableCollection<CustomerAccountsStoresData> StoresDataSource
        {
            get { return storesDataSource; }
        }
        public ObservableCollection<CustomerAccountsProductsData> ProductsDataSource
        {
            get { return productsDataSource; }
        }
        public ObservableCollection<CustomerAccountsProductTypeData> ProductTypeDataSource
        {
            get { return productTypeDataSource; }
        }

        /// <summary>
        /// The ?. operator reads the handler once and calls it only when at least one subscriber
        /// exists.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
