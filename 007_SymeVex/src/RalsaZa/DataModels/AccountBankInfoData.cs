using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// AccountBankInfoData class. This class contains all the properties
    /// of AccountBankInfoData.
    /// </summary>
    public class AccountBankInfoData : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to zero until set.
        /// </summary>
        private long mstId;

        /// <summary>
        /// This gets or sets the MstId of the Account.
        /// </summary>
        public long MstId
        {
            get { return mstId; }
            // Event names come from nameof, so renaming a property keeps the raised name in step
            // with it.
            set { mstId = value; FirePropertyChanged(nameof(MstId)); }
        }

        /// <summary>
        /// The record holds three parallel account slots, suffixed 1, 2 and 3. Each slot has the
        /// same seven fields. Nothing here requires a slot to be filled, or the slots to be filled
        /// in order.
        /// </summary>
        private string accountNo1 = string.Empty;

        /// <summary>
        /// This gets or sets the AccountNo1 of the Account.
        /// </summary>
        public string AccountNo1
        {
            get { return accountNo1; }
            // Setters store the value without trimming or validation. An empty string and null are
            // both accepted.
            set { accountNo1 = value; FirePropertyChanged(nameof(AccountNo1)); }
        }

        private string accountName1 = string.Empty;

        /// <summary>
        /// This gets or sets the AccountName1.
        /// </summary>
        public string AccountName1
        {
            get { return accountName1; }
            set { accountName1 = value; FirePropertyChanged(nameof(AccountName1)); }
        }

        private string bankName1 = string.Empty;

        /// <summary>
        /// This gets or sets the BankName1 of the Account.
        /// </summary>
        public string BankName1
        {
            get { return bankName1; }
            set { bankName1 = value; FirePropertyChanged(nameof(BankName1)); }
        }

        private string bankBranch1 = string.Empty;

        /// <summary>
        /// This gets or sets the BankBranch1 of the Account.
        /// </summary>
        public string BankBranch1
        {
            get { return bankBranch1; }
            set { bankBranch1 = value; FirePropertyChanged(nameof(BankBranch1)); }
        }

        /// <summary>
        /// IFSC and MICR codes are kept as plain text. No length or format is checked here.
        /// </summary>
        private string ifscCode1 = string.Empty;

        /// <summary>
        /// This gets or sets the IFSC Code1 of the Account.
        /// </summary>
        public string IFSCCode1
        {
            get { return ifscCode1; }
            set { ifscCode1 = value; FirePropertyChanged(nameof(IFSCCode1)); }
        }

        private string micrCode1 = string.Empty;

        /// <summary>
        /// This gets or sets the MICR Code1 of the Account.
        /// </summary>
        public string MICRCode1
        {
            get { return micrCode1; }
            set { micrCode1 = value; FirePropertyChanged(nameof(MICRCode1)); }
        }

        private string branchDetails1 = string.Empty;

        /// <summary>
        /// This gets or sets the BranchDetails1 of the Account.
        /// </summary>
        public string BranchDetails1
        {
            get { return branchDetails1; }
            set { branchDetails1 = value; FirePropertyChanged(nameof(BranchDetails1)); }
        }

        /// <summary>
        /// Second slot, with the same fields as the first.
        /// </summary>
        private string accountNo2 = string.Empty;

        /// <summary>
        /// This gets or sets the AccountNo2 of the Account.
        /// </summary>
        public string AccountNo2
        {
            get { return accountNo2; }
            set { accountNo2 = value; FirePropertyChanged(nameof(AccountNo2)); }
        }

        private string accountName2 = string.Empty;

        /// <summary>
        /// This gets or sets the AccountName2.
        /// </summary>
        public string AccountName2
        {
            get { return accountName2; }
            set { accountName2 = value; FirePropertyChanged(nameof(AccountName2)); }
        }

        private string bankName2 = string.Empty;

        /// <summary>
        /// This gets or sets the BankName2 of the Account.
        /// </summary>
        public string BankName2
        {
            get { return bankName2; }
            set { bankName2 = value; FirePropertyChanged(nameof(BankName2)); }
        }

        private string bankBranch2 = string.Empty;

        /// <summary>
        /// This gets or sets the BankBranch2 of the Account.
        /// </summary>
        public string BankBranch2
        {
            get { return bankBranch2; }
            set { bankBranch2 = value; FirePropertyChanged(nameof(BankBranch2)); }
        }

        private string ifscCode2 = string.Empty;

        /// <summary>
        /// This gets or sets the IFSC Code2 of the Account.
        /// </summary>
        public string IFSCCode2
        {
            get { return ifscCode2; }
            set { ifscCode2 = value; FirePropertyChanged(nameof(IFSCCode2)); }
        }

        private string micrCode2 = string.Empty;

        /// <summary>
        /// This gets or sets the MICR Code2 of the Account.
        /// </summary>
        public string MICRCode2
        {
            get { return micrCode2; }
            set { micrCode2 = value; FirePropertyChanged(nameof(MICRCode2)); }
        }

        private string branchDetails2 = string.Empty;

        /// <summary>
        /// This gets or sets the BranchDetails2 of the Account.
        /// </summary>
        public string BranchDetails2
        {
            get { return branchDetails2; }
            set { branchDetails2 = value; FirePropertyChanged(nameof(BranchDetails2)); }
        }

        /// <summary>
        /// Third slot, with the same fields as the first.
        /// </summary>
        private string accountNo3 = string.Empty;

        /// <summary>
        /// This gets or sets the AccountNo3 of the Account.
        /// </summary>
        public string AccountNo3
        {
            get { return accountNo3; }
            set { accountNo3 = value; FirePropertyChanged(nameof(AccountNo3)); }
        }

        private string accountName3 = string.Empty;

        /// <summary>
        /// This gets or sets the AccountName3.
        /// </summary>
        public string AccountName3
        {
            get { return accountName3; }
            set { accountName3 = value; FirePropertyChanged(nameof(AccountName3)); }
        }

        private string bankName3 = string.Empty;

        /// <summary>
        /// This gets or sets the BankName3 of the Account.
        /// </summary>
        public string BankName3
        {
            get { return bankName3; }
            set { bankName3 = value; FirePropertyChanged(nameof(BankName3)); }
        }

        private string bankBranch3 = string.Empty;

        /// <summary>
        /// This gets or sets the BankBranch3 of the Account.
        /// </summary>
        public string BankBranch3
        {
            get { return bankBranch3; }
            set { bankBranch3 = value; FirePropertyChanged(nameof(BankBranch3)); }
        }

        private string ifscCode3 = string.Empty;

        /// <summary>
        /// This gets or sets the IFSC Code3 of the Account.
        /// </summary>
        public string IFSCCode3
        {
            get { return ifscCode3; }
            set { ifscCode3 = value; FirePropertyChanged(nameof(IFSCCode3)); }
        }

        private string micrCode3 = string.Empty;

        /// <summary>
        /// This gets or sets the MICR Code3 of the Account.
        /// </summary>
        public string MICRCode3
        {
            get { return micrCode3; }
            set { micrCode3 = value; FirePropertyChanged(nameof(MICRCode3)); }
        }

        private string branchDetails3 = string.Empty;

        /// <summary>
        /// This gets or sets the BranchDetails3 of the Account.
        /// </summary>
        public string BranchDetails3
        {
            get { return branchDetails3; }
            set { branchDetails3 = value; FirePropertyChanged(nameof(BranchDetails3)); }
        }

        /// <summary>
        /// This method is used to raise the PropertyChanged event when the values of the properties change.
        /// </summary>
        /// <param name="propertyName">Property name which has been changed.</param>
        void FirePropertyChanged(string propertyName)
        {
            // Unlike the address and period models, this class replaces nothing on null, so any
            // field set to null stays null. The event is raised on every set, even when the value
            // has not changed. It is skipped entirely when nothing is subscribed.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
