/*
 * Holds one record of a trial balance report together with the query context it belongs to: from,
 * to and as-at dates with text forms of them, branch, account and parent references, amounts,
 * opening and closing balances, type data, an SF value and ten numbered Dr/Cr pairs. Nearly every
 * property stores its value and then calls FireProperyChanged with its own name, which raises
 * PropertyChanged when a handler is attached. RNo and AccountId are the exceptions and announce
 * nothing. The text date properties are computed on each read from their DateTime and have no
 * notice of their own.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace GarbeVik
{
    /// <summary>
    /// Most members are a backing field and a notifying property written on one line; the field
    /// initialiser gives the value a fresh instance starts with.
    /// </summary>
    public class TrialBalanceReportData : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to DateTime.Now at construction, so an untouched instance carries the local
        /// date and time of its creation, including the time of day.
        /// </summary>
        private DateTime fromDate = DateTime.Now; public DateTime FromDate { get { return fromDate; } set { fromDate = value; FireProperyChanged("FromDate"); } }
        /// <summary>
        /// Computed on each read as four-digit year, two-digit month and two-digit day joined by
        /// hyphens, which drops the time of day. FromDate's setter notifies only under the name
        /// FromDate, so a listener bound to this text is not told when FromDate changes.
        /// </summary>
        public string FromDateAsyyyyMMdd { get { return FromDate.ToString("yyyy-MM-dd"); } }
        private DateTime toDate = DateTime.Now; public DateTime ToDate { get { return toDate; } set { toDate = value; FireProperyChanged("ToDate"); } }
        public string ToDateAsyyyyMMdd { get { return ToDate.ToString("yyyy-MM-dd"); } }
        /// <summary>
        /// Branch, Account and ParentAccountId start as new CommonMstData objects, so they are
        /// non-null until something assigns null.
        /// </summary>
        private CommonMstData branch = new CommonMstData(); public CommonMstData Branch { get { return branch; } set { branch = value; FireProperyChanged("Branch"); } }
        /// <summary>
        /// Auto-property, so changing RNo raises no PropertyChanged.
        /// </summary>
        public int RNo { get; set; }
        private CommonMstData account = new CommonMstData(); public CommonMstData Account { get { return account; } set { account = value; FireProperyChanged("Account"); } }
        private string accountName = string.Empty; public string AccountName { get { return accountName; } set { accountName = value; FireProperyChanged("AccountName"); } }
        /// <summary>
        /// Debit and Credit here are decimals, and Dr and Cr below are separate decimals; nothing
        /// in the class adds, nets or compares them.
        /// </summary>
        private decimal debit = 0; public decimal Debit { get { return debit; } set { debit = value; FireProperyChanged("Debit"); } }
        private decimal credit = 0; public decimal Credit { get { return credit; } set { credit = value; FireProperyChanged("Credit"); } }
        /// <summary>
        /// AsAt and AsAtDate are independent fields; setting one leaves the other at its own value.
        /// </summary>
        private DateTime asAt = DateTime.Now; public DateTime AsAt { get { return asAt; } set { asAt = value; FireProperyChanged("AsAt"); } }
        private string typeName = string.Empty; public string TypeName { get { return typeName; } set { typeName = value; FireProperyChanged("TypeName"); } }
        private CommonMstData parentAccountId = new CommonMstData(); public CommonMstData ParentAccountId { get { return parentAccountId; } set { parentAccountId = value; FireProperyChanged("ParentAccountId"); } }
        private string parentName = string.Empty; public string ParentName { get { return parentName; } set { parentName = value; FireProperyChanged("ParentName"); } }
        private string accountGroup = string.Empty; public string AccountGroup { get { return accountGroup; } set { accountGroup = value; FireProperyChanged("AccountGroup"); } }
        /// <summary>
        /// dr and cr have no initialiser, but as decimal fields they still start at 0.
        /// </summary>
        private decimal dr; public decimal Dr { get { return dr; } set { dr = value; FireProperyChanged("Dr"); } }
        private decimal cr; public decimal Cr { get { return cr; } set { cr = value; FireProperyChanged("Cr"); } }
        /// <summary>
        /// Each balance has a decimal and a separately set string; setting one leaves the other as
        /// it was.
        /// </summary>
        private string openingBalStr = string.Empty; public string OpeningBalStr { get { return openingBalStr; } set { openingBalStr = value; FireProperyChanged("OpeningBalStr"); } }
        private decimal openingBal=0; public decimal OpeningBal { get { return openingBal; } set { openingBal = value; FireProperyChanged("OpeningBal"); } }
        private string openingBalInCCStr = string.Empty; public string OpeningBalInCCStr { get { return openingBalInCCStr; } set { openingBalInCCStr = value; FireProperyChanged("OpeningBalInCCStr"); } }
        private decimal openingBalInCC = 0; public decimal OpeningBalInCC { get { return openingBalInCC; } set { openingBalInCC = value; FireProperyChanged("OpeningBalInCC"); } }
        private string closeingBalStr = string.Empty; public string CloseingBalStr { get { return closeingBalStr; } set { closeingBalStr = value; FireProperyChanged("CloseingBalStr"); } }
        private string closeingBalInCCStr = string.Empty; public string CloseingBalInCCStr { get { return closeingBalInCCStr; } set { closeingBalInCCStr = value; FireProperyChanged("CloseingBalInCCStr"); } }
        private DateTime asAtDate = DateTime.Now; public DateTime AsAtDate { get { return asAtDate; } set { asAtDate = value; FireProperyChanged("AsAtDate"); } }
        /// <summary>
        /// Two text forms of AsAtDate, one year-first and one day-first. Both are recomputed on
        /// every read, and neither is announced when AsAtDate changes.
        /// </summary>
        public string AsAtDateAsyyyyMMdd { get { return AsAtDate.ToString("yyyy-MM-dd"); } }
        public string AsAtDateAsddMMyyyy { get { return AsAtDate.ToString("dd-MM-yyyy"); } }
        private decimal debitInCC = 0; public decimal DebitInCC { get { return debitInCC; } set { debitInCC = value; FireProperyChanged("DebitInCC"); } }
        private decimal creditInCC = 0; public decimal CreditInCC { get { return creditInCC; } set { creditInCC = value; FireProperyChanged("CreditInCC"); } }
        private decimal closeingBal; public decimal CloseingBal { get { return closeingBal; } set { closeingBal = value; FireProperyChanged("CloseingBal"); } }
        private decimal closeingBalInCC; public decimal CloseingBalInCC { get { return closeingBalInCC; } set { closeingBalInCC = value; FireProperyChanged("CloseingBalInCC"); } }
        /// <summary>
        /// ParentId and ParentParentId are plain numbers defaulting to 0; the class does not check
        /// them against ParentAccountId or against each other.
        /// </summary>
        private long parentId; public long ParentId { get { return parentId; } set { parentId = value; FireProperyChanged("ParentId"); } }
        private long parentParentId; public long ParentParentId { get { return parentParentId; } set { parentParentId = value; FireProperyChanged("ParentParentId"); } }
        /// <summary>
        /// TypeId and TypeName are stored separately; nothing keeps the name matching the id.
        /// </summary>
        private int typeId; public int TypeId { get { return typeId; } set { typeId = value; FireProperyChanged("TypeId"); } }
        /// <summary>
        /// Ten numbered Dr/Cr pairs with the same names as those on the tree row type in this
        /// namespace, each behind its own notifying property; no code here copies values between
        /// the two types.
        /// </summary>
        private decimal b1Cr = 0;
        private decimal b1Dr = 0;
        private decimal b2Dr=0;
        private decimal b2Cr=0;
        private decimal b3Dr = 0;
        private decimal b3Cr = 0;
        private decimal b4Dr = 0;
        private decimal b4Cr = 0;
        private decimal b5Dr = 0;
        private decimal b5Cr = 0;
        private decimal b6Dr = 0;
        private decimal b6Cr = 0;
        private decimal b7Dr = 0;
        private decimal b7Cr = 0;
        private decimal b8Dr = 0;
        private decimal b8Cr = 0;
        private decimal b9Dr = 0;
        private decimal b9Cr = 0;
        private decimal b10Dr = 0;
        private decimal b10Cr = 0;
        private int sF;
        /// <summary>
        /// Integer with no range check; any value is stored and announced.
        /// </summary>
        public int SF {
            get { return sF; }
            set
            {
                sF = value;
                FireProperyChanged("SF");
            }
        }

        public decimal B1Cr
        {
            get { return b1Cr; }
            set
            {
                b1Cr = value;
                // The literal names the property and must stay identical to it, or listeners
                // filtering by name will miss the change.
                FireProperyChanged("B1Cr");
            }
        }

        public decimal B1Dr
        {
            get { return b1Dr; }
            set
            {
                b1Dr = value;
                FireProperyChanged("B1Dr");
            }
        }

        public decimal B2Dr
        {
            get { return b2Dr; }
            set
            {
                b2Dr = value;
                FireProperyChanged("B2Dr");
            }
        }

        public decimal B2Cr
        {
            get { return b2Cr; }
            set
            {
                b2Cr = value;
                FireProperyChanged("B2Cr");
            }
        }

        public decimal B3Dr
        {
            get { return b3Dr; }
            set
            {
                b3Dr = value;
                FireProperyChanged("B3Dr");
            }
        }

        public decimal B3Cr
        {
            get { return b3Cr; }
            set
            {
                b3Cr = value;
                FireProperyChanged("B3Cr");
            }
        }

        public decimal B4Dr
        {
            get { return b4Dr; }
            set
            {
                b4Dr = value;
                FireProperyChanged("B4Dr");
            }
        }

        public decimal B4Cr
        {
            get { return b4Cr; }
            set
            {
                b4Cr = value;
                FireProperyChanged("B4Cr");
            }
        }

        public decimal B5Dr
        {
            get { return b5Dr; }
            set
            {
                b5Dr = value;
                FireProperyChanged("B5Dr");
            }
        }

        public decimal B5Cr
        {
            get { return b5Cr; }
            set
            {
                b5Cr = value;
                FireProperyChanged("B5Cr");
            }
        }

        public decimal B6Dr
        {
            get { return b6Dr; }
            set
            {
                b6Dr = value;
                FireProperyChanged("B6Dr");
            }
        }

        public decimal B6Cr
        {
            get { return b6Cr; }
            set
            {
                b6Cr = value;
                FireProperyChanged("B6Cr");
            }
        }

        public decimal B7Dr
        {
            get { return b7Dr; }
            set
            {
                b7Dr = value;
                FireProperyChanged("B7Dr");
            }
        }

        public decimal B7Cr
        {
            get { return b7Cr; }
            set
            {
                b7Cr = value;
                FireProperyChanged("B7Cr");
            }
        }

        public decimal B8Dr
        {
            get { return b8Dr; }
            set
            {
                b8Dr = value;
                FireProperyChanged("B8Dr");
            }
        }

        public decimal B8Cr
        {
            get { return b8Cr; }
            set
            {
                b8Cr = value;
                FireProperyChanged("B8Cr");
            }
        }

        public decimal B9Dr
        {
            get { return b9Dr; }
            set
            {
                b9Dr = value;
                FireProperyChanged("B9Dr");
            }
        }

        public decimal B9Cr
        {
            get { return b9Cr; }
            set
            {
                b9Cr = value;
                FireProperyChanged("B9Cr");
            }
        }

        public decimal B10Dr
        {
            get { return b10Dr; }
            set
            {
                b10Dr = value;
                FireProperyChanged("B10Dr");
            }
        }

        public decimal B10Cr
        {
            get { return b10Cr; }
            set
            {
                b10Cr = value;
                FireProperyChanged("B10Cr");
            }
        }
        /// <summary>
        /// A public field rather than a property: assigning it runs no code and raises no
        /// PropertyChanged, and it starts at 0.
        /// </summary>
        public long AccountId;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached or the name is null or empty. Otherwise it
        /// calls the handlers synchronously, so they see the new value before the setter returns.
        /// </summary>
        private void FireProperyChanged(string propertyName)
        {
            if ((PropertyChanged != null) && (!string.IsNullOrEmpty(propertyName)))
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
