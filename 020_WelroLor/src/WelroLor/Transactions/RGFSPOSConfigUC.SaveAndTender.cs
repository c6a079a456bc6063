/*
 * Holds the button and tender-window handlers of a point-of-sale invoice screen that extends
 * RGFSGSalesInvoicesUC. Print, reprint, edit, save and configuration actions hand off to the base
 * transaction methods, then refresh the last-voucher details and send focus back to the FH2 panel
 * through SetH2PanelFocus. The tender button opens a modal RichPOSTenderUC whose payment buttons
 * and amount boxes each write into the shared _configData._headerData. Each then runs the base
 * recalculation for that column and pushes the results back into the window's _tenderData through
 * AssignValuesToTenderWindow. _configData._headerData is the single store read and written by both
 * paths.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelroLor;
using BelveLin.Helpers;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        private void PrintLBbtn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button b)
            {
                TransReprintProcess fintProcess = new TransReprintProcess();
                // The last transaction is handled first; only a positive return goes on to tax
                // summary, printing, clearing and the voucher refresh, so a zero or negative
                // result leaves the screen untouched.
                if (fintProcess.PrintLastTransactionProcess(FMData, _configData, this) > 0)
                {
                    LandevelTransHelper helper = new LandevelTransHelper();
                    // The HSN tax summary is built into _configData before the print process reads
                    // it, so this call has to stay ahead of PrintTransactionProcess.
                    helper.GetTaxSummaryDetailsByHSN(_configData, false);
                    LandevelTransPrintProcess printprocess = new LandevelTransPrintProcess();
                    printprocess.PrintTransactionProcess(FMData, _configData, 2);
                    // Clearing happens after printing because the print reads the current
                    // transaction data; LastVoucherDetails then reloads the details of the voucher
                    // that was just handled.
                    TransClearProcess();
                     LastVoucherDetails();
                }
            }
        }

        private void Reprintbtn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                base.ReprintTransaction(true);
                SetH2PanelFocus(btn);
            }
        }

        private void btnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            // The extra custom window is closed before the sender check, so it closes even when
            // the sender is not a Button.
            CloseMoreCustomWindow();
            if (sender is Button btn)
            {
                base.ConfigureTransaction();
                SetH2PanelFocus(btn);
            }
        }

        private void Editbtn_Click(object sender, RoutedEventArgs e)
        {
            CloseMoreCustomWindow();
            if (sender is Button btn)
            {
                // After the base edit has loaded the transaction, its number, change and net
                // amount are copied into the LB header columns so the screen shows them as the
                // last-bill values.
                base.EditTransaction(true);

                _configData._headerData.AssignKeyValue(CYRARELColNames.LBNo.ToString(), _configData._headerData.GetStringTValue(FCols.TransNo.ToString()));
                _configData._headerData.AssignKeyValue(CYRARELColNames.LBRefund.ToString(), _configData._headerData.GetStringTValue(FCols.Change.ToString()));
                _configData._headerData.AssignKeyValue(CYRARELColNames.LBValue.ToString(), _configData._headerData.GetStringTValue(FCols.NetAmount.ToString()));

                BFD bodyInfo = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                // The LB quantity is the sum of BQty over every row of body tab B1; for rows with
                // quantities 2, 1.5 and 3 the header gets 6.5.
                List<FTransDynamicData> bodyDynamicData = _dexph.GetBodyDataSource(bodyInfo).ToList();
                if (bodyDynamicData !=null)
                    _configData._headerData.AssignKeyValue(CYRARELColNames.LBQty.ToString(), bodyDynamicData.Sum(x => x.GetDecimalTValue(FCols.BQty.ToString())));
                

                SetH2PanelFocus(btn);
            }
        }

        private void Printbtn_Click(object sender, RoutedEventArgs e)
        {
            // A non-zero view id means the transaction is only being viewed, so nothing is
            // printed; focus is still reset at the end.
            if (_configData._editTransDetails._ViewTransId == 0)
            {
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    base.UpdatePrintTransaction();
                }
                else
                {
                    // A new transaction is printed through the Print voucher method, and the
                    // last-voucher details refresh only when the base reports success.
                    var result = base.PrintTransaction((int)VoucherMethod.Print);
                    if (result)
                    {
                        LastVoucherDetails();
                    }
                }
            }
            // sender may not be a Button, which gives null here; SetH2PanelFocus skips the button
            // step for null and still moves focus.
            var btn = sender as Button;
            SetH2PanelFocus(btn);
        }

        private void Savebtn_Click(object sender, RoutedEventArgs e)
        {
            if (_configData._editTransDetails._ViewTransId == 0)
            {
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // An existing transaction, one with an edit id above zero, is updated in place
                    // instead of being saved as a new voucher.
                    base.UpdateTransaction();
                }
                else
                {

                    // Calling base.SaveTransaction skips the override below, so LastVoucherDetails
                    // runs once, here, and only when the result is exactly 1.
                    var result = base.SaveTransaction((int)VoucherMethod.Save);
                    if (result == 1)
                    {
                        LastVoucherDetails();
                    }
                }
            }
            var btn = sender as Button;
            SetH2PanelFocus(btn);
        }

        /// <summary>
        /// Callers that go through the virtual SaveTransaction get the same refresh as the Save
        /// button: the base result is returned unchanged, and the last-voucher details reload only
        /// for a result of 1.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            int result = base.SaveTransaction(voucherMethod);
            if (result == 1)
            {
                LastVoucherDetails();
            }

            return result;
        }

        public override void TableViewFocusedRowChangedEvent(FTransDynamicData focusedrow)
        {
            // The base handling runs first; the product name and rate of the focused row are then
            // copied into the header columns ProductName and ProductRate, and this step is skipped
            // when no row is focused.
            base.TableViewFocusedRowChangedEvent(focusedrow);
            if (focusedrow != null)
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.ProductName.ToString(), focusedrow.GetCMDTValue(FCols.BProductId.ToString()).Name);
                _configData._headerData.AssignKeyValue(CYRARELColNames.ProductRate.ToString(), focusedrow.GetDecimalTValue(FCols.BRate.ToString()));

            }
        }

      

        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return base.GetSubWindowsConfigData(sender, menuItemId);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Deletes the stored column configuration for this screen's menu item and the
            // logged-in user's config role, so the screen must be reopened to pick up the rebuilt
            // setup.
            var query = "delete from dbo.TransConfiguration where MenuItemId = " +
          FMData.MenuItemId + " and UserRoleId = " + LoginUserSession._userConfigRoleId;

            string message = new GetDataBaseResultHelper().GetResultFromDB(query);

            // An empty result message is taken as success; in every case a column set rebuilt from
            // a new FTransFeaturesData(0) is returned.
            if (string.IsNullOrEmpty(message))
            {
                new MSGHelper().MessageBox(MessageType.Information, "Configuration restored successfully. Please Reopen the screen.");
            }
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        private void Tenderbtn_Click(object sender, RoutedEventArgs e)
        {
            var tenderbutton = sender as Button;
            if (tenderbutton == null)
            {
                return;
            }
            // A new tender control is built on each click, so every handler below captures this uc
            // instance and fills its own _tenderData.
            var uc = new RichPOSTenderUC();
          

            uc.btnCash.Style = ButtonStyle("CadetBlue");
            uc.btnCard.Style = ButtonStyle("RosyBrown");
            uc.btnbyUPI.Style = ButtonStyle("FireBrick");
            uc.btnbyUPI2.Style = ButtonStyle("Tan");

            uc.btnCreditVoucher.Style = ButtonStyle("SeaGreen");
            uc.btnLoyality.Style = ButtonStyle("SaddleBrown");
            uc.btnGiftVouchers.Style = ButtonStyle("PaleVioletRed");

            uc.Loaded -= (s, ee) => Uc_Loaded(s, ee, uc._tenderData);
            // Filling the tender window on Loaded shows the current header amounts as soon as the
            // window opens.
            uc.Loaded += (s, ee) => Uc_Loaded(s, ee, uc._tenderData);

            uc.btnCreditVoucher.Click -= (s, ee) => BtnCreditVoucher_Click(s, ee, uc);
            uc.btnCreditVoucher.Click += (s, ee) => BtnCreditVoucher_Click(s, ee, uc);

            uc.btnLoyality.Click -= (s, ee) => BtnLoyality_Click(s, ee, uc);
            uc.btnLoyality.Click += (s, ee) => BtnLoyality_Click(s, ee, uc);

            uc.btnGiftVouchers.Click -= (s, ee) => BtnGiftVoucher_Click(s, ee, uc);
            uc.btnGiftVouchers.Click += (s, ee) => BtnGiftVoucher_Click(s, ee, uc);

            uc.btnCash.Click -= (s, ee) => BtnByCash_Click(s, ee, uc);
            uc.btnCash.Click += (s, ee) => BtnByCash_Click(s, ee, uc);

            uc.btnCard.Click -= (s, ee) => BtnByCard_Click(s, ee, uc);
            uc.btnCard.Click += (s, ee) => BtnByCard_Click(s, ee, uc);

            uc.btnbyUPI.Click -= (s, ee) => BtnByUPI_Click(s, ee, uc);
            uc.btnbyUPI.Click += (s, ee) => BtnByUPI_Click(s, ee, uc);

            uc.btnbyUPI2.Click -= (s, ee) => BtnByUPI2_Click(s, ee, uc);
            uc.btnbyUPI2.Click += (s, ee) => BtnByUPI2_Click(s, ee, uc);


            uc.txtCash.LostKeyboardFocus -= (s, ee) => TxtCashLostKeyboardFocus(s, ee, uc);
            uc.txtCash.LostKeyboardFocus += (s, ee) => TxtCashLostKeyboardFocus(s, ee, uc);

            uc.txtCard.LostKeyboardFocus -= (s, ee) => TxtCardLostKeyboardFocus(s, ee, uc);
            uc.txtCard.LostKeyboardFocus += (s, ee) => TxtCardLostKeyboardFocus(s, ee, uc);

            uc.txtUPI.LostKeyboardFocus -= (s, ee) => TxtUPILostKeyboardFocus(s, ee, uc);
            uc.txtUPI.LostKeyboardFocus += (s, ee) => TxtUPILostKeyboardFocus(s, ee, uc);

            uc.txtUPI2.LostKeyboardFocus -= (s, ee) => TxtUPI2LostKeyboardFocus(s, ee, uc);
            uc.txtUPI2.LostKeyboardFocus += (s, ee) => TxtUPI2LostKeyboardFocus(s, ee, uc);


            // The window is at least 600 by 425 and sizes to its content, but stays 200 pixels
            // smaller than the primary screen in each direction.
            var window = new CustomWindow(uc, "", "Close", "Tender")
            {
                MinWidth = 600,
                MinHeight = 425,
                SizeToContent = SizeToContent.WidthAndHeight,
                MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                MaxWidth = SystemParameters.PrimaryScreenWidth - 200,
            };
            // When the tender window closes, focus goes back to the header panel, passing the
            // tender button so SetH2PanelFocus can make it unfocusable.
            window.Closed += (s, ee) =>
            {
                SetH2PanelFocus(tenderbutton);
            };
            // ShowDialog blocks until the tender window closes, so the tender work finishes before
            // this handler returns.
            window.ShowDialog();
        }

        /// <summary>
        /// The clicked button is made unfocusable first so it cannot hold focus, and the focus
        /// helper then moves focus to the first control of the FH2 tab.
        /// </summary>
        private void SetH2PanelFocus(Button btn)
        {
            if (btn != null)
            {
                btn.Focusable = false;
            }
            FControlsFocusHelper helper = new FControlsFocusHelper();
            helper.ScreenOpenFirstControlGotFocus(_configData, FTabs.FH2.ToString());

        }

        //Tender window event methods starts
        private void TxtUPI2LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e, RichPOSTenderUC tenderuc)
        {
            // The tender boxes map to paid columns as follows: UPI2 to UPI2Paid, UPI to
            // DrCardPaid, Card to CrCardPaid and Cash to CashPaid.
            TenderAmountLostKeyboardFocus(sender, e, tenderuc, FCols.UPI2Paid, tenderuc._tenderData.UPI2);
        }

        private void TxtUPILostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e, RichPOSTenderUC tenderuc)
        {
            TenderAmountLostKeyboardFocus(sender, e, tenderuc, FCols.DrCardPaid, tenderuc._tenderData.UPI);
        }

        private void TxtCardLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e, RichPOSTenderUC tenderuc)
        {
            TenderAmountLostKeyboardFocus(sender, e, tenderuc, FCols.CrCardPaid, tenderuc._tenderData.Card);
        }

        private void TxtCashLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e, RichPOSTenderUC tenderuc)
        {
            TenderAmountLostKeyboardFocus(sender, e, tenderuc, FCols.CashPaid, tenderuc._tenderData.Cash);
        }

        /// <summary>
        /// Shared by the four tender amount boxes: writes the entered amount into the header's paid
        /// column, then runs the base focus-lost processing for that column when the amount differs
        /// from the stored old value, or only recalculates the refund otherwise.
        /// </summary>
        private void TenderAmountLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e, RichPOSTenderUC tenderuc, FCols paidCol, decimal enteredAmount)
        {
            // The work runs only when focus actually moves to a different element.
            if (e.OldFocus != e.NewFocus)
            {
                // Amount columns missing from the screen's configured header columns are ignored,
                // so the amount is neither stored nor recalculated.
                var fct = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(paidCol.ToString())).FirstOrDefault();
                if (fct != null)
                {

                    var colValue = _configData._headerData.GetValue(paidCol.ToString());
                    // The old value is compared before the entered amount is written below.
                    bool amountChanged = false;
                    if (colValue != null && colValue.OldTValue != null && colValue.TValue != null)
                    {
                        decimal tempvalue = 0;
                        // A failed parse leaves tempvalue at 0, so a blank or non-numeric old
                        // value counts as 0. A new amount other than 0 then takes the full
                        // recalculation path.
                        decimal.TryParse(colValue.OldTValue.ToString(), out tempvalue);
                        // With a stored old value of "500", entering 500 gives false and only the
                        // refund is recalculated, while entering 450 gives true and the full base
                        // processing runs.
                        amountChanged = tempvalue != enteredAmount;
                    }

                    // When the entered amount differs from the stored old value, the base
                    // focus-lost processing runs for this column. Otherwise (including when no
                    // old or current value is stored) only the refund is recalculated, which
                    // skips the heavier base processing.
                    _configData._headerData.AssignKeyValue(paidCol.ToString(), enteredAmount);
                    if (amountChanged)
                    {
                        base.LostKeyboardFocus(sender, fct, _configData._headerData);
                    }
                    else
                    {
                        _cyrarelCalHelper.CalculateRefund(_configData._headerData);
                    }

                    // The window is refreshed from the header after either path, so amounts
                    // changed by the recalculation show in the tender boxes.
                    AssignValuesToTenderWindow(tenderuc._tenderData);
                }
            }
        }

        private void BtnByUPI2_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            // The UPI2 flag is set only when ByUPI2 is a configured header column; the base
            // checkbox processing then recalculates the header, and the refreshed values are
            // pushed into the tender window.
            var fct = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.ByUPI2.ToString())).FirstOrDefault();
            if (fct != null)
            {
                _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), true);
                base.CheckBoxProcess(sender, fct, _configData._headerData);
                AssignValuesToTenderWindow(tenderuc._tenderData);

            }
        }

        private void BtnByUPI_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            // Works like the UPI2 button but on the ByUPI column; any other payment flags already
            // set are left as they are.
            var fct = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.ByUPI.ToString())).FirstOrDefault();
            if (fct != null)
            {
                _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), true);
                base.CheckBoxProcess(sender, fct, _configData._headerData);
                AssignValuesToTenderWindow(tenderuc._tenderData);

            }
        }

        private void BtnByCard_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            // Sets the card flag and runs the base checkbox processing on ByCard, then refreshes
            // the tender window from the header.
            var fct = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.ByCard.ToString())).FirstOrDefault();
            if (fct != null)
            {
                _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), true);
                base.CheckBoxProcess(sender, fct, _configData._headerData);
                AssignValuesToTenderWindow(tenderuc._tenderData);
            }
        }

        private void BtnByCash_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            // The lookup is on CashPaid, not a By flag, because cash is applied through the amount
            // column's focus-lost processing and not the checkbox processing.
            var fct = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.CashPaid.ToString())).FirstOrDefault();
            if (fct != null)
            {

                // Every other payment flag, including ByUPI3 and ByUPI4, is cleared first so the
                // cash and card split is computed with no other mode selected.
                _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), false);
                _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), false);
                _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), false);

                _configData._headerData.AssignKeyValue(CYRARELColNames.ByUPI3.ToString(), false);
                _configData._headerData.AssignKeyValue(CYRARELColNames.ByUPI4.ToString(), false);

                // Cash and card values are assigned using the loyalty card definitions before the
                // CashPaid focus-lost processing recalculates from them.
                _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);

                base.LostKeyboardFocus(sender, fct, _configData._headerData);

                AssignValuesToTenderWindow(tenderuc._tenderData);

            }

            // The cash box gets focus even when CashPaid is not configured, so the cashier can
            // type an amount straight away.
            tenderuc.txtCash.Focus();
        }

        /// <summary>
        /// The parameter is the window's tender data, not the control; on load the window is filled
        /// from the current header values.
        /// </summary>
        private void Uc_Loaded(object sender, RoutedEventArgs e, RetailPOSTenderWindowData tenderuc)
        {
            AssignValuesToTenderWindow(tenderuc);
        }

        //Tender window event methods ends

       
    }
}
