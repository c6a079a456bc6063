/*
 * Sets up a tender entry panel with cash, card and four UPI amount boxes: the constructor creates
 * one tender data object, binds the header and summary panels to it, and attaches a full on-screen
 * keyboard to remarks and numeric keyboards to the amount boxes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using TellaDex;
using WelroLor.Transactions;
using FI_DataLib;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using CalroVio;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TouchKeyboard;
using System.Windows.Markup;
using FI_TransDesigner;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for SplTenderUC.xaml
    /// </summary>
    public partial class SplTenderUC : UserControl, IComponentConnector
    {
        public RetailPOSTenderWindowData _tenderData;

        public SplTenderUC()
        {
            // Must run first, since it creates the named panels and text boxes used below.
            InitializeComponent();

            _tenderData = new RetailPOSTenderWindowData();

            // Both panels share this one instance, so assigning a new object to _tenderData later
            // would not rebind them.
            wpHeader.DataContext = this._tenderData;
            wpSummary.DataContext = this._tenderData;

            // Set the On-Screen keyboard parameters
            TouchScreenKeyboard.SetTouchScreenKeyboard(this.txtRemarks, true);
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this.txtCash, true);
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this.txtCard, true);
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this.txtUPI, true);
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this.txtUPI2, true);
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this.txtUPI3, true);
            NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this.txtUPI4, true);
        }
    }
}
