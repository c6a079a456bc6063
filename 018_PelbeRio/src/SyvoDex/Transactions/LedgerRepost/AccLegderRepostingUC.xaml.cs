/*
 * Gives the user four buttons, each opening its own reposting screen (purchase vouchers, purchase
 * returns, sales invoices or sales returns) inside a modal CustomWindow of fixed 500 by 500 size.
 * Each click builds a fresh screen instance, so nothing carries over between openings. The menu
 * item data passed to the constructor is kept in a field that none of the click handlers read.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace SyvoDex.Transactions.LedgerRepost
{
    /// <summary>
    /// Interaction logic for AccLegderRepostingUC.xaml
    /// </summary>
    public partial class AccLegderRepostingUC : UserControl
    {
        LandevelMenuItemData _fmData;
        public AccLegderRepostingUC(LandevelMenuItemData fmData)
        {
            InitializeComponent();
            _fmData = fmData;
        }

        private void btnPVledgerReposting_Click(object sender, RoutedEventArgs e)
        {
            var _wnd2 = new CustomWindow(new AccPVVNosRepostingUC(), "", "Close", "Purchase Voucher Reposting")
            {
                Width = 500,
                Height = 500
            };
            // ShowDialog blocks until the window is closed, so this panel cannot be used while a
            // reposting screen is open.
            _wnd2.ShowDialog();
        }

        private void btnPRledgerReposting_Click(object sender, RoutedEventArgs e)
        {
            var _wnd2 = new CustomWindow(new AccPRVNosRepostingUC(), "", "Close", "Purchase Returns Reposting")
            {
                Width = 500,
                Height = 500
            };
            _wnd2.ShowDialog();
        }

        private void btnSIledgerReposting_Click(object sender, RoutedEventArgs e)
        {
            var _wnd2 = new CustomWindow(new AccSIVNosRepostingUC(), "", "Close", "Sales Invoice Reposting")
            {
                Width = 500,
                Height = 500
            };
            _wnd2.ShowDialog();
        }

        private void btnSRledgerReposting_Click(object sender, RoutedEventArgs e)
        {
            // Only the screen type and the title text differ between the four handlers.
            var _wnd2 = new CustomWindow(new AccSRVNosRepostingUC(), "", "Close", "Sales Retun Reposting")
            {
                Width = 500,
                Height = 500
            };
            _wnd2.ShowDialog();
        }
    }
}
