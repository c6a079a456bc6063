using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The figures of the POS discount window: the DataContext of its text boxes. The POS screen
    /// reads them when the window's OK is clicked (a discount amount or rate, and a bill discount
    /// or rate).
    /// </summary>
    public class RetailPOSDiscountsData : INotifyPropertyChanged
    {
        private decimal _discPercentage, _discAmount, _billDiscRate, _billDisc;

        public event PropertyChangedEventHandler PropertyChanged;

        public decimal DiscPercentage { get => _discPercentage; set => Set(ref _discPercentage, value); }
        public decimal DiscAmount { get => _discAmount; set => Set(ref _discAmount, value); }
        public decimal BillDiscRate { get => _billDiscRate; set => Set(ref _billDiscRate, value); }
        public decimal BillDisc { get => _billDisc; set => Set(ref _billDisc, value); }

        private void Set(ref decimal field, decimal value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
