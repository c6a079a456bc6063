/*
 * Holds the header of a pending authorization as a bindable object, including date, voucher
 * number, party, branches, account, amount, quantity, user name, remarks and several identifiers.
 * It also carries its list of PendingAuthorizationBodyData lines. Most setters store the value and
 * raise PropertyChanged through FirePropertyChanged, but PendingDataSource and PendingId store
 * without notifying. Date, FromDate and ToDate also have read-only string views in year-month-day
 * form, computed on each read. Field initializers give strings, party objects, dates and the line
 * list non-null starting values, but setters accept null unchanged.
 */
using System.ComponentModel;
using System;
using RalsaZa.DataModels;
using System.Collections.Generic;

namespace SyveNix.Authorization
{
    public class PendingAuthorizationData : INotifyPropertyChanged
    {
        public DateTime Date
        {
            get { return date; }
            set { date = value; FirePropertyChanged("Date"); }
        }
        /// <summary>
        /// Formatted from the field on each read. Setting Date raises only "Date", so a binding to
        /// this string is not told to refresh.
        /// </summary>
        public string DateAsString
        {
            get { return date.ToString("yyyy-MM-dd"); }
        }
        public string VoucherNo
        {
            get { return voucherNo; }
            set { voucherNo = value; FirePropertyChanged("VoucherNo"); }
        }
        public PartyMstData Party
        {
            get { return party; }
            set { party = value; FirePropertyChanged("Party"); }
        }

        /// <summary>
        /// Each date field calls DateTime.Now separately at construction. FromDate and ToDate
        /// therefore start at nearly the same instant until a caller sets a range.
        /// </summary>
        private DateTime       date            = DateTime.Now;
        private string         voucherNo       = string.Empty;
        private PartyMstData   party           = new PartyMstData();
        private PartyMstData   branch          = new PartyMstData();
        private long           pendingId;
        private DateTime       toDate          = DateTime.Now;
        private DateTime       fromDate        = DateTime.Now;
        private int            select;
        private string         account         = string.Empty;
        private decimal        amount          ;
        /// <summary>
        /// A separate string not derived from date: changing Date leaves Datee untouched and vice
        /// versa.
        /// </summary>
        private string         datee           =string.Empty;
        private int            menuItemId      ;
        private long           transId         ;
        private PartyMstData   frombranch      = new PartyMstData();
        private int            pendingTypeId   ;
        private decimal        qty             ;
        private long           productId       ;
        private int            baseMenuItemId  ;
        private int            rNo             ;
        private string         username        = string.Empty;
        private string         remarks         = string.Empty;
        /// <summary>
        /// Starts as an empty list, so the header can be filled before any lines are added.
        /// </summary>
        private List<PendingAuthorizationBodyData> pendingDataSource = new List<PendingAuthorizationBodyData>();

        public int BaseMenuItemId
        {
            get=> baseMenuItemId; 
            set{ baseMenuItemId = value; FirePropertyChanged("BaseMenuItemId"); }
        }
        public string Remarks
        {
            get=> remarks; 
            set{
                remarks = value; FirePropertyChanged("Remarks");
            }
        }
        public string Username
        {
            get=> username; 
            set{ username = value; FirePropertyChanged("Username"); }
        }
        public long ProductId
        {
            get=> productId; 
            set{
                productId = value; FirePropertyChanged("ProductId");
            }
        }
        public int RNo
        {
            get=> rNo; 
            set{
                rNo = value; FirePropertyChanged("RNo");
            }
        }
        public decimal Qty
        {
            get=> qty; 
            set{
                qty = value; FirePropertyChanged("Qty");
            }

        }
        public  PartyMstData  FromBranch
        {
            get=>frombranch;
            set{
                frombranch = value;FirePropertyChanged("FromBranch");

            }
        }
          public string  Datee
        {
            get=>datee;
            set{
              datee =  value; FirePropertyChanged("Datee");
            }
        }
        public string Account
        {
            get=>account;
            set{
                account = value;FirePropertyChanged("Account");
            }
        }
    
       /// <summary>
       /// Reads through the FromDate property and keeps only the date part, zero-padded; month 3
       /// and day 7 become "03" and "07". Like ToDateAsyyyyMMdd, it gets no notification of its own
       /// when the underlying date changes.
       /// </summary>
       public string FromDateAsyyyyMMdd
        {
            get { return FromDate.ToString("yyyy-MM-dd"); }
        }
        public string ToDateAsyyyyMMdd
        {
            get { return ToDate.ToString("yyyy-MM-dd"); }
        }
         public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; FirePropertyChanged("ToDate"); }
        }
         public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; FirePropertyChanged("FromDate"); }
        }
        public int PendingTypeId
        {
            get=>pendingTypeId;
            set{

                pendingTypeId=value;FirePropertyChanged("PendingTypeId");

            }
        }
        public int MenuItemId
        {
            get=>menuItemId;
            set{

                menuItemId = value;FirePropertyChanged("MenuItemId");

            }
        }
        public long TransId
        {
            get=>transId;
            set{

                 transId = value;FirePropertyChanged("TransId");

            }
        }
       

        /// <summary>
        /// Assigning a new list raises no notification. Adding or removing rows raises none either,
        /// since List&lt;T&gt; does not report collection changes, so consumers see them only by
        /// re-reading the property.
        /// </summary>
        public List<PendingAuthorizationBodyData> PendingDataSource
        {
            get { return pendingDataSource; }
            set { pendingDataSource = value; }
        }

        public PartyMstData Branch
        {
            get { return branch; }
            set { branch = value; FirePropertyChanged("Branch"); }
        }
        public int Select
        {
            get { return select; }
            set { select = value; FirePropertyChanged("Select"); }
        }

        public decimal Amount
        {
            get { return amount; }
            set { amount = value; FirePropertyChanged("Amount"); }
        }
        /// <summary>
        /// Apart from PendingDataSource, the only settable property here whose setter skips
        /// FirePropertyChanged.
        /// </summary>
        public long PendingId
        {
            get { return pendingId; }
            set { pendingId = value; }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a handler is attached and the name is non-empty. No null repair is
        /// done, so a Party, Branch or FromBranch set to null stays null.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
   
}
