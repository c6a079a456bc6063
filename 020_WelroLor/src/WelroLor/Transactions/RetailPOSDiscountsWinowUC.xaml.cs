/*
 * A WPF user control that creates its own RetailPOSDiscountsData instance and binds the wpHeader
 * element to it, exposing that instance through the public _discData field.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;


namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for RetailPOSDiscountsWinowUC.xaml
    /// </summary>
    public partial class RetailPOSDiscountsWinowUC : UserControl
    {
        public RetailPOSDiscountsData _discData;

        public RetailPOSDiscountsWinowUC()
        {
            InitializeComponent();

            _discData = new RetailPOSDiscountsData();
            wpHeader.DataContext = _discData;
        }
    }
}
