/*
 * Carries the values shown for one row of a trial balance tree: opening and closing balances and
 * their InCC counterparts, each kept both as a decimal and as a separately set string, debit and
 * credit amounts, ten numbered Dr/Cr decimal pairs with ten matching strings, two CommonMstData
 * references, and layout values such as TreeId, Width, IsBold and EmptySpace. No member derives
 * one value from another, so whoever fills a row must set a decimal and its string form together.
 * Only some setters go through FireProperyChanged to raise PropertyChanged. The rest assign
 * silently, so a listener sees changes to those members only when it reads them again.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace GarbeVik
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a bound view can refresh single values; notices are
    /// sent per property name, with the name typed as a string literal in each setter.
    /// </summary>
    public class TrailBalanceTreeViewSampleData : INotifyPropertyChanged
    {
        private int rNo;
        /// <summary>
        /// Decimal fields start at 0, so an amount that was never set reads as zero rather than
        /// needing a null check.
        /// </summary>
        private decimal openingBal = 0;
        private decimal openingBalInCC = 0;
        private decimal closeingBal = 0;
        private decimal closeingBalInCC = 0;
        /// <summary>
        /// Both references start as fresh CommonMstData instances, so reading BaseData or Branch
        /// before assignment returns an empty object rather than null; the setters accept null, and
        /// after that this guarantee no longer holds.
        /// </summary>
        private CommonMstData baseData = new CommonMstData();
        private CommonMstData branch = new CommonMstData();
        private decimal dr = 0;
        private decimal cr = 0;
        private decimal debitInCC = 0;
        private decimal creditInCC = 0;
        /// <summary>
        /// String fields start as string.Empty, so display code gets empty text, not null, for any
        /// value never set.
        /// </summary>
        private string openingBalStr = string.Empty;
        private string openingBalInCCStr = string.Empty;
        private string closeingBalStr = string.Empty;
        private string closeingBalInCCStr = string.Empty;
        private string debit = string.Empty;
        private string credit = string.Empty;
        private string accountName = string.Empty;
        private string emptySpace = string.Empty;
        /// <summary>
        /// TreeId and Width start at 0 and IsBold at false; nothing in this class assigns them
        /// except their own setters.
        /// </summary>
        private long treeId;
        private double width = 0;
        private bool isBold;


        /// <summary>
        /// Ten numbered Dr/Cr decimal pairs; each property over them raises its own change notice,
        /// and nothing here relates them to Dr, Cr or the balances.
        /// </summary>
        private decimal b1Cr = 0;
        private decimal b1Dr = 0;
        private decimal b2Dr = 0;
        private decimal b2Cr = 0;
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
        /// <summary>
        /// Ten strings that sit beside the numbered pairs; their properties assign without
        /// notification, and no code here turns B1Dr or B1Cr into B1.
        /// </summary>
        private string b1 = string.Empty;
        private string b2 = string.Empty;
        private string b3 = string.Empty;
        private string b4 = string.Empty;
        private string b5 = string.Empty;
        private string b6 = string.Empty;
        private string b7 = string.Empty;
        private string b8 = string.Empty;
        private string b9 = string.Empty;
        private string b10 = string.Empty;
        private string creditInCCStr = string.Empty;
        private string debitInCCStr = string.Empty;

        /// <summary>
        /// Null while nobody has subscribed; FireProperyChanged checks for that before raising.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        //RNO
        public int RNo
        {
            get { return rNo; }
            set
            {
                rNo = value;
                // The string passed here must equal the property name exactly; a listener that
                // filters by name ignores any other name, and the change goes unseen.
                FireProperyChanged("RNo");
            }
        }
        //OpeningBalStr
        public string OpeningBalStr
        {
            get { return openingBalStr; }
            set
            {
                // The string form is stored as given and is independent of OpeningBal; setting one
                // neither updates nor announces the other.
                openingBalStr = value;
                FireProperyChanged("OpeningBalStr");
            }
        }
        //OpeningBalInCCStr
        public string OpeningBalInCCStr
        {
            get { return openingBalInCCStr; }
            set
            {
                openingBalInCCStr = value;
                FireProperyChanged("OpeningBalInCCStr");
            }
        }
        //OpeningBal
        public decimal OpeningBal
        {
            get { return openingBal; }
            set
            {
                openingBal = value;
                FireProperyChanged("OpeningBal");
            }
        }
        //OpeningBalInCC
        public decimal OpeningBalInCC
        {
            get { return openingBalInCC; }
            set
            {
                openingBalInCC = value;
                FireProperyChanged("OpeningBalInCC");
            }
        }
        //CloseingBal
        public decimal CloseingBal
        {
            get { return closeingBal; }
            set
            {
                closeingBal = value;
                FireProperyChanged("CloseingBal");
            }
        }
        //CloseingBalStr
        public string CloseingBalStr
        {
            get { return closeingBalStr; }
            set
            {
                closeingBalStr = value;
                FireProperyChanged("CloseingBalStr");
            }
        }
        //CloseingBalInCCStr
        public string CloseingBalInCCStr
        {
            get { return closeingBalInCCStr; }
            set
            {
                closeingBalInCCStr = value;
                FireProperyChanged("CloseingBalInCCStr");
            }
        }
        //CloseingBalInCC
        public decimal CloseingBalInCC
        {
            get { return closeingBalInCC; }
            set
            {
                closeingBalInCC = value;
                FireProperyChanged("CloseingBalInCC");
            }
        }
        //BaseData
        public CommonMstData BaseData
        {
            // The setter raises no change notice, so a listener bound to BaseData keeps the old
            // object's values after reassignment until it reads the property again.
            get { return baseData; }
            set
            {
                baseData = value;
            }
        }

        //Branch
        public CommonMstData Branch
        {
            get { return branch; }
            set
            {
                branch = value;
            }
        }
        //Debit
        public string Debit
        {
            // Debit and Credit are text, while Dr and Cr hold the decimals; the two pairs are
            // independent, and none of the four setters raises a change notice.
            get { return debit; }
            set
            {
                debit = value;
            }
        }
        //Credit
        public string Credit
        {
            get { return credit; }
            set
            {
                credit = value;
            }
        }
        //Dr
        public decimal Dr
        {
            get { return dr; }
            set
            {
                dr = value;
            }
        }
        //Cr
        public decimal Cr
        {
            get { return cr; }
            set
            {
                cr = value;
            }
        }
        //DebitInCC
        public decimal DebitInCC
        {
            // Decimal twin of DebitInCCStr further down; neither is kept in step with the other,
            // and neither notifies.
            get { return debitInCC; }
            set
            {
                debitInCC = value;
            }
        }
        //CreditInCC
        public decimal CreditInCC
        {
            get { return creditInCC; }
            set
            {
                creditInCC = value;
            }
        }
        //Treee Id
        public long TreeId
        {
            get { return treeId; }
            set
            {
                treeId = value;
            }
        }
        //treeNodeWidth
        public double Width
        {
            // Plain storage with no notification or range check; any double, including negative or
            // NaN, is accepted as is.
            get { return width; }
            set
            {
                width = value;
            }
        }
        //IsBold
        public bool IsBold
        {
            // Unlike the other layout members, IsBold notifies, so a bound listener is told each
            // time it is toggled.
            get { return isBold; }
            set
            {
                isBold = value;
                FireProperyChanged("IsBold");
            }
        }
        //AccountName
        public string AccountName
        {
            get { return accountName; }
            set
            {
                accountName = value;
            }
        }
        //EmptySpace
        public string EmptySpace
        {
            // Stored exactly as given; nothing here pads, trims or measures it.
            get { return emptySpace; }
            set
            {
                emptySpace = value;
            }
        }
        public decimal B1Cr
        {
            get { return b1Cr; }
            set
            {
                b1Cr = value;
                // Each numbered Dr/Cr setter raises a notice named after its own property; a
                // copied block needs both its field and this literal renamed, or it will update
                // one member and announce another.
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

        public string B1
        {
            get { return b1; }
            // Unlike the numbered decimals, the numbered strings are stored without any
            // notification.
            set { b1 = value; }
        }

        public string B2
        {
            get { return b2; }
            set { b2 = value; }
        }

        public string B3
        {
            get { return b3; }
            set { b3 = value; }
        }

        public string B4
        {
            get { return b4; }
            set { b4 = value; }
        }

        public string B5
        {
            get { return b5; }
            set { b5 = value; }
        }

        public string B6
        {
            get { return b6; }
            set { b6 = value; }
        }

        public string B7
        {
            get { return b7; }
            set { b7 = value; }
        }

        public string B8
        {
            get { return b8; }
            set { b8 = value; }
        }

        public string B9
        {
            get { return b9; }
            set { b9 = value; }
        }

        public string B10
        {
            get { return b10; }
            set { b10 = value; }
        }

        public string CreditInCCStr
        {
            // Assigned silently, unlike OpeningBalInCCStr and CloseingBalInCCStr, which notify.
            get { return creditInCCStr; }
            set { creditInCCStr = value; }
        }

        public string DebitInCCStr
        {
            get { return debitInCCStr; }
            set { debitInCCStr = value; }
        }
        /// <summary>
        /// Shared by every notifying setter. It does nothing when no handler is attached or the
        /// name is null or empty. Otherwise it calls the handlers synchronously, so they run before
        /// the setter returns.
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
