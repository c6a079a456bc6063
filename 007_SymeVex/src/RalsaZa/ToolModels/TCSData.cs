/*
 * Holds TCS settings: integer switches for enabling TCS, for branch-wise handling and for
 * calculating on receipts, plus last year's turnover and a party turnover limit as decimals. Each
 * setter stores its value and raises PropertyChanged with its own name if a handler is attached,
 * even when the value is unchanged.
 */
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class TCSData : INotifyPropertyChanged
    {
        #region PRoperties Region

        /// <summary>
        /// The switches are ints rather than bools, and every field starts at 0 as its type
        /// default.
        /// </summary>
        int enabletcs;
        public int EnableTCS
        {
            get { return enabletcs; }
            set { enabletcs = value; FirePropertyChanges("EnableTCS"); }
        }

        decimal lastyearturnover;
        public decimal LastYearTurnover
        {
            get { return lastyearturnover; }
            set { lastyearturnover = value; FirePropertyChanges("LastYearTurnover"); }
        }

        decimal partyturnoverlimit;
        public decimal PartyTurnoverLimit
        {
            get { return partyturnoverlimit; }
            set { partyturnoverlimit = value; FirePropertyChanges("PartyTurnoverLimit"); }
        }

        int enablebranchwise;
        public int EnableBranchWise
        {
            get { return enablebranchwise; }
            set { enablebranchwise = value; FirePropertyChanges("EnableBranchWise"); }
        }

        int calculatetcsonreceipts;
        public int CalculateTCSOnReceipts
        {
            get { return calculatetcsonreceipts; }
            set { calculatetcsonreceipts = value; FirePropertyChanges("CalculateTCSOnReceipts"); }
        }

        #endregion

        #region Property Changed 

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanges(string propertyName)
        {
            // Nothing is raised for a null or empty name or when no handler is subscribed.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
