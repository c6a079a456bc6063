/*
 * Shows a modal quantity dialog for one row and checks the entered quantity against a balance
 * before accepting it. The constructor builds a two-field form from ThanBarQtyDesign: a hidden
 * balance and an editable Qty/Wt. It seeds the balance, wires the window events, and then calls
 * ShowDialog, so construction does not return until the window closes. OK closes the window with
 * OKClicked set only when OKCLickValidation passes. _configData and cwin are public, so the
 * entered values stay reachable after the dialog closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

#region usinghelper
using System.Resources;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Microsoft.Win32;

#endregion


using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;

using FI_MessageLib.Default;

using FI_SessionLib.Constants;
using FI_MessageLib.Helper;
using System.Data.Common;


namespace WelroLor.Transactions
{
    public class CYRARELThanBarcodePopup:FI_TransDesigner.Helpers.FBaseIFControls, IDisposable
    {
        private FusilTransDesigner _dh;
        private Grid mainGrid;
        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        private FTransDynamicData _rowData;
        /// <summary>
        /// Quantity already present in the body. Validation adds it to the newly entered Qty before
        /// comparing against the balance.
        /// </summary>
        private decimal _bodyQty;
        private MSGHelper _msgh;

        public CYRARELThanBarcodePopup(FTransDynamicData rowData, decimal balQty, decimal bodyQty)
        {
            _rowData = rowData;
            _bodyQty = bodyQty;
            _dh = new FusilTransDesigner(this);
            _configData = new ThanBarQtyDesign().GetThanBarQtyCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // A positive BalQty on the row wins; zero or negative falls back to the balQty
            // argument. For example, row 5 with argument 8 gives 5, and row 0 with argument 8
            // gives 8.
            if (_rowData.GetDecimalTValue(FCols.BalQty.ToString()) > 0)
            {
                _configData._headerData.AssignKeyValue(FCols.BalQty.ToString(), _rowData.GetDecimalTValue(FCols.BalQty.ToString()));
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.BalQty.ToString(), balQty);
            }
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Qty Updation", false);

            // Both handlers are attached before ShowDialog, because ShowDialog blocks this
            // constructor until the window closes.
            cwin.Loaded += new RoutedEventHandler(cwin_Loaded);
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(Cwin__ButtonOkClickEvent);
            cwin.Height = 150;
            cwin.Width = 300;
            cwin.ShowDialog();
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                // OKClicked is set before Close, so it is already true once the window has closed.
                cwin.OKClicked = true;
                cwin.Close();
            }            
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // When the window loads, focus is moved to the first control of the form.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        public void Dispose()
        {
        }
        /// <summary>
        /// Applies the same validate-then-close logic as Cwin__ButtonOkClickEvent.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// When negative stock is allowed, any entry passes. Otherwise all four checks must hold:
        /// |bodyQty + Qty| &lt;= BalQty, BalQty != 0, BalQty &gt;= Qty, and Qty &gt; 0. For
        /// example, body 2, Qty 3, Bal 10 passes. Body 8, Qty 3, Bal 10 fails the first check,
        /// since 11 &gt; 10.
        /// </summary>
        private bool OKCLickValidation()
        {
            if (LoginUserOptions.AllowNegativeStock)
            {
                return true;
            }

            if (Math.Abs(_bodyQty + _configData._headerData.GetDecimalTValue(FCols.Qty.ToString())) <=
                            _configData._headerData.GetDecimalTValue(FCols.BalQty.ToString()))
            {
                if (_configData._headerData.GetDecimalTValue(FCols.BalQty.ToString()) != 0)
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.BalQty.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.Qty.ToString()))
                    {
                        if (_configData._headerData.GetDecimalTValue(FCols.Qty.ToString()) > 0)
                        {
                            return true;
                        }
                    }
                    // Reached when the sum fits but Qty exceeds BalQty or is zero or less. For
                    // example, Qty 0 with Bal 10 ends here.
                    _msgh.MessageBox(MessageType.Critical, "Qty should be less than balqty or qty should be grater than zero.");
                    return false;
                }
            }
            // Reached when the combined quantity exceeds the balance, or when the balance is zero.
            _msgh.MessageBox(MessageType.Critical, "Qty exceeded.Please enter valid quantity");
            return false;
        }
    }

    public struct ThanBarQtyDesign
    {
        #region constructor
        /// <summary>
        /// The argument is ignored. The popup uses the parameterless struct default instead.
        /// </summary>
        public ThanBarQtyDesign(dynamic iContextMenu)
        {
        }
        #endregion
        #region features config data
        public FTransFeaturesData GetThanBarQtyCols()
        {
            FTransFeaturesData _config = new FTransFeaturesData(0);
            _config.DefaultVS = "TH";

            HFD _hfd = new HFD(0);
            _hfd.address = FTabs.H0.ToString();
            _hfd.RowDefinitions = 0;
            _hfd.ColumnDefinitions = 0;
            // Positions come from the list count before each add, so they are zero-based: BalQty
            // gets 0 and Qty gets 1. This differs from the one-based body grid.
            _config.HeaderColsList.Add(BalQty(_config.HeaderColsList.Count(), _hfd.address));
            _config.HeaderColsList.Add(Qty(_config.HeaderColsList.Count(), _hfd.address));
            _config.HfdList.Add(_hfd);

            return _config;
        }        
        #endregion

        #region header        

        /// <summary>
        /// Hidden, read-only field. The popup constructor assigns its value after the form is
        /// built.
        /// </summary>
        private TransColumnPropertiesData BalQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.BalQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
        /// <summary>
        /// The only field the user edits. It is required and captioned "Qty/Wt".
        /// </summary>
        private TransColumnPropertiesData Qty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                Caption = "Qty/Wt",
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
        #endregion
    }
}
