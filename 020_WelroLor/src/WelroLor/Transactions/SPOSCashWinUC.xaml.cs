/*
 * Creates a fresh RetailPOSTenderWindowData and binds the wpHeader section to it. It also turns on
 * the numeric touch keyboard for the txtCash box.
 */
using System.Windows;
using System.Windows.Controls;
using CalroVio;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TouchKeyboard;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for SPOSCashWinUC.xaml
    /// </summary>
    public partial class SPOSCashWinUC : UserControl
    {
        /// <summary>
        /// Replacing this public field later does not rebind wpHeader.
        /// </summary>
        public RetailPOSTenderWindowData _tenderData;
        public SPOSCashWinUC()
        {
            InitializeComponent();
            _tenderData = new RetailPOSTenderWindowData();
            wpHeader.DataContext = _tenderData;
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(txtCash, true);
        }
    }
}
