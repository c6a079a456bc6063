/*
 * Holds the POS tender window's figures as plain stored values. Nothing here derives one value
 * from another: Balance, Refund and Net hold whatever the screen writes. Every setter goes through
 * Set, which stores the value and raises PropertyChanged with the property's own name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The figures of a POS payment (tender) window: the DataContext of its panels. The POS screen
    /// copies the header values in (AssignValuesToTenderWindow), the cashier enters the cash, card
    /// and UPI amounts, and the screen reads them back into the header when the window closes.
    /// Each property raises PropertyChanged, so the window shows values set while it is open.
    /// </summary>
    public class RetailPOSTenderWindowData : INotifyPropertyChanged
    {
        /// <summary>
        /// The decimals start at 0 until the screen assigns them.
        /// </summary>
        private decimal _billValue, _cash, _card, _upi, _upi2, _upi3, _upi4, _refund, _balance;
        private decimal _charges, _deductions, _cdTotalCharges, _creditVoucherAmount, _giftVoucherAmount;
        private decimal _billDiscRate, _billDisc, _exchangeAmount, _roundoff, _bvBfrRoundoff, _net;
        private decimal _availablePoints, _addPoints, _lessPoints, _redimValue;
        /// <summary>
        /// The two strings start as null, not as empty strings.
        /// </summary>
        private string _creditVoucherNo, _remarks;

        public event PropertyChangedEventHandler PropertyChanged;

        public decimal BillValue { get => _billValue; set => Set(ref _billValue, value); }
        public decimal Cash { get => _cash; set => Set(ref _cash, value); }
        public decimal Card { get => _card; set => Set(ref _card, value); }
        /// <summary>
        /// The four UPI amounts are kept separately, and nothing in this class adds them together.
        /// </summary>
        public decimal UPI { get => _upi; set => Set(ref _upi, value); }
        public decimal UPI2 { get => _upi2; set => Set(ref _upi2, value); }
        public decimal UPI3 { get => _upi3; set => Set(ref _upi3, value); }
        public decimal UPI4 { get => _upi4; set => Set(ref _upi4, value); }
        /// <summary>
        /// Refund and Balance are stored as given, with no arithmetic linking them to Cash, Card or
        /// BillValue.
        /// </summary>
        public decimal Refund { get => _refund; set => Set(ref _refund, value); }
        public decimal Balance { get => _balance; set => Set(ref _balance, value); }
        public decimal Charges { get => _charges; set => Set(ref _charges, value); }
        public decimal Deductions { get => _deductions; set => Set(ref _deductions, value); }
        public decimal CDTotalCharges { get => _cdTotalCharges; set => Set(ref _cdTotalCharges, value); }
        public string CreditVoucherNo { get => _creditVoucherNo; set => Set(ref _creditVoucherNo, value); }
        public decimal CreditVoucherAmount { get => _creditVoucherAmount; set => Set(ref _creditVoucherAmount, value); }
        public decimal GiftVoucherAmount { get => _giftVoucherAmount; set => Set(ref _giftVoucherAmount, value); }
        public decimal BillDiscRate { get => _billDiscRate; set => Set(ref _billDiscRate, value); }
        public decimal BillDisc { get => _billDisc; set => Set(ref _billDisc, value); }
        public decimal ExchangeAmount { get => _exchangeAmount; set => Set(ref _exchangeAmount, value); }
        public decimal Roundoff { get => _roundoff; set => Set(ref _roundoff, value); }
        public decimal BVBfrRoundoff { get => _bvBfrRoundoff; set => Set(ref _bvBfrRoundoff, value); }
        public decimal Net { get => _net; set => Set(ref _net, value); }
        /// <summary>
        /// The points figures and RedimValue are stored independently; nothing here turns points
        /// into a value.
        /// </summary>
        public decimal AvailablePoints { get => _availablePoints; set => Set(ref _availablePoints, value); }
        public decimal AddPoints { get => _addPoints; set => Set(ref _addPoints, value); }
        public decimal LessPoints { get => _lessPoints; set => Set(ref _lessPoints, value); }
        public decimal RedimValue { get => _redimValue; set => Set(ref _redimValue, value); }
        public string Remarks { get => _remarks; set => Set(ref _remarks, value); }

        /// <summary>
        /// CallerMemberName fills in propertyName, so the Cash setter reports "Cash". There is no
        /// equality check, so setting the same value again still raises the event.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            // The null-conditional call does nothing when no listener is attached, so values set
            // before binding are still stored.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
