/*
 * Holds one row of a profit-and-loss report as a bindable object. Every setter except TreeId's and
 * RNo's stores its value and then calls FirePropertyChanged with the property's name, which raises
 * PropertyChanged for any subscriber. The row carries account and group names, a date range, debit
 * and credit totals with InCC counterparts, income and expense amounts, ten numbered debit and
 * credit pairs, and two CommonMstData references. After notifying, FirePropertyChanged replaces a
 * null Accounts or Branch with a new CommonMstData, so a view with a subscribed handler does not
 * keep a null there.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace GarbeVik.DynamicAddedReports
{
    public class ProfitAndLossReportData : INotifyPropertyChanged
    {
        /// <summary>
        /// String fields start as empty strings, so a new row shows blanks rather than null; the
        /// setters can still store null.
        /// </summary>
        private string detailedAccountName = string.Empty;
        private string accountName = string.Empty;
        /// <summary>
        /// Both dates start at the local clock time when the row is constructed, so an unset range
        /// is a zero-length span at creation time, not DateTime.MinValue.
        /// </summary>
        private DateTime fromDate = DateTime.Now;
        private DateTime toDate = DateTime.Now;
        private string accountGroup = string.Empty;
        private string typeName = string.Empty;
        private string expenseAccount = string.Empty;
        private string expenseAccountGroup = string.Empty;
        private string expenseTypeName = string.Empty;
        private decimal debit;
        private decimal credit;
        private decimal debitInCC;
        private decimal creditInCC;
        private int part;
        private bool isBold;
        private int accountTypeId;
        private decimal incomesAmount;
        private decimal expensesAmount;
        private decimal incomesAmountInCC;
        private decimal expensesAmountInCC;
        private long treeId;
        /// <summary>
        /// Accounts and Branch start as new instances, so bindings to their members have an object
        /// to read before anything is assigned.
        /// </summary>
        private CommonMstData accounts = new CommonMstData();
        private CommonMstData branch = new CommonMstData();

        private int isAdded;
        private string parentName = string.Empty;
        public string ParentName
        {
            get { return parentName; }
            set { parentName = value; FirePropertyChanged("ParentName"); }
        }
        public int IsAdded
        {
            get { return isAdded; }
            set { isAdded = value; FirePropertyChanged("IsAdded"); }
        }

        /// <summary>
        /// Assigning null here is undone only when a PropertyChanged handler is attached.
        /// FirePropertyChanged then assigns a new CommonMstData, and subscribers get two
        /// notifications, the first while Branch is still null.
        /// </summary>
        public CommonMstData Branch

        {
            get { return branch; }
            set { branch = value; FirePropertyChanged("Branch"); }
        }

        /// <summary>
        /// B1Dr to B10Dr and B1Cr to B10Cr form ten numbered debit and credit pairs. Each is an
        /// independent value with its own notification, and nothing here ties a pair to the Debit
        /// or Credit totals.
        /// </summary>
        private decimal b1Dr;

        public decimal B1Dr
        {
            get { return b1Dr; }
            set { b1Dr = value; FirePropertyChanged("B1Dr"); }
        }

        private decimal b2Dr;

        public decimal B2Dr
        {
            get { return b2Dr; }
            set { b2Dr = value; FirePropertyChanged("B2Dr"); }
        }

        private decimal b3Dr;

        public decimal B3Dr
        {
            get { return b3Dr; }
            set { b3Dr = value; FirePropertyChanged("B3Dr"); }
        }
        private decimal b4Dr;

        public decimal B4Dr
        {
            get { return b4Dr; }
            set { b4Dr = value; FirePropertyChanged("B4Dr"); }
        }
        private decimal b5Dr;

        public decimal B5Dr
        {
            get { return b5Dr; }
            set { b5Dr = value; FirePropertyChanged("B5Dr"); }
        }
        private decimal b6Dr;

        public decimal B6Dr
        {
            get { return b6Dr; }
            set { b6Dr = value; FirePropertyChanged("B6Dr"); }
        }
        private decimal b7Dr;

        public decimal B7Dr
        {
            get { return b7Dr; }
            set { b7Dr = value; FirePropertyChanged("B7Dr"); }
        }
        private decimal b8Dr;

        public decimal B8Dr
        {
            get { return b8Dr; }
            set { b8Dr = value; FirePropertyChanged("B8Dr"); }
        }

        private decimal b9Dr;

        public decimal B9Dr
        {
            get { return b9Dr; }
            set { b9Dr = value; FirePropertyChanged("B9Dr"); }
        }

        private decimal b10Dr;

        public decimal B10Dr
        {
            get { return b10Dr; }
            set { b10Dr = value; FirePropertyChanged("B10Dr"); }
        }

        private decimal b1Cr;

        public decimal B1Cr
        {
            get { return b1Cr; }
            set { b1Cr = value; FirePropertyChanged("B1Cr"); }
        }
        private decimal b2Cr;

        public decimal B2Cr
        {
            get { return b2Cr; }
            set { b2Cr = value; FirePropertyChanged("B2Cr"); }
        }
        private decimal b3Cr;

        public decimal B3Cr
        {
            get { return b3Cr; }
            set { b3Cr = value; FirePropertyChanged("B3Cr"); }
        }
        private decimal b4Cr;

        public decimal B4Cr
        {
            get { return b4Cr; }
            set { b4Cr = value; FirePropertyChanged("B4Cr"); }
        }

        private decimal b5Cr;

        public decimal B5Cr
        {
            get { return b5Cr; }
            set { b5Cr = value; FirePropertyChanged("B5Cr"); }
        }
        private decimal b6Cr;

        public decimal B6Cr
        {
            get { return b6Cr; }
            set { b6Cr = value; FirePropertyChanged("B6Cr"); }
        }
        private decimal b7Cr;

        public decimal B7Cr
        {
            get { return b7Cr; }
            set { b7Cr = value; FirePropertyChanged("B7Cr"); }
        }
        private decimal b8Cr;

        public decimal B8Cr
        {
            get { return b8Cr; }
            set { b8Cr = value; FirePropertyChanged("B8Cr"); }
        }
        private decimal b9Cr;

        public decimal B9Cr
        {
            get { return b9Cr; }
            set { b9Cr = value; FirePropertyChanged("B9Cr"); }
        }
        private decimal b10Cr;

        public decimal B10Cr
        {
            get { return b10Cr; }
            set { b10Cr = value; FirePropertyChanged("B10Cr"); }
        }
        /// <summary>
        /// Assigning TreeId raises no PropertyChanged, so a bound view does not refresh when only
        /// this value changes.
        /// </summary>
        public long TreeId
        {
            get { return treeId; }
            set { treeId = value; }
        }
        /// <summary>
        /// As with Branch, a null assigned here is swapped for a new CommonMstData only when a
        /// handler is subscribed. With no subscriber the null stays, and Accounts returns null.
        /// </summary>
        public CommonMstData Accounts

        {
            get { return accounts; }
            set { accounts = value; FirePropertyChanged("Accounts"); }
        }
        public string ExpenseTypeName
        {
            get { return expenseTypeName; }
            set { expenseTypeName = value; FirePropertyChanged("ExpenseTypeName"); }
        }
        public string ExpenseAccountGroup
        {
            get { return expenseAccountGroup; }
            set { expenseAccountGroup = value; FirePropertyChanged("ExpenseAccountGroup"); }
        }
        public string ExpenseAccount
        {
            get { return expenseAccount; }
            set { expenseAccount = value; FirePropertyChanged("ExpenseAccount"); }
        }
        public decimal IncomesAmountInCC
        {
            get { return incomesAmountInCC; }
            set { incomesAmountInCC = value; FirePropertyChanged("IncomesAmountInCC"); }
        }
        public decimal ExpensesAmountInCC
        {
            get { return expensesAmountInCC; }
            set { expensesAmountInCC = value; FirePropertyChanged("ExpensesAmountInCC"); }
        }

        public decimal IncomesAmount
        {
            get { return incomesAmount; }
            set { incomesAmount = value; FirePropertyChanged("IncomesAmount"); }
        }

        /// <summary>
        /// OldAmount and NewAmount are plain stored values; no code here derives one from the other
        /// or from the income and expense amounts.
        /// </summary>
        private decimal oldAmount;
        public decimal OldAmount
        {
            get { return oldAmount; }
            set { oldAmount = value; FirePropertyChanged("OldAmount"); }
        }

        private decimal newAmount;
        public decimal NewAmount
        {
            get { return newAmount; }
            set { newAmount = value; FirePropertyChanged("NewAmount"); }
        }

        public decimal ExpensesAmount
        {
            get { return expensesAmount; }
            set { expensesAmount = value; FirePropertyChanged("ExpensesAmount"); }
        }
        public int AccountTypeId
        {
            get { return accountTypeId; }
            set { accountTypeId = value; FirePropertyChanged("AccountTypeId"); }
        }
        public bool IsBold
        {
            get { return isBold; }
            set { isBold = value; FirePropertyChanged("IsBold"); }
        }
        public int Part
        {
            get { return part; }
            set { part = value; FirePropertyChanged("Part"); }
        }
        public string AccountGroup
        {
            get { return accountGroup; }
            set { accountGroup = value; FirePropertyChanged("AccountGroup"); }
        }
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; FirePropertyChanged("TypeName"); }
        }  

        public decimal DebitInCC
        {
            get { return debitInCC; }
            set { debitInCC = value; FirePropertyChanged("DebitInCC"); }
        }
        public decimal CreditInCC
        {
            get { return creditInCC; }
            set { creditInCC = value; FirePropertyChanged("CreditInCC"); }
        }
        /// <summary>
        /// Formats FromDate with the custom pattern yyyy-MM-dd: a four-digit year, then a two-digit
        /// month and day, separated by hyphens. The value is computed on each read and has no
        /// notification of its own, so a change to FromDate signals only "FromDate".
        /// </summary>
        public string FromDateAsyyyyMMdd
        {
            get
            {
                return FromDate.ToString("yyyy-MM-dd");
            }

        }
        /// <summary>
        /// Uses the same pattern for ToDate. The time of day is dropped, so two ToDate values on
        /// the same day give equal strings.
        /// </summary>
        public string ToDateAsyyyyMMdd
        {
            get
            {
                return ToDate.ToString("yyyy-MM-dd");
            }
        }
        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; FirePropertyChanged("FromDate"); }
        }

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; FirePropertyChanged("ToDate"); }
        }



        /// <summary>
        /// RNo is an auto-property with no notification, so bound views see a change to it only
        /// when they read the row again.
        /// </summary>
        public int RNo { get; set; }

        public string AccountName
        {
            get { return accountName; }
            set { accountName = value; FirePropertyChanged("AccountName"); }
        }

        public string DetailedAccountName
        {
            get { return detailedAccountName; }
            set { detailedAccountName = value; FirePropertyChanged("DetailedAccountName"); }
        }

        public decimal Debit
        {
            get { return debit; }
            set { debit = value; FirePropertyChanged("Debit"); }
        }

        public decimal Credit
        {
            get { return credit; }
            set { credit = value; FirePropertyChanged("Credit"); }
        }
        /// <summary>
        /// FirePropertyChanged raises this after each notifying setter has written its field, so
        /// handlers read the new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The string passed in must equal the property's name exactly. Listeners match on it, and
        /// the Accounts and Branch checks below compare against the same literals, so renaming a
        /// property without its string breaks both.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            // With no subscriber, or with a null or empty name, nothing is raised and the
            // null-replacement steps below are also skipped.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // This runs after the event, so listeners first see the null. Assigning through
                // the Accounts setter re-enters this method with "Accounts"; accounts is then
                // non-null, so the recursion stops after one extra notification.
                if (propertyName.Equals("Accounts"))
                {
                    if (accounts == null)
                        Accounts = new CommonMstData();
                }
                else if (propertyName.Equals("Branch"))
                {
                    // Works the same way for branch, adding one extra Branch notification that
                    // carries the new CommonMstData.
                    if (branch == null)
                        Branch = new CommonMstData();
                }


            }
        }
    }
}
