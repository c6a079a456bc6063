/*
 * Holds voucher series settings as two bindable data objects whose property setters each store the
 * value and then raise PropertyChanged with the property's own name. The first class carries one
 * int and two strings under the names DefaultVS, VS and VN. The second describes an advanced
 * series as a set of components: default series, user, date, branch, party or account, executive,
 * sales or purchase account, class and voucher type. Most components have an include flag, a
 * sequence string and a separator string. Its notifier also turns a null assigned to most of those
 * strings back into the empty string by going through the setter a second time, but only while at
 * least one handler is attached.
 */
#region NameSpaces
using System;

using FI_DataLib;
using CalroVio;
using TellaDex;
using System.ComponentModel;
using GarbeVik;
using System.Windows;
#endregion

namespace RalsaZa.ToolModels
{
    #region Classes
    /// <summary>
    /// Bindable holder for one int and two strings; the strings start empty, but their setters
    /// accept null and keep it as is.
    /// </summary>
    public class AdvancedDefaultVoucherSeriesConfigurationData : INotifyPropertyChanged
    {
        #region Member Variables
        #endregion

        #region Constructors
        /// <summary>
        /// Nothing to set up here: the field initializers already give both strings the empty
        /// string and the int its default of 0.
        /// </summary>
        public AdvancedDefaultVoucherSeriesConfigurationData()
        {

        }
        #endregion

        #region Methods

        #endregion

        #region Properties
       
        /// <summary>
        /// Backing field for DefaultVS, 0 until assigned.
        /// </summary>
        private int defaultVS;
        public int DefaultVS
        {
            get { return defaultVS; }
            // The value is stored before notifying, so a handler that reads the property sees the
            // new value; there is no equality check, so assigning the same value again still
            // raises the event.
            set { defaultVS = value; this.FireProperyChanged("DefaultVS"); }
        }

        /// <summary>
        /// Starts as the empty string; unlike the second class, nothing here replaces an assigned
        /// null.
        /// </summary>
        private string vs = string.Empty;
        public string VS
        {
            get { return vs; }
            set { vs = value; this.FireProperyChanged("VS"); }
        }

        /// <summary>
        /// Same pattern as VS: empty at construction, any later value including null is stored and
        /// reported unchanged.
        /// </summary>
        private string vn = string.Empty;
        public string VN
        {
            get { return vn; }
            set { vn = value; this.FireProperyChanged("VN"); }
        }

        #endregion

        #region EventHandllers

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Stays null until something subscribes, which is why the notifier tests it before
        /// invoking.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached and the name is neither null nor empty;
        /// callers pass the exact property name so a binding on that name refreshes.
        /// </summary>
        private void FireProperyChanged(string propertyName)
        {
            // With no subscribers this whole method does nothing, so setting values before binding
            // raises no event at all.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

    /// <summary>
    /// Settings for an advanced voucher series, grouped by component: an Include flag plus Sequence
    /// and Separator strings, with extra Text, No and Format strings on some groups; every setter
    /// goes through the notifier below, which also replaces null with the empty string for most of
    /// the string properties.
    /// </summary>
    public class AdvancedVoucherSeriesConfigurationData : INotifyPropertyChanged
    {
        #region Constructors
        public AdvancedVoucherSeriesConfigurationData()
        {
        }
        #endregion

        #region Methods

        #endregion

        #region Properties

        //ADVANCE VOUCHER SERIES TABLE PROPERTIES
        private int advancedVS;
        /// <summary>
        /// The backing field is named advancedVS while the property and its notification use
        /// AdvanceVS; a binding must use the property name.
        /// </summary>
        public int AdvanceVS
        {
            get { return advancedVS; }
            set { advancedVS = value; this.FireProperyChanged("AdvanceVS"); }
        }
        /// <summary>
        /// Include flags default to false, so a new object has every component switched off until
        /// the caller turns it on.
        /// </summary>
        private bool includeDefaultVoucherSeries;
        public bool IncludeDefaultVoucherSeries
        {
            get { return includeDefaultVoucherSeries; }
            set { includeDefaultVoucherSeries = value; this.FireProperyChanged("IncludeDefaultVoucherSeries"); }
        }
        /// <summary>
        /// All sequence and separator strings start as the empty string rather than null.
        /// </summary>
        private string defaultVoucherSeriesSequence = string.Empty;
        public string DefaultVoucherSeriesSequence
        {
            get { return defaultVoucherSeriesSequence; }
            set { defaultVoucherSeriesSequence = value; this.FireProperyChanged("DefaultVoucherSeriesSequence"); }
        }
        private string defaultVoucherSeriesSeparator = string.Empty;
        public string DefaultVoucherSeriesSeparator
        {
            get { return defaultVoucherSeriesSeparator; }
            set { defaultVoucherSeriesSeparator = value; this.FireProperyChanged("DefaultVoucherSeriesSeparator"); }
        }
        private string defaultVoucherSeriesText = string.Empty;
        public string DefaultVoucherSeriesText
        {
            get { return defaultVoucherSeriesText; }
            set { defaultVoucherSeriesText = value; this.FireProperyChanged("DefaultVoucherSeriesText"); }
        }
        /// <summary>
        /// Starts empty, but this name is not among those the notifier checks, so a null assigned
        /// here is stored and stays null.
        /// </summary>
        private string defaultVoucherSeriesNo = string.Empty;
        public string DefaultVoucherSeriesNo
        {
            get { return defaultVoucherSeriesNo; }
            set { defaultVoucherSeriesNo = value; this.FireProperyChanged("DefaultVoucherSeriesNo"); }
        }
        private bool includeUser;
        public bool IncludeUser
        {
            get { return includeUser; }
            set { includeUser = value; this.FireProperyChanged("IncludeUser"); }
        }
        private string userSequence = string.Empty;
        public string UserSequence
        {
            get { return userSequence; }
            set { userSequence = value; this.FireProperyChanged("UserSequence"); }
        }
        private string userSeparator = string.Empty;
        public string UserSeparator
        {
            get { return userSeparator; }
            set { userSeparator = value; this.FireProperyChanged("UserSeparator"); }
        }
        private bool includeDate;
        public bool IncludeDate
        {
            get { return includeDate; }
            set { includeDate = value; this.FireProperyChanged("IncludeDate"); }
        }
        private string dateSequence = string.Empty;
        public string DateSequence
        {
            get { return dateSequence; }
            set { dateSequence = value; this.FireProperyChanged("DateSequence"); }
        }
        private string dateSeparator = string.Empty;
        public string DateSeparator
        {
            get { return dateSeparator; }
            set { dateSeparator = value; this.FireProperyChanged("DateSeparator"); }
        }
        /// <summary>
        /// Date is the only component with a format string; the notifier also turns a null here
        /// into the empty string.
        /// </summary>
        private string dateFormat = string.Empty;
        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; this.FireProperyChanged("DateFormat"); }
        }
        private bool includeBranch;
        public bool IncludeBranch
        {
            get { return includeBranch; }
            set { includeBranch = value; this.FireProperyChanged("IncludeBranch"); }
        }
        private string branchSequence = string.Empty;
        public string BranchSequence
        {
            get { return branchSequence; }
            set { branchSequence = value; this.FireProperyChanged("BranchSequence"); }
        }
        private string branchSeparator = string.Empty;
        public string BranchSeparator
        {
            get { return branchSeparator; }
            set { branchSeparator = value; this.FireProperyChanged("BranchSeparator"); }
        }
        private bool includePartyOrAccount;
        public bool IncludePartyOrAccount
        {
            get { return includePartyOrAccount; }
            set { includePartyOrAccount = value; this.FireProperyChanged("IncludePartyOrAccount"); }
        }
        private string partyOrAccountSequence = string.Empty;
        public string PartyOrAccountSequence
        {
            get { return partyOrAccountSequence; }
            set { partyOrAccountSequence = value; this.FireProperyChanged("PartyOrAccountSequence"); }
        }
        private string partyOrAccountSeparator = string.Empty;
        public string PartyOrAccountSeparator
        {
            get { return partyOrAccountSeparator; }
            set { partyOrAccountSeparator = value; this.FireProperyChanged("PartyOrAccountSeparator"); }
        }
        private bool includeExecutive;
        public bool IncludeExecutive
        {
            get { return includeExecutive; }
            set { includeExecutive = value; this.FireProperyChanged("IncludeExecutive"); }
        }
        /// <summary>
        /// The field spelling differs from the property name; the notification string
        /// ExecutiveSequence matches the property and the notifier's check, which is what matters.
        /// </summary>
        private string exectiveSequence = string.Empty;
        public string ExecutiveSequence
        {
            get { return exectiveSequence; }
            set { exectiveSequence = value; this.FireProperyChanged("ExecutiveSequence"); }
        }
        private string executiveSeparator = string.Empty;
        public string ExecutiveSeparator
        {
            get { return executiveSeparator; }
            set { executiveSeparator = value; this.FireProperyChanged("ExecutiveSeparator"); }
        }
        /// <summary>
        /// The sales or purchase account names use a lowercase "or", and the notifier's checks use
        /// the same spelling; a renamed property would need the matching string changed there too.
        /// </summary>
        private bool includeSalesorPurchaseAccount;
        public bool IncludeSalesorPurchaseAccount
        {
            get { return includeSalesorPurchaseAccount; }
            set { includeSalesorPurchaseAccount = value; this.FireProperyChanged("IncludeSalesorPurchaseAccount"); }
        }
        private string salesorPurchaseAccountSequence = string.Empty;
        public string SalesorPurchaseAccountSequence
        {
            get { return salesorPurchaseAccountSequence; }
            set { salesorPurchaseAccountSequence = value; this.FireProperyChanged("SalesorPurchaseAccountSequence"); }
        }
        private string salesorPurchaseAccountSeparator = string.Empty;
        public string SalesorPurchaseAccountSeparator
        {
            get { return salesorPurchaseAccountSeparator; }
            set { salesorPurchaseAccountSeparator = value; this.FireProperyChanged("SalesorPurchaseAccountSeparator"); }
        }
        private bool includeClass;
        public bool IncludeClass
        {
            get { return includeClass; }
            set { includeClass = value; this.FireProperyChanged("IncludeClass"); }
        }
        private string classSequence = string.Empty;
        public string ClassSequence
        {
            get { return classSequence; }
            set { classSequence = value; this.FireProperyChanged("ClassSequence"); }
        }
        private string classSeparator = string.Empty;
        public string ClassSeparator
        {
            get { return classSeparator; }
            set { classSeparator = value; this.FireProperyChanged("ClassSeparator"); }
        }
        private bool includeVoucherType;
        public bool IncludeVoucherType
        {
            get { return includeVoucherType; }
            set { includeVoucherType = value; this.FireProperyChanged("IncludeVoucherType"); }
        }
        private string voucherTypeSequence = string.Empty;
        public string VoucherTypeSequence
        {
            get { return voucherTypeSequence; }
            set { voucherTypeSequence = value; this.FireProperyChanged("VoucherTypeSequence"); }
        }
        private string voucherTypeSeparator = string.Empty;
        public string VoucherTypeSeparator
        {
            get { return voucherTypeSeparator; }
            set { voucherTypeSeparator = value; this.FireProperyChanged("VoucherTypeSeparator"); }
        }
        #endregion
        #region EventHandllers

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Null until something subscribes; the null replacement below depends on this being
        /// non-null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event and then, for the listed string properties, assigns the empty string
        /// through the setter when the stored value is null; both steps sit inside the subscriber
        /// check, so without handlers a null is kept.
        /// </summary>
        private void FireProperyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // Raised before the null check, so for a null assignment handlers first see null
                // and then get a second notification carrying the empty string.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Example: setting DefaultVoucherSeriesSequence to null stores null, raises the
                // event, reaches this branch and assigns the empty string through the setter; that
                // re-enters this method, raises again and stops because the value is no longer
                // null, so the recursion goes only one level deep.
                if (propertyName.Equals("DefaultVoucherSeriesSequence"))
                {
                    if (this.DefaultVoucherSeriesSequence == null)
                    {
                        this.DefaultVoucherSeriesSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("DefaultVoucherSeriesSeparator"))
                {
                    if (this.DefaultVoucherSeriesSeparator == null)
                    {
                        this.DefaultVoucherSeriesSeparator = string.Empty;
                    }
                }
                // DefaultVoucherSeriesText is normalized like the sequence and separator strings,
                // while DefaultVoucherSeriesNo has no branch here.
                if (propertyName.Equals("DefaultVoucherSeriesText"))
                {
                    if (this.DefaultVoucherSeriesText == null)
                    {
                        this.DefaultVoucherSeriesText = string.Empty;
                    }
                }

                // User, date, branch, party or account and executive strings follow the same
                // check, each keyed on the exact property name string.
                if (propertyName.Equals("UserSequence"))
                {
                    if (this.UserSequence == null)
                    {
                        this.UserSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("UserSeparator"))
                {
                    if (this.UserSeparator == null)
                    {
                        this.UserSeparator = string.Empty;
                    }
                }

                // The three date strings, sequence, separator and format, each get their own
                // branch.
                if (propertyName.Equals("DateSequence"))
                {
                    if (this.DateSequence == null)
                    {
                        this.DateSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("DateSeparator"))
                {
                    if (this.DateSeparator == null)
                    {
                        this.DateSeparator = string.Empty;
                    }
                }
                if (propertyName.Equals("DateFormat"))
                {
                    if (this.DateFormat == null)
                    {
                        this.DateFormat = string.Empty;
                    }
                }

                if (propertyName.Equals("BranchSequence"))
                {
                    if (this.BranchSequence == null)
                    {
                        this.BranchSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("BranchSeparator"))
                {
                    if (this.BranchSeparator == null)
                    {
                        this.BranchSeparator = string.Empty;
                    }
                }

                if (propertyName.Equals("PartyOrAccountSequence"))
                {
                    if (this.PartyOrAccountSequence == null)
                    {
                        this.PartyOrAccountSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("PartyOrAccountSeparator"))
                {
                    if (this.PartyOrAccountSeparator == null)
                    {
                        this.PartyOrAccountSeparator = string.Empty;
                    }
                }

                if (propertyName.Equals("ExecutiveSequence"))
                {
                    if (this.ExecutiveSequence == null)
                    {
                        this.ExecutiveSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("ExecutiveSeparator"))
                {
                    if (this.ExecutiveSeparator == null)
                    {
                        this.ExecutiveSeparator = string.Empty;
                    }
                }
                // Each name matches at most one branch, so the order of these checks does not
                // change the result; only the matching branch can reassign.
                if (propertyName.Equals("VoucherTypeSequence"))
                {
                    if (this.VoucherTypeSequence == null)
                    {
                        this.VoucherTypeSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("VoucherTypeSeparator"))
                {
                    if (this.VoucherTypeSeparator == null)
                    {
                        this.VoucherTypeSeparator = string.Empty;
                    }
                }
                // The name compared here must match the notification string sent by the
                // SalesorPurchaseAccountSequence setter exactly, because Equals is case-sensitive.
                if (propertyName.Equals("SalesorPurchaseAccountSequence"))
                {
                    if (this.SalesorPurchaseAccountSequence == null)
                    {
                        this.SalesorPurchaseAccountSequence = string.Empty;
                    }
                }
                if (propertyName.Equals("SalesorPurchaseAccountSeparator"))
                {
                    if (this.SalesorPurchaseAccountSeparator == null)
                    {
                        this.SalesorPurchaseAccountSeparator = string.Empty;
                    }
                }

                // The class separator is checked before the class sequence, which has no effect
                // since a single call matches only one name.
                if (propertyName.Equals("ClassSeparator"))
                {
                    if (this.ClassSeparator == null)
                    {
                        this.ClassSeparator = string.Empty;
                    }
                }

                // Last branch; a name outside the listed ones, such as a flag or the int, only
                // raises the event once and returns.
                if (propertyName.Equals("ClassSequence"))
                {
                    if (this.ClassSequence == null)
                    {
                        this.ClassSequence = string.Empty;
                    }
                }
            }
        }
        #endregion
    }
    #endregion

}
