/*
 * Holds one row of a two-sided balance sheet grid as plain properties. Each setter stores the
 * value and raises PropertyChanged with that property's name so bound cells refresh. No property
 * is computed from another: balances and totals are whatever the filling code assigns. Accounts
 * start as empty CommonMstData and names as empty strings, so bindings meet null only if a caller
 * assigns it.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace GarbeVik.DynamicAddedReports
{
    /// <summary>
    /// One row of the balance sheet: a liabilities account on the left and an assets account on the
    /// right, each with its debit, credit, balance and running total, in the company currency and in
    /// the currency of the report (InCC).
    /// </summary>
    public class BalanceSheetReportData : INotifyPropertyChanged
    {
        /// <summary>
        /// Row number for display, set by whoever fills the rows.
        /// </summary>
        private int rNo;
        private int typeId;
        /// <summary>
        /// Starts as an empty object rather than null.
        /// </summary>
        private CommonMstData liabilitiesAccount = new CommonMstData();
        private string liabilitiesAccountName = string.Empty;
        private decimal liabilitiesDebit;
        private decimal liabilitiesCredit;
        private decimal liabilitiesBalance;
        private decimal liabilitiesTotal;
        /// <summary>
        /// The four InCC fields sit beside their company-currency pairs. No conversion happens
        /// here; each is set on its own.
        /// </summary>
        private decimal liabilitiesDebitInCC;
        private decimal liabilitiesCreditInCC;
        private decimal liabilitiesBalanceInCC;
        private decimal liabilitiesTotalInCC;
        /// <summary>
        /// The assets side mirrors the liabilities side field for field.
        /// </summary>
        private CommonMstData assetsAccount = new CommonMstData();
        private string assetsAccountName = string.Empty;
        private decimal assetsDebit;
        private decimal assetsCredit;
        private decimal assetsBalance;
        private decimal assetsTotal;
        private decimal assetsDebitInCC;
        private decimal assetsCreditInCC;
        private decimal assetsBalanceInCC;
        private decimal assetsTotalInCC;

        public int RNo
        {
            get { return rNo; }
            // The string passed must match the property name exactly, or bound controls do not
            // refresh. Every setter follows this pattern.
            set { rNo = value; FirePropertyChanged("RNo"); }
        }

        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; FirePropertyChanged("TypeId"); }
        }

        public CommonMstData LiabilitiesAccount
        {
            get { return liabilitiesAccount; }
            // Null is accepted; there is no check.
            set { liabilitiesAccount = value; FirePropertyChanged("LiabilitiesAccount"); }
        }

        public string LiabilitiesAccountName
        {
            get { return liabilitiesAccountName; }
            set { liabilitiesAccountName = value; FirePropertyChanged("LiabilitiesAccountName"); }
        }

        public decimal LiabilitiesDebit
        {
            get { return liabilitiesDebit; }
            // Raises the event even when the value is unchanged.
            set { liabilitiesDebit = value; FirePropertyChanged("LiabilitiesDebit"); }
        }

        public decimal LiabilitiesCredit
        {
            get { return liabilitiesCredit; }
            set { liabilitiesCredit = value; FirePropertyChanged("LiabilitiesCredit"); }
        }

        public decimal LiabilitiesBalance
        {
            get { return liabilitiesBalance; }
            set { liabilitiesBalance = value; FirePropertyChanged("LiabilitiesBalance"); }
        }

        public decimal LiabilitiesTotal
        {
            get { return liabilitiesTotal; }
            // The total is stored as given; it is not derived from debit, credit or balance.
            set { liabilitiesTotal = value; FirePropertyChanged("LiabilitiesTotal"); }
        }

        public decimal LiabilitiesDebitInCC
        {
            get { return liabilitiesDebitInCC; }
            // Set independently of LiabilitiesDebit.
            set { liabilitiesDebitInCC = value; FirePropertyChanged("LiabilitiesDebitInCC"); }
        }

        public decimal LiabilitiesCreditInCC
        {
            get { return liabilitiesCreditInCC; }
            set { liabilitiesCreditInCC = value; FirePropertyChanged("LiabilitiesCreditInCC"); }
        }

        public decimal LiabilitiesBalanceInCC
        {
            get { return liabilitiesBalanceInCC; }
            set { liabilitiesBalanceInCC = value; FirePropertyChanged("LiabilitiesBalanceInCC"); }
        }

        public decimal LiabilitiesTotalInCC
        {
            get { return liabilitiesTotalInCC; }
            set { liabilitiesTotalInCC = value; FirePropertyChanged("LiabilitiesTotalInCC"); }
        }

        public CommonMstData AssetsAccount
        {
            get { return assetsAccount; }
            // As with the liabilities account, null is accepted.
            set { assetsAccount = value; FirePropertyChanged("AssetsAccount"); }
        }

        public string AssetsAccountName
        {
            get { return assetsAccountName; }
            set { assetsAccountName = value; FirePropertyChanged("AssetsAccountName"); }
        }

        public decimal AssetsDebit
        {
            get { return assetsDebit; }
            set { assetsDebit = value; FirePropertyChanged("AssetsDebit"); }
        }

        public decimal AssetsCredit
        {
            get { return assetsCredit; }
            set { assetsCredit = value; FirePropertyChanged("AssetsCredit"); }
        }

        public decimal AssetsBalance
        {
            get { return assetsBalance; }
            set { assetsBalance = value; FirePropertyChanged("AssetsBalance"); }
        }

        public decimal AssetsTotal
        {
            get { return assetsTotal; }
            // Stored as given, like LiabilitiesTotal.
            set { assetsTotal = value; FirePropertyChanged("AssetsTotal"); }
        }

        public decimal AssetsDebitInCC
        {
            get { return assetsDebitInCC; }
            set { assetsDebitInCC = value; FirePropertyChanged("AssetsDebitInCC"); }
        }

        public decimal AssetsCreditInCC
        {
            get { return assetsCreditInCC; }
            set { assetsCreditInCC = value; FirePropertyChanged("AssetsCreditInCC"); }
        }

        public decimal AssetsBalanceInCC
        {
            get { return assetsBalanceInCC; }
            set { assetsBalanceInCC = value; FirePropertyChanged("AssetsBalanceInCC"); }
        }

        public decimal AssetsTotalInCC
        {
            get { return assetsTotalInCC; }
            set { assetsTotalInCC = value; FirePropertyChanged("AssetsTotalInCC"); }
        }

        /// <summary>
        /// Raised synchronously from a setter, on the thread that sets the property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            // With no subscriber, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
