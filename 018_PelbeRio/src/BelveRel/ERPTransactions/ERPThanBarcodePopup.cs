/*
 * Shows a modal dialog that asks for a quantity against a balance for one row. The constructor
 * builds the two-field grid from ERPThanBarQtyDesign, seeds BalQty from the row when that value is
 * positive and from the balQty argument otherwise, then opens the window with ShowDialog. Because
 * of that, the constructor does not return until the dialog closes. The OK handler runs
 * OKCLickValidation and, only on success, sets OKClicked and closes the window, leaving OKClicked
 * and the entered header data on the public fields.
 */
using FI_TransDesigner.Helpers;
using System;
using System.Windows.Controls;
using FI_TransDesigner.TransData;
using System.Windows;
using GarbeVik.Reports;
using FI_MessageLib.Default;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;

namespace BelveRel.ERPTransactions
{
    public class ERPThanBarcodePopup : FBaseIFControls, IDisposable
    {
        LandevelTransDesigner _dh;

        Grid mainGrid;

        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        /// <summary>
        /// Quantity already present in the body; validation adds it to the newly entered quantity
        /// before comparing with the balance.
        /// </summary>
        decimal _bodyQty;
        MSGHelper _msgh;
        public ERPThanBarcodePopup(FTransDynamicData rowData, decimal balQty, decimal bodyQty)
        {
            _rowData = rowData;
            _bodyQty = bodyQty;
            _dh = new LandevelTransDesigner(this);

            _configData = new ERPThanBarQtyDesign().GetThanBarQtyCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // A positive BalQty on the row wins: with a row value of 5 and an argument of 8, the
            // balance is 5. A row value of 0 or less falls back to the argument.
            if (_rowData.GetDecimalTValue(FCols.BalQty.ToString()) > 0)
            {
                _configData._headerData.AssignKeyValue(nameof(FCols.BalQty), _rowData.GetDecimalTValue(FCols.BalQty.ToString()));
       
            }
            else
            {
                _configData._headerData.AssignKeyValue(nameof(FCols.BalQty), balQty);
            }
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Qty Updation", false);
            // Both handlers must be attached before ShowDialog below, because that call blocks
            // until the window closes.
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.Height = 150;
            cwin.Width = 300;
            cwin.ShowDialog();
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if(OKCLickValidation())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Once the window has loaded, focus moves to the first control of the layout.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        public void Dispose()
        {

        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Passes only when |bodyQty + Qty| ≤ BalQty, BalQty ≠ 0, Qty ≤ BalQty and Qty &gt; 0.
        /// Example with BalQty 10 and body 4: Qty 6 passes; Qty 7 fails the first test and shows
        /// the exceeded message; Qty 0 or -2 shows the less-than/zero message. With BalQty 0 and a
        /// sum of 0, the check falls through to the exceeded message.
        /// </summary>
        bool OKCLickValidation()
        {
            if (Math.Abs(_bodyQty + _configData._headerData.GetDecimalTValue(FCols.Qty.ToString())) <=
                _configData._headerData.GetDecimalTValue(FCols.BalQty.ToString()))
            {
                if (_configData._headerData.GetDecimalTValue(FCols.BalQty.ToString()) != 0)
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.BalQty.ToString()) >=
                        _configData._headerData.GetDecimalTValue(FCols.Qty.ToString()))
                    {
                        if (_configData._headerData.GetDecimalTValue(FCols.Qty.ToString()) > 0)
                            return true;
                    }

                    // Reached when the sum is within the balance but Qty is above BalQty or is not
                    // positive.
                    _msgh.MessageBox(MessageType.Information, "Qty should be less than balqty or qty should be grater than zero.");
                    return false;
                }
            }

            // Reached when the absolute sum exceeds the balance, or when the balance is zero.
            _msgh.MessageBox(MessageType.Information, "Qty exceeded.Please enter valid quantity");
            return false;
        }
    }


}
