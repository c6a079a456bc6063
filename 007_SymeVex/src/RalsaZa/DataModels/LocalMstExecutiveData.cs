/*
 * Bundles an executive's master record with commission, voucher series text and web login so a
 * screen can bind to them. Each setter stores the value and raises PropertyChanged with the
 * property's name.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// An executive master: the master itself, the commission percentage, the voucher series text and the web login.
    /// </summary>
    public class LocalMstExecutiveData : INotifyPropertyChanged
    {
        /// <summary>
        /// Set by the constructors rather than here, so both ways of building the object give a
        /// non-null base record.
        /// </summary>
        private CommonMstData baseData;
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        /// <summary>
        /// Starts as an empty login object so its fields can be bound before any login is entered.
        /// </summary>
        private AccountWebLoginInfoData webLoginInfoData = new AccountWebLoginInfoData();
        public AccountWebLoginInfoData WebLoginInfoData
        {
            get { return webLoginInfoData; }
            set
            {
                webLoginInfoData = value;
                FirePropertyChanged("WebLoginInfoData");
            }
        }

        /// <summary>
        /// Stays 0 until it is set.
        /// </summary>
        private decimal commission;
        public decimal Commission
        {
            get { return commission; }
            set
            {
                commission = value;
                FirePropertyChanged("Commission");
            }
        }

        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        private string voucherSeriesText = string.Empty;
        public string VoucherSeriesText
        {
            get { return voucherSeriesText; }
            set
            {
                voucherSeriesText = value;
                FirePropertyChanged("VoucherSeriesText");
            }
        }

        public LocalMstExecutiveData()
        {
            baseData = new CommonMstData();
        }

        public LocalMstExecutiveData(long id, string name)
        {
            // Id and name go only into the base record; commission, series text and login keep
            // their defaults.
            baseData = new CommonMstData(id, name);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
