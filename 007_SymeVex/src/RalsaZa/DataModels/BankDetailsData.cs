/*
 * Holds an account's bank details (account number, bank name, branch and IFSC code) as bindable
 * strings. Each setter raises PropertyChanged. The strings start empty, and no null replacement or
 * format check is done.
 */
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class BankDetailsData : INotifyPropertyChanged
    {
        #region Public Properties
        public string AccountNo
        {
            get { return accountNo; }
            set
            {
                accountNo = value;
                FirePropertyChanged(nameof(AccountNo));
            }
        }
        public string BankName
        {
            get { return bankName; }
            set
            {
                bankName = value;
                FirePropertyChanged(nameof(BankName));
            }
        }
        /// <summary>
        /// The public name is BankBranch, but the backing field is called branch; nameof uses the
        /// property name, so handlers receive "BankBranch".
        /// </summary>
        public string BankBranch
        {
            get { return branch; }
            set
            {
                branch = value;
                FirePropertyChanged(nameof(BankBranch));
            }
        }
        public string IFSCCode
        {
            get { return ifscCode; }
            set
            {
                ifscCode = value;
                FirePropertyChanged(nameof(IFSCCode));
            }
        }
        #endregion
        #region Members
        private string accountNo = string.Empty;
        private string branch = string.Empty;
        private string ifscCode = string.Empty;
        private string bankName = string.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// Empty; all starting values come from the field initialisers.
        /// </summary>
        public BankDetailsData()
        {
        }
        #endregion

        #region INodifyPropertyChange
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Without a handler, setters only write their field; null values are never replaced.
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
