/*
 * Runs the split-tender dialog for the current sales invoice, where the bill value can be spread
 * across cash, card and four UPI amounts. Spltenderbtn_Click first runs
 * AllCalculationProcessBeforeSave, then builds a SplTenderUC, styles it, wires its buttons, text
 * boxes and keys to the handlers below, and shows it as a modal window. All of these handlers read
 * and write the dialog's uc._tenderData. The confirm, print and save paths act only when the six
 * amounts together cover BillValue. They then copy the amounts into _configData._headerData, run
 * _cyrarelCalHelper.CalculateRefund, keep the tender data in _tenderData and close the window,
 * with print and save going on to Printbtn_Click or Savebtn_Click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FI_DataLib;
using CalroVio;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// Does nothing unless the sender is a Button, because that button is needed later to hand
        /// focus back through SetH2PanelFocus when the dialog closes.
        /// </summary>
        private void Spltenderbtn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button tenderbutton)
            {
                // Runs before the dialog is built, so the invoice totals are worked out before the
                // tender screen opens.
                AllCalculationProcessBeforeSave();
                var uc = new SplTenderUC();
                uc.btnCash.Style = ButtonStyle("CadetBlue");
                uc.btnCard.Style = ButtonStyle("RosyBrown");
                uc.btnbyUPI.Style = ButtonStyle("FireBrick");
                uc.btnbyUPI2.Style = ButtonStyle("Tan");
                uc.btnbyUPI3.Style = ButtonStyle("CadetBlue");
                uc.btnbyUPI4.Style = ButtonStyle("RosyBrown");
                uc.btnPrint.Style = ButtonStyle("PaleVioletRed");
                uc.btnSave.Style = ButtonStyle("CadetBlue"); ;
                uc.Loaded -= (s, ee) => { Uc_Loaded(s, ee, uc._tenderData); };
                // On load, this applies the group box and panel colours and passes uc._tenderData
                // to Uc_Loaded, before focus is moved into the cash box.
                uc.Loaded += (s, ee) =>
                {
                    uc.gbbillValue.Style = GroupBoxStyle("Moccasin");
                    uc.gbHeader.Style = GroupBoxStyle("Moccasin");

                    SetSplTenderSpColor(uc.spBillValue, "Chartreuse");
                    SetSplTenderSpColor(uc.sprefund, "Chartreuse");

                    Uc_Loaded(s, ee, uc._tenderData);

                    // Focus is posted at Input priority rather than set directly, so it runs after
                    // the current Loaded handling has returned. SelectAll lets the first keystroke
                    // replace whatever amount is already shown.
                    uc.Dispatcher.InvokeAsync(() =>
                    {
                        uc.txtCash.Focus();
                        uc.txtCash.SelectAll();
                    }, System.Windows.Threading.DispatcherPriority.Input);
                };

                // Each lambda captures this dialog's uc, so the shared handlers always act on the
                // instance being shown. The mode name each one passes has to match the strings
                // tested in SetTxtReadonly.
                uc.btnCash.Click -= (s, ee) => SplTenderBtnByCash_Click(s, ee, uc);
                uc.btnCash.Click += (s, ee) => SplTenderBtnByCash_Click(s, ee, uc);
                uc.btnCard.Click -= (s, ee) => SplTenderBtnByCard_Click(s, ee, uc);
                uc.btnCard.Click += (s, ee) => SplTenderBtnByCard_Click(s, ee, uc);
                uc.btnbyUPI.Click -= (s, ee) => SplTenderBtnByUPI_Click(s, ee, uc);
                uc.btnbyUPI.Click += (s, ee) => SplTenderBtnByUPI_Click(s, ee, uc);
                uc.btnbyUPI2.Click -= (s, ee) => SplTenderBtnByUPI2_Click(s, ee, uc);
                uc.btnbyUPI2.Click += (s, ee) => SplTenderBtnByUPI2_Click(s, ee, uc);
                uc.btnbyUPI3.Click -= (s, ee) => SplTenderBtnByUPI3_Click(s, ee, uc);
                uc.btnbyUPI3.Click += (s, ee) => SplTenderBtnByUPI3_Click(s, ee, uc);
                uc.btnbyUPI4.Click -= (s, ee) => SplTenderBtnByUPI4_Click(s, ee, uc);
                uc.btnbyUPI4.Click += (s, ee) => SplTenderBtnByUPI4_Click(s, ee, uc);

                // All six amount boxes share one handler, so the refund is worked out again
                // whichever box the user leaves.
                uc.txtCash.LostKeyboardFocus -= (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtCash.LostKeyboardFocus += (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtCard.LostKeyboardFocus -= (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtCard.LostKeyboardFocus += (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI.LostKeyboardFocus -= (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI.LostKeyboardFocus += (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI2.LostKeyboardFocus -= (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI2.LostKeyboardFocus += (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI3.LostKeyboardFocus -= (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI3.LostKeyboardFocus += (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI4.LostKeyboardFocus -= (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);
                uc.txtUPI4.LostKeyboardFocus += (s, ee) => SplTenderTxtCashLostKeyboardFocus(s, ee, uc);

                // The window is created only after the amount handlers are wired, because the
                // print, save and key handlers below need tenderCwin as well as uc.
                var tenderCwin = new CustomWindow(uc, "", "Cancel", "Tender", false);

                tenderCwin.MinWidth = 600;
                tenderCwin.MinHeight = 650;

                // The window grows to fit the tender screen, but never below 600 by 650 and never
                // past 200 pixels less than the primary screen in each direction.
                tenderCwin.SizeToContent = SizeToContent.WidthAndHeight;

                tenderCwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
                tenderCwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;

                // Runs whichever way the window closes (OK key, Print, Save or Cancel), and passes
                // it the button that opened the dialog.
                tenderCwin.Closed += (s, ee) => SetH2PanelFocus(tenderbutton);

                uc.btnPrint.Click -= (s, ee) => SplTenderBtnPrint_Click(s, ee, uc, tenderCwin);
                uc.btnPrint.Click += (s, ee) => SplTenderBtnPrint_Click(s, ee, uc, tenderCwin);

                // PreviewKeyDown lets the dialog see F1 and F2 before the focused amount text box
                // handles them.
                uc.PreviewKeyDown -= (s, ee) => SplTenderUc_PreviewKeyDown(s, ee, uc, tenderCwin);
                uc.PreviewKeyDown += (s, ee) => SplTenderUc_PreviewKeyDown(s, ee, uc, tenderCwin);

                uc.btnSave.Click -= (s, ee) => SplTenderBtnSave_Click(s, ee, uc, tenderCwin);
                uc.btnSave.Click += (s, ee) => SplTenderBtnSave_Click(s, ee, uc, tenderCwin);

                // ShowDialog blocks until the window closes, so all wiring has to be done before
                // this call.
                tenderCwin.ShowDialog();
            }
        }
        /// <summary>
        /// Print button handler for the dialog. It forwards to TenderCwin__PrintClick with the
        /// captured dialog and window.
        /// </summary>
        private void SplTenderBtnPrint_Click(object s, RoutedEventArgs ee, SplTenderUC uc, CustomWindow tenderCwin)
        {
            TenderCwin__PrintClick(s, ee, uc, tenderCwin);
        }
        /// <summary>
        /// Save button handler for the dialog. It forwards to TenderCwin__SaveClick with the
        /// captured dialog and window.
        /// </summary>
        private void SplTenderBtnSave_Click(object s, RoutedEventArgs ee, SplTenderUC uc, CustomWindow tenderCwin)
        {
            TenderCwin__SaveClick(s, ee, uc, tenderCwin);
        }
        /// <summary>
        /// F2 and F1 both take the OK path: the amounts are checked and applied, and the window
        /// closes without printing or saving. Any other key passes through untouched.
        /// </summary>
        private void SplTenderUc_PreviewKeyDown(object sender, KeyEventArgs e, SplTenderUC uc ,CustomWindow tenderCwin)
        {
            if (e.Key == Key.F2)
            {
                TenderCwin__OkClick(sender, e, uc, tenderCwin);
                return;
            }

            if (e.Key == Key.F1)
            {
                TenderCwin__OkClick(sender, e, uc, tenderCwin);
            }
        }

        /// <summary>
        /// Recomputes Refund as any overpayment. For example, BillValue 500 with Cash 300 and Card
        /// 250 gives 550, a difference of 50, so Refund is 50. Cash 300 and Card 100 give a
        /// difference of -100, so Refund is 0. An exact payment of 500 also yields 0.
        /// </summary>
        private void SplTenderTxtCashLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e, SplTenderUC uc)
        {
            // The refund is recalculated only when focus really moves to a different element.
            if (e.OldFocus != e.NewFocus)
            {
                var inputAmount = uc._tenderData.Cash + uc._tenderData.Card + uc._tenderData.UPI + uc._tenderData.UPI2 + uc._tenderData.UPI3 + uc._tenderData.UPI4;

                var difference = inputAmount - uc._tenderData.BillValue;

                if (difference > 0)
                {
                    uc._tenderData.Refund = inputAmount - uc._tenderData.BillValue;
                    return;
                }

                uc._tenderData.Refund = 0;
            }
        }

        /// <summary>
        /// Applies the tender without printing or saving. A total of 500 against a BillValue of 500
        /// passes. A total of 499.50 shows the warning instead, and the window stays open so the
        /// amounts can be corrected.
        /// </summary>
        private void TenderCwin__OkClick(object sender, RoutedEventArgs e, SplTenderUC uc, CustomWindow tenderCwin)
        {
            if (uc._tenderData.Cash + uc._tenderData.Card + uc._tenderData.UPI + uc._tenderData.UPI2 + uc._tenderData.UPI3 + uc._tenderData.UPI4 >= uc._tenderData.BillValue)
            {
                // The six amounts and the refund are written into the header by column name. Some
                // column names come from Enums.FCols and others from CYRARELColNames, so the keys
                // must stay in step with those two sets.
                _configData._headerData.AssignKeyValue(Enums.FCols.UPI.ToString(), uc._tenderData.UPI);
                _configData._headerData.AssignKeyValue(Enums.FCols.CashAmt.ToString(), uc._tenderData.Cash);
                _configData._headerData.AssignKeyValue(Enums.FCols.CardAmt.ToString(), uc._tenderData.Card);
                _configData._headerData.AssignKeyValue(Enums.FCols.UPI2.ToString(), uc._tenderData.UPI2);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPI3.ToString(), uc._tenderData.UPI3);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPI4.ToString(), uc._tenderData.UPI4);
                _configData._headerData.AssignKeyValue(CYRARELColNames.Refund.ToString(), uc._tenderData.Refund);
                // CalculateRefund runs only after all amounts and the dialog's refund are in the
                // header, so it works on the complete tender.
                _cyrarelCalHelper.CalculateRefund(_configData._headerData);
                // The dialog's tender data is kept in _tenderData so the invoice still has it
                // after the window is gone.
                _tenderData = uc._tenderData;
                tenderCwin.Close();
                return;
            }

            // When the total is short, nothing is written to the header and _tenderData is left as
            // it was.
            new MSGHelper().MessageBox(Enums.MessageType.Warning, "Should pay total bill value.");
        }

        /// <summary>
        /// Follows the same steps as TenderCwin__OkClick, but also stores Remarks in the header and
        /// then calls Printbtn_Click. The header already holds the tender amounts when printing
        /// starts, and the dialog is closed before it.
        /// </summary>
        private void TenderCwin__PrintClick(object sender, RoutedEventArgs e, SplTenderUC uc, CustomWindow tenderCwin)
        {
            if (uc._tenderData.Cash + uc._tenderData.Card + uc._tenderData.UPI + uc._tenderData.UPI2 + uc._tenderData.UPI3 + uc._tenderData.UPI4 >= uc._tenderData.BillValue)
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.UPI.ToString(), uc._tenderData.UPI);
                _configData._headerData.AssignKeyValue(Enums.FCols.CashAmt.ToString(), uc._tenderData.Cash);
                _configData._headerData.AssignKeyValue(Enums.FCols.CardAmt.ToString(), uc._tenderData.Card);
                _configData._headerData.AssignKeyValue(Enums.FCols.UPI2.ToString(), uc._tenderData.UPI2);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPI3.ToString(), uc._tenderData.UPI3);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPI4.ToString(), uc._tenderData.UPI4);
                _configData._headerData.AssignKeyValue(CYRARELColNames.Refund.ToString(), uc._tenderData.Refund);
                _configData._headerData.AssignKeyValue(Enums.FCols.Remarks.ToString(), uc._tenderData.Remarks);
                _cyrarelCalHelper.CalculateRefund(_configData._headerData);
                _tenderData = uc._tenderData;
                tenderCwin.Close();
                // Reached only after a successful tender. A short payment shows the warning below
                // and never prints.
                Printbtn_Click(sender, e);
                return;
            }

            new MSGHelper().MessageBox(Enums.MessageType.Warning, "Should pay total bill value.");
        }
        /// <summary>
        /// Follows the same steps as the print path, including Remarks, but finishes with
        /// Savebtn_Click instead of printing. A short payment shows the warning and saves nothing.
        /// </summary>
        private void TenderCwin__SaveClick(object sender, RoutedEventArgs e, SplTenderUC uc, CustomWindow tenderCwin)
        {
            if (uc._tenderData.Cash + uc._tenderData.Card + uc._tenderData.UPI + uc._tenderData.UPI2 + uc._tenderData.UPI3 + uc._tenderData.UPI4 >= uc._tenderData.BillValue)
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.UPI.ToString(), uc._tenderData.UPI);
                _configData._headerData.AssignKeyValue(Enums.FCols.CashAmt.ToString(), uc._tenderData.Cash);
                _configData._headerData.AssignKeyValue(Enums.FCols.CardAmt.ToString(), uc._tenderData.Card);
                _configData._headerData.AssignKeyValue(Enums.FCols.UPI2.ToString(), uc._tenderData.UPI2);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPI3.ToString(), uc._tenderData.UPI3);
                _configData._headerData.AssignKeyValue(CYRARELColNames.UPI4.ToString(), uc._tenderData.UPI4);
                _configData._headerData.AssignKeyValue(CYRARELColNames.Refund.ToString(), uc._tenderData.Refund);
                _configData._headerData.AssignKeyValue(Enums.FCols.Remarks.ToString(), uc._tenderData.Remarks);
                _cyrarelCalHelper.CalculateRefund(_configData._headerData);
                _tenderData = uc._tenderData;
                tenderCwin.Close();
                // The save runs after the window has closed, with the header already updated from
                // the dialog.
                Savebtn_Click(sender, e);
                return;
            }

            new MSGHelper().MessageBox(Enums.MessageType.Warning, "Should pay total bill value.");
        }

        /// <summary>
        /// Each UPI button hands PaymentButton_Click its own mode name: "UPI", "UPI2", "UPI3" or
        /// "UPI4".
        /// </summary>
        private void SplTenderBtnByUPI4_Click(object s, RoutedEventArgs ee, SplTenderUC uc)
        {
            PaymentButton_Click(s, ee, uc, "UPI4");
        }

        private void SplTenderBtnByUPI3_Click(object s, RoutedEventArgs ee, SplTenderUC uc)
        {
            PaymentButton_Click(s, ee, uc, "UPI3");
        }

        private void SplTenderBtnByUPI2_Click(object s, RoutedEventArgs ee, SplTenderUC uc)
        {
            PaymentButton_Click(s, ee, uc, "UPI2");
        }

        private void SplTenderBtnByUPI_Click(object s, RoutedEventArgs ee, SplTenderUC uc)
        {
            PaymentButton_Click(s, ee, uc, "UPI");
        }

        /// <summary>
        /// Applies the same rule to each of the six modes in turn. A mode other than payMode with a
        /// zero amount has its box made read-only. The payMode itself has any positive amount reset
        /// to 0. For example, payMode "Card" with Cash 0, Card 200 and UPI 50 locks txtCash, sets
        /// Card to 0 and leaves txtUPI editable. The method only ever sets IsReadOnly to true and
        /// never unlocks a box.
        /// </summary>
        private void SetTxtReadonly(string payMode, SplTenderUC uc)
        {
            if (payMode != "Cash")
            {
                // Boxes holding a non-zero amount stay editable, so an amount already entered can
                // still be changed.
                if (uc._tenderData.Cash == 0)
                {
                    uc._tenderData.Cash = 0;
                    uc.txtCash.IsReadOnly = true;
                }
            }
            else
            {
                // Because this branch runs only when payMode is "Cash", the extra check just
                // narrows it to a positive amount. A zero or negative Cash value is left as it is.
                if (payMode == "Cash" && uc._tenderData.Cash > 0)
                {
                    uc._tenderData.Cash = 0;
                }
            }

            if (payMode != "Card")
            {
                if (uc._tenderData.Card == 0)
                {
                    uc._tenderData.Card = 0;
                    uc.txtCard.IsReadOnly = true;
                }
            }
            else
            {
                if (payMode == "Card" && uc._tenderData.Card > 0)
                {
                    uc._tenderData.Card = 0;
                }
            }

            if (payMode != "UPI")
            {
                if (uc._tenderData.UPI == 0)
                {
                    uc._tenderData.UPI = 0;
                    uc.txtUPI.IsReadOnly = true;
                }
            }
            else
            {
                if (payMode == "UPI" && uc._tenderData.UPI > 0)
                {
                    uc._tenderData.UPI = 0;
                }
            }


            // The UPI2, UPI3 and UPI4 blocks below repeat the same pattern with their own fields
            // and text boxes.
            if (payMode != "UPI2")
            {
                if (uc._tenderData.UPI2 == 0)
                {
                    uc._tenderData.UPI2 = 0;
                    uc.txtUPI2.IsReadOnly = true;
                }
            }
            else
            {
                if (payMode == "UPI2" && uc._tenderData.UPI2 > 0)
                {
                    uc._tenderData.UPI2 = 0;
                }
            }

            if (payMode != "UPI3")
            {
                if (uc._tenderData.UPI3 == 0)
                {
                    uc._tenderData.UPI3 = 0;
                    uc.txtUPI3.IsReadOnly = true;
                }
            }
            else
            {
                if (payMode == "UPI3" && uc._tenderData.UPI3 > 0)
                {
                    uc._tenderData.UPI3 = 0;
                }
            }
            if (payMode != "UPI4")
            {
                if (uc._tenderData.UPI4 == 0)
                {
                    uc._tenderData.UPI4 = 0;
                    uc.txtUPI4.IsReadOnly = true;
                }
            }
            else
            {
                if (payMode == "UPI4" && uc._tenderData.UPI4 > 0)
                {
                    uc._tenderData.UPI4 = 0;
                }
            }
        }

        /// <summary>
        /// Locks the box of every mode other than payMode whose amount is still zero, and leaves
        /// the payMode box alone. An unrecognised payMode changes nothing.
        /// </summary>
        private void SetTxtReadonlyAfterAssignedRemainingBalance(string payMode, SplTenderUC uc)
        {

            // Dispatcher.Invoke runs the block on the application's UI thread at Background
            // priority and waits for it to finish, so the IsReadOnly changes are made on the
            // thread that owns the controls.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                if (payMode == "Cash")
                {
                    if (uc._tenderData.Card == 0)
                    {
                        uc.txtCard.IsReadOnly = true;
                    }

                    if (uc._tenderData.UPI == 0)
                    {
                        uc.txtUPI.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI2 == 0)
                    {
                        uc.txtUPI2.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI3 == 0)
                    {
                        uc.txtUPI3.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI4 == 0)
                    {
                        uc.txtUPI4.IsReadOnly = true;
                    }
                }

                // For "Card", Cash locks at once, as do UPI2, UPI3 and UPI4 when they are zero.
                // The txtUPI lock alone is queued to run later.
                if (payMode == "Card")
                {
                    if (uc._tenderData.Cash == 0)
                    {
                        uc.txtCash.IsReadOnly = true;
                    }

                    if (uc._tenderData.UPI == 0)
                    {
                        // InvokeAsync only queues this work at Input priority, so txtUPI becomes
                        // read-only after the outer Invoke has returned, not while it runs.
                        uc.Dispatcher.InvokeAsync(() =>
                        {
                            uc.txtUPI.IsReadOnly = true;
                        }, System.Windows.Threading.DispatcherPriority.Input);
                    }
                    if (uc._tenderData.UPI2 == 0)
                    {
                        uc.txtUPI2.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI3 == 0)
                    {
                        uc.txtUPI3.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI4 == 0)
                    {
                        uc.txtUPI4.IsReadOnly = true;
                    }
                }

                // The UPI, UPI2, UPI3 and UPI4 branches each lock the other five zero-amount boxes
                // directly, with no deferred step.
                if (payMode == "UPI")
                {
                    if (uc._tenderData.Cash == 0)
                    {
                        uc.txtCash.IsReadOnly = true;
                    }

                    if (uc._tenderData.Card == 0)
                    {
                        uc.txtCard.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI2 == 0)
                    {
                        uc.txtUPI2.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI3 == 0)
                    {
                        uc.txtUPI3.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI4 == 0)
                    {
                        uc.txtUPI4.IsReadOnly = true;
                    }
                }

                if (payMode == "UPI2")
                {
                    if (uc._tenderData.Cash == 0)
                    {
                        uc.txtCash.IsReadOnly = true;
                    }

                    if (uc._tenderData.Card == 0)
                    {
                        uc.txtCard.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI == 0)
                    {
                        uc.txtUPI.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI3 == 0)
                    {
                        uc.txtUPI3.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI4 == 0)
                    {
                        uc.txtUPI4.IsReadOnly = true;
                    }

                }
                if (payMode == "UPI3")
                {
                    if (uc._tenderData.Cash == 0)
                    {
                        uc.txtCash.IsReadOnly = true;
                    }

                    if (uc._tenderData.Card == 0)
                    {
                        uc.txtCard.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI == 0)
                    {
                        uc.txtUPI.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI2 == 0)
                    {
                        uc.txtUPI2.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI4 == 0)
                    {
                        uc.txtUPI4.IsReadOnly = true;
                    }

                }

                // In the "UPI4" branch, UPI3 is checked before UPI2. Since each check stands
                // alone, the order makes no difference to the result.
                if (payMode == "UPI4")
                {
                    if (uc._tenderData.Cash == 0)
                    {
                        uc.txtCash.IsReadOnly = true;
                    }

                    if (uc._tenderData.Card == 0)
                    {
                        uc.txtCard.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI == 0)
                    {
                        uc.txtUPI.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI3 == 0)
                    {
                        uc.txtUPI3.IsReadOnly = true;
                    }
                    if (uc._tenderData.UPI2 == 0)
                    {
                        uc.txtUPI2.IsReadOnly = true;
                    }

                }
            }, System.Windows.Threading.DispatcherPriority.Background);
        }
    }
}
