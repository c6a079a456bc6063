/*
 * Drives the point-of-sale screen's split-tender amounts, its discount and More dialogs, the
 * collection report and the last-bill lookup for the sales invoice it extends. A payment-mode
 * click first checks that at most one other mode already holds an amount. It then fills the
 * clicked mode with the unpaid balance and sets which amount boxes are read-only. Dialogs are
 * shown modally, and the More window is kept in moreCwin so its button handlers can close it
 * before acting on the transaction. Layout toolbar buttons enter through the ButtonProcess
 * override, which dispatches header-address columns by name and then always defers to the base
 * class.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CalroVio.Enums;
using static FI_SessionLib.Constants.LoginUserOptions;
using static FI_SessionLib.Constants.LoginUserSession;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// Called by PaymentButton_Click once the clicked mode's amount is settled. A mode whose
        /// amount is zero gets a read-only box, and a mode with a positive amount stays editable;
        /// the mode's box takes focus either way. For a negative amount, Card and UPI3 fall to
        /// their else and become editable, while Cash, UPI, UPI2 and UPI4 match neither branch. An
        /// unknown mode name changes nothing here.
        /// </summary>
        private void SetTxtReadonlyForSamePaymode(string payMode, SplTenderUC uc)
        {
            if (payMode == "Cash")
            {
                if (uc._tenderData.Cash == 0)
                {
                    uc._tenderData.Cash = 0;
                    uc.txtCash.IsReadOnly = true;
                    uc.txtCash.Focus();
                }
                if (uc._tenderData.Cash > 0)
                {
                    uc.txtCash.IsReadOnly = false;
                    uc.txtCash.Focus();
                }
            }
            if (payMode == "Card")
            {
                if (uc._tenderData.Card == 0)
                {
                    uc._tenderData.Card = 0;
                    uc.txtCard.IsReadOnly = true;
                    uc.txtCard.Focus();
                }
                else
                {
                    uc.txtCard.IsReadOnly = false;
                    uc.txtCard.Focus();
                }
            }
            if (payMode == "UPI")
            {
                if (uc._tenderData.UPI == 0)
                {
                    uc._tenderData.UPI = 0;
                    uc.txtUPI.IsReadOnly = true;
                    uc.txtUPI.Focus();
                }
                else if (uc._tenderData.UPI > 0)
                {
                    uc.txtUPI.IsReadOnly = false;
                    uc.txtUPI.Focus();
                }
            }
            if (payMode == "UPI2")
            {
                if (uc._tenderData.UPI2 == 0)
                {
                    uc._tenderData.UPI2 = 0;
                    uc.txtUPI2.IsReadOnly = true;
                    uc.txtUPI2.Focus();
                }
                else if (uc._tenderData.UPI2 > 0)
                {
                    uc.txtUPI2.IsReadOnly = false;
                    uc.txtUPI2.Focus();
                }
            }
            if (payMode == "UPI3")
            {
                if (uc._tenderData.UPI3 == 0)
                {
                    uc._tenderData.UPI3 = 0;
                    uc.txtUPI3.IsReadOnly = true;
                    uc.txtUPI3.Focus();
                }
                else
                {
                    uc.txtUPI3.IsReadOnly = false;
                    uc.txtUPI3.Focus();
                }
            }
            if (payMode == "UPI4")
            {
                if (uc._tenderData.UPI4 == 0)
                {
                    uc._tenderData.UPI4 = 0;
                    uc.txtUPI4.IsReadOnly = true;
                    uc.txtUPI4.Focus();
                }
                else if (uc._tenderData.UPI4 > 0)
                {
                    uc.txtUPI4.IsReadOnly = false;
                    uc.txtUPI4.Focus();
                }
            }
            // Runs for any payMode, including one that matched none of the branches above.
            SetTxtReadonlyAfterAssignedRemainingBalance(payMode, uc);
        }
        /// <summary>
        /// Returns false when more than one mode other than the clicked one already holds a
        /// positive amount, so the clicked mode can join at most one other mode in use. For
        /// example, Cash 500 and Card 300 with UPI clicked leaves two others and fails, while the
        /// same amounts with Card clicked leave only Cash and pass. Zero and negative amounts don't
        /// count. An unrecognised paymode excludes nothing, so every positive mode counts against
        /// it.
        /// </summary>
        private bool CheckPaymodesValidation(SplTenderUC uc, string paymode)
        {
            List<KeyValuePair<string, decimal>> payModes = new Dictionary<string, decimal>()
                        {
                            {"Cash",uc._tenderData.Cash},
                            {"Card", uc._tenderData.Card },
                            {"UPI",uc._tenderData.UPI},
                            {"UPI2",uc._tenderData.UPI2},
                            {"UPI3",uc._tenderData.UPI3},
                            {"UPI4",uc._tenderData.UPI4},
                        }.Where(p => p.Value > 0 && p.Key != paymode).ToList();

            if (payModes.Count > 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shared body of the per-mode tender buttons; when CheckPaymodesValidation fails the click
        /// does nothing at all. SetTxtReadonly runs before the amount changes and
        /// SetTxtReadonlyForSamePaymode runs after it, so the final read-only state follows the
        /// filled amount.
        /// </summary>
        private void PaymentButton_Click(object sender, RoutedEventArgs e, SplTenderUC uc, string payMode)
        {
            if (CheckPaymodesValidation(uc, payMode))
            {
                SetTxtReadonly(payMode, uc);
                //This decimal value is for sum of all payment mode textbox values.
                decimal paymodesum = uc._tenderData.Cash + uc._tenderData.Card + uc._tenderData.UPI + uc._tenderData.UPI2 + uc._tenderData.UPI3 + uc._tenderData.UPI4;
                //This decimal value is used to enter rest of the amount in empty textbox by subtract a value from paymodesum value
                //with isnt equal to this _tenderData.BillValue.
                decimal bal = uc._tenderData.BillValue - paymodesum;

                // The balance replaces the clicked mode's amount rather than adding to it, and
                // only when something is still unpaid. For example, with bill 1000, Card 400 and
                // Cash 0, the sum is 400 and bal is 600, so clicking Cash sets Cash to 600. With
                // Card already at 1000, bal is 0 and Cash stays 0, so its box ends read-only.
                if (payMode == "Cash")
                {
                    if (bal > 0)
                    {
                        uc._tenderData.Cash = bal > 0 ? bal : 0;
                    }
                    SetTxtReadonlyForSamePaymode(payMode, uc);
                }
                else if (payMode == "Card")
                {
                    if (bal > 0)
                    {
                        uc._tenderData.Card = bal > 0 ? bal : 0;
                    }
                    SetTxtReadonlyForSamePaymode(payMode, uc);
                }
                else if (payMode == "UPI")
                {
                    if (bal > 0)
                    {
                        uc._tenderData.UPI = bal > 0 ? bal : 0;
                    }
                    SetTxtReadonlyForSamePaymode(payMode, uc);
                }
                else if (payMode == "UPI2")
                {
                    if (bal > 0)
                    {
                        uc._tenderData.UPI2 = bal > 0 ? bal : 0;
                    }
                    SetTxtReadonlyForSamePaymode(payMode, uc);
                }
                else if (payMode == "UPI3")
                {
                    if (bal > 0)
                    {
                        uc._tenderData.UPI3 = bal > 0 ? bal : 0;
                    }
                    SetTxtReadonlyForSamePaymode(payMode, uc);
                }
                else if (payMode == "UPI4")
                {
                    if (bal > 0)
                    {
                        uc._tenderData.UPI4 = bal > 0 ? bal : 0;
                    }
                    SetTxtReadonlyForSamePaymode(payMode, uc);
                }
            }
        }
        /// <summary>
        /// The extra SplTenderUC parameter doesn't fit a Click handler's signature, so this is
        /// attached through a lambda that supplies the tender control; Cash below works the same
        /// way.
        /// </summary>
        private void SplTenderBtnByCard_Click(object s, RoutedEventArgs ee, SplTenderUC uc)
        {
            PaymentButton_Click(s, ee, uc, "Card");
        }
        private void SplTenderBtnByCash_Click(object s, RoutedEventArgs ee, SplTenderUC uc)
        {
            PaymentButton_Click(s, ee, uc, "Cash");
        }
        /// <summary>
        /// Acts only when the sender is a Button, and ButtonProcess passes its sender through
        /// unchanged. The OK handler is attached through a lambda so it sees this dialog's control.
        /// Focus returns to the H2 panel once the modal dialog closes, whichever button closed it.
        /// </summary>
        private void Discbtn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                RetailPOSDiscountsWinowUC uc = new RetailPOSDiscountsWinowUC();
                CustomWindow cwin = new CustomWindow(uc, "Ok", "Close", "Discounts")
                {
                    MinWidth = 400,
                    MinHeight = 300,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                    MaxWidth = SystemParameters.PrimaryScreenWidth - 200,
                };
                cwin._ButtonOkClickEvent += (s, ee) => DiscountWindowOkClicked(s, ee, uc);
                cwin.ShowDialog();
                SetH2PanelFocus(btn);
            }
        }
        /// <summary>
        /// An amount discount wins over a percentage. The value is written into the header only if
        /// the layout has the matching column, and the matching button column then runs through
        /// base.ButtonProcess, which skips this class's POS switch. When neither value is positive,
        /// whichever is exactly zero is written as zero, resetting a value applied earlier.
        /// </summary>
        private void DiscountWindowOkClicked(object sender, RoutedEventArgs e, RetailPOSDiscountsWinowUC uc)
        {
            if (uc._discData.DiscAmount > 0)
            {
                // FirstOrDefault yields null when the layout lacks the column, and in that case
                // the discount is not applied.
                var firstdata = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Discount.ToString())).FirstOrDefault();
                if (firstdata != null)
                {
                    _configData._headerData.AssignKeyValue(FCols.Discount.ToString(), uc._discData.DiscAmount);
                    var numData = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.DiscountBtn.ToString())).FirstOrDefault();
                    if (numData != null)
                    {
                        base.ButtonProcess(sender, numData, _configData._headerData);
                    }
                }
            }
            else if (uc._discData.DiscPercentage > 0)
            {
                var firstdata = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.DiscPer.ToString())).FirstOrDefault();
                if (firstdata != null)
                {
                    _configData._headerData.AssignKeyValue(FCols.DiscPer.ToString(), uc._discData.DiscPercentage);
                    var numData = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.DiscPerBtn.ToString())).FirstOrDefault();
                    if (numData != null)
                    {
                        base.ButtonProcess(sender, numData, _configData._headerData);
                    }
                }
            }
            else
            {
                if (uc._discData.DiscAmount == 0)
                    _configData._headerData.AssignKeyValue(FCols.Discount.ToString(), 0);
                if (uc._discData.DiscPercentage == 0)
                    _configData._headerData.AssignKeyValue(FCols.DiscPer.ToString(), 0);
            }
            // This block runs whatever the discount above did, so an amount discount and a bill
            // discount rate can both apply from one OK click. The rate takes precedence over the
            // flat bill discount.
            if (uc._discData.BillDiscRate > 0)
            {
                var billdiscratedata = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.BillDiscRate.ToString())).FirstOrDefault();
                if (billdiscratedata != null)
                {
                    _configData._headerData.AssignKeyValue(CYRARELColNames.BillDiscRate.ToString(), uc._discData.BillDiscRate);
                    // The bill-discount column is handed to base.LostKeyboardFocus as if the user
                    // had just left that field.
                    base.LostKeyboardFocus(sender, billdiscratedata, _configData._headerData);
                }
            }
            else if (uc._discData.BillDisc > 0)
            {
                var billdiscdata = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.BillDisc.ToString())).FirstOrDefault();
                if (billdiscdata != null)
                {
                    _configData._headerData.AssignKeyValue(CYRARELColNames.BillDisc.ToString(), uc._discData.BillDisc);
                    base.LostKeyboardFocus(sender, billdiscdata, _configData._headerData);
                }
            }
        }
        /// <summary>
        /// Builds a fresh More dialog on each click. The report button is shown and the view button
        /// hidden before the permission checks, which can only hide buttons further. CanView
        /// governs both view buttons, and CanEmail governs the manual voucher button. When
        /// ValidateUserRoleForInterface returns false, no permission hiding happens.
        /// </summary>
        private void Morebtn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                RichPOSMoreWindowUC uc = new RichPOSMoreWindowUC();
                uc.btnViewReport.Visibility = Visibility.Visible;
                uc.btnView.Visibility = Visibility.Collapsed;
                GetMstListHelper h = default(GetMstListHelper);
                if (h.ValidateUserRoleForInterface())
                {
                    if (FMData.CanCancel == 0)
                        uc.btnCancel.Visibility = Visibility.Collapsed;
                    if (FMData.CanView == 0)
                        uc.btnView.Visibility = Visibility.Collapsed;
                    if (FMData.CanView == 0)
                        uc.btnViewReport.Visibility = Visibility.Collapsed;
                    if (FMData.CanEmail == 0)
                        uc.btnManualVoucher.Visibility = Visibility.Collapsed;
                    if (FMData.CanPrintDesign == 0)
                        uc.btnPrintDesign.Visibility = Visibility.Collapsed;
                    if (FMData.CanDelete == 0)
                        uc.btnDelete.Visibility = Visibility.Collapsed;
                    if (FMData.CanEdit == 0)
                        uc.btnEdit.Visibility = Visibility.Collapsed;
                    if (FMData.CanConfiguration == 0)
                        uc.btnConfiguration.Visibility = Visibility.Collapsed;
                }
                uc.btnCancel.Style = ButtonStyle("LightSeaGreen");
                uc.btnView.Style = ButtonStyle("Tomato");
                uc.btnViewReport.Style = ButtonStyle("Tomato");
                uc.btnManualVoucher.Style = ButtonStyle("Salmon");
                uc.btnPrintDesign.Style = ButtonStyle("FireBrick");
                uc.btnDelete.Style = ButtonStyle("LightSalmon");
                uc.btnEdit.Style = ButtonStyle("Tan");
                uc.btnConfiguration.Style = ButtonStyle("LightSeaGreen");

                // Each remove-before-add pair leaves one subscription per handler, so a button
                // fires once per click.
                uc.btnConfiguration.Click -= btnConfiguration_Click;
                uc.btnConfiguration.Click += btnConfiguration_Click;
                uc.btnEdit.Click -= Editbtn_Click;
                uc.btnEdit.Click += Editbtn_Click;
                uc.btnCancel.Click -= BtnCancel_Click;
                uc.btnCancel.Click += BtnCancel_Click;
                uc.btnView.Click -= BtnView_Click;
                uc.btnView.Click += BtnView_Click;
                uc.btnViewReport.Click -= BtnViewReport_Click;
                uc.btnViewReport.Click += BtnViewReport_Click;
                uc.btnManualVoucher.Click -= BtnManualVoucher_Click;
                uc.btnManualVoucher.Click += BtnManualVoucher_Click;
                uc.btnPrintDesign.Click -= BtnPrintDesign_Click;
                uc.btnPrintDesign.Click += BtnPrintDesign_Click;
                uc.btnDelete.Click -= BtnDelete_Click;
                uc.btnDelete.Click += BtnDelete_Click;
                // While a transaction is being viewed or edited (either id above zero), the manual
                // voucher and view buttons stay hidden whatever the permissions.
                // BtnManualVoucher_Click repeats the same id check.
                if (_configData._editTransDetails._ViewTransId > 0 || _configData._editTransDetails._EditTransId > 0)
                {
                    if (uc.btnManualVoucher.Visibility == Visibility.Visible)
                        uc.btnManualVoucher.Visibility = Visibility.Collapsed;
                    if (uc.btnView.Visibility == Visibility.Visible)
                        uc.btnView.Visibility = Visibility.Collapsed;
                }
                // Kept in the moreCwin field so the dialog's button handlers, which run while it
                // is still open modally, can close it through CloseMoreCustomWindow.
                moreCwin = new CustomWindow(uc, "", "Close", "More")
                {
                    Width = 450,
                    Height = 300
                };
                moreCwin.ShowDialog();
                SetH2PanelFocus(btn);
            }
        }
        /// <summary>
        /// Does nothing until Morebtn_Click has created the window at least once.
        /// </summary>
        private void CloseMoreCustomWindow()
        {
            if (moreCwin != null)
                moreCwin.Close();
        }
        /// <summary>
        /// Like the cancel, view, manual voucher and print-design handlers, this closes the More
        /// dialog before the base operation runs.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            CloseMoreCustomWindow();
            base.DeleteTransaction(true);
        }
        private void BtnPrintDesign_Click(object sender, RoutedEventArgs e)
        {
            CloseMoreCustomWindow();
            base.PrintDesignTransaction();
        }
        private void BtnManualVoucher_Click(object sender, RoutedEventArgs e)
        {
            CloseMoreCustomWindow();
            if (_configData._editTransDetails._ViewTransId == 0 && _configData._editTransDetails._EditTransId == 0)
                base.ManualVoucherTransaction();
        }
        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            CloseMoreCustomWindow();
            ViewTransaction(true);
        }
        /// <summary>
        /// Unlike its neighbours, this doesn't close the More dialog itself. ViewReportProcess
        /// closes it only once the report is found and authentication passes, so a refused or
        /// missing report leaves More open. The Report toolbar column also comes here.
        /// </summary>
        private void BtnViewReport_Click(object sender, RoutedEventArgs e)
        {
            ViewReportProcess();
        }
        /// <summary>
        /// Toolbar visibility is set from the view flag before the base view runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            ButtonsHideInViewTrans();
            base.ViewTransaction(showWindow);
        }
        /// <summary>
        /// With the session's view flag set, save, edit and print are hidden. Otherwise each is
        /// shown only when its permission flag is 1, and a button whose flag isn't 1 keeps its
        /// current visibility. Null buttons are skipped in both branches.
        /// </summary>
        private void ButtonsHideInViewTrans()
        {
            if (LoginUserSession._viewTransactionClicked)
            {
                if (savebtn != null && savebtn.Visibility == Visibility.Visible)
                    savebtn.Visibility = Visibility.Collapsed;
                if (editbtn != null && editbtn.Visibility == Visibility.Visible)
                    editbtn.Visibility = Visibility.Collapsed;
                if (printbtn != null && printbtn.Visibility == Visibility.Visible)
                    printbtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (FMData.CanSave == 1 && savebtn != null)
                    savebtn.Visibility = Visibility.Visible;
                if (FMData.CanEdit == 1 && editbtn != null)
                    editbtn.Visibility = Visibility.Visible;
                if (printbtn != null && FMData.CanPrint == 1)
                    printbtn.Visibility = Visibility.Visible;
            }
        }
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            CloseMoreCustomWindow();
            base.CancelTransaction(true);
        }
        /// <summary>
        /// The collection report opens only if the session's menu list contains its menu item and
        /// SuperUserAuthentication passes; otherwise nothing happens.
        /// </summary>
        private void ViewReportProcess()
        {
            // Convert.ToInt32 turns the report enum into its underlying number, which is matched
            // against each menu item's MenuItemId; when several match, optdata[0] is used.
            var optdata = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.RichPOSIntf_CollectionReport))).ToList();
            if (optdata != null && optdata.Count > 0 && SuperUserAuthentication())
            {
                CloseMoreCustomWindow();
                DynamicUserReports reportUC = new DynamicUserReports(optdata[0].MenuItemId, true, optdata[0]);
                if (reportUC != null)
                {
                    // Header values seed the report options. Lookup-style fields pass their
                    // selected Id, and everything else passes the stored object, including a null
                    // value. Keys the report options already hold keep their value.
                    if (_configData._headerData._MyDict.Count > 0)
                    {
                        for (int i = 0; i < _configData._headerData._MyDict.Count(); i++)
                        {
                            var valueObj = _configData._headerData._MyDict.ElementAt(i);
                            if ((valueObj.Value != null && (valueObj.Value.DataType.Equals(FDataTypes.ColumnMemberTable.ToString()) || valueObj.Value.DataType.Equals(FDataTypes.TextboxF1.ToString()) ||
                                valueObj.Value.DataType.Equals(FDataTypes.DropDown.ToString()) || valueObj.Value.DataType.Equals(FDataTypes.ComboboxValues.ToString()) || valueObj.Value.DataType.Equals(FDataTypes.RadioButtons.ToString()) ||
                                valueObj.Value.DataType.Equals(FDataTypes.TextBoxF4.ToString()))))
                            {
                                if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(valueObj.Key))
                                    reportUC.reportData._reportOptData._MyDict.Add(valueObj.Key, _configData._headerData.GetCMDTValue(valueObj.Key).Id);
                            }
                            else
                            {
                                if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(valueObj.Key))
                                    reportUC.reportData._reportOptData._MyDict.Add(valueObj.Key, valueObj.Value);
                            }
                        }
                    }
                    var win = new CustomWindow(reportUC, "", "Close", "Collection Report")
                    {
                        MinWidth = 50,
                        MaxHeight = SystemParameters.WorkArea.Height - 200,
                        MaxWidth = SystemParameters.WorkArea.Width - 200,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        Tag = optdata[0]
                    };
                    // ReportWindowLoadedProcess runs the report once the window has loaded, and it
                    // can close the window again at once.
                    win.Loaded += (object sender, RoutedEventArgs e) => ReportWindowLoadedProcess(reportUC, win);
                    win.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Returns true without prompting unless the SuperUserAuthenticationWhileEditing option is
        /// on and the query finds this menu item, or one that GetMultimenuItemIds returns for it,
        /// in FEdit_Authentication. In that case the authentication dialog decides: only OK with a
        /// UserId above zero passes, and cancelling or a zero id fails.
        /// </summary>
        private bool SuperUserAuthentication()
        {
            if (LoginUserOptions.SuperUserAuthenticationWhileEditing)
            {
                string qry = $@"select MenuItemId From dbo.FEdit_Authentication where MenuItemId in (select MenuItemId from dbo.GetMultimenuItemIds({FMData.MenuItemId}))";
                // The result holds a MenuItemId, not a user id, and any non-empty value means
                // authentication is required.
                var userId = new GetDataBaseResultHelper().GetResultFromDB(qry);
                if (!string.IsNullOrEmpty(userId))
                {
                    FEditAuthenticationWin ud = new FEditAuthenticationWin(FMData.MenuItemId, "View Authentication");
                    ud.cwin.ShowDialog();
                    if (ud.cwin.OKClicked)
                    {
                        if (ud.UserId > 0)
                            return true;
                        return false;
                    }
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// When the report body comes back with no rows, the window closes as soon as it loads; a
        /// null data source leaves it open.
        /// </summary>
        private void ReportWindowLoadedProcess(DynamicUserReports reportUC, CustomWindow win)
        {
            reportUC.ViewReport();
            var dt = reportUC._design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count == 0 && win != null)
                win.Close();
        }
        /// <summary>
        /// Fills the header's last-bill fields (number, next number, refund, value and total
        /// product quantity) from the current user's latest voucher on the RichPOS menu item.
        /// </summary>
        private void LastVoucherDetails()
        {
            // The top row by EntityId descending is taken into a temp table and is then read
            // from it as the latest bill. The bill value is the amount before round-off
            // plus the round-off, with null parts taken as zero. For example, 999.60 plus 0.40
            // gives 1000.
            string qry = @"Begin 
SELECT top(1) dbo.VoucherSeriesNo(a.TransId) as VoucherNo,ISNULL(c.BVBfrRoundoff,0) as BVBfrRoundoff,
ISNULL(c.RoundoffAmt,0) as RoundoffAmt,
ISNULL(c.BVBfrRoundoff,0)+ISNULL(c.RoundoffAmt,0) as BillValue,
ISNULL((select SUM(p.Qty) from dbo.FI_Trans_CYRAREL_Products p where p.TransId = a.TransId),0) as Qty,
ISNULL(b.Refund,0) as Refund , concat(a.VS , 
((select max(VN) from Voucher v where v.VS=a.vs and v.MenuItemId = a.MenuItemId)+1)) as NextBillNo
into #temp
FROM DBO.Voucher a
left join dbo.CYRARELSalesHeader b on a.TransId = b.TransId
left join dbo.FSecHeader c on a.TransId = c.TransId 
where a.MenuItemId =  " + Convert.ToInt32(Enums.MenuItemId.RichPOSIntf).ToString() + @"
and a.UserId = " + LoginUserSessionForDataLib._userId.ToString() + @"
order by a.EntityId desc 
select top(1) * from #temp
drop table #temp
End";
            // When there is no row, for instance before the user's first bill, the header fields
            // stay as they were. NextBillNo appends one more than the highest VN in the voucher's
            // series for that menu item, so series A with highest VN 41 gives A42.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.LBNo.ToString(), dt.Rows[0]["VoucherNo"]);
                _configData._headerData.AssignKeyValue(CYRARELColNames.NextBillNo.ToString(), dt.Rows[0]["NextBillNo"]);
                _configData._headerData.AssignKeyValue(CYRARELColNames.LBRefund.ToString(), dt.Rows[0]["Refund"]);
                _configData._headerData.AssignKeyValue(CYRARELColNames.LBValue.ToString(), dt.Rows[0]["BillValue"]);
                _configData._headerData.AssignKeyValue(CYRARELColNames.LBQty.ToString(), dt.Rows[0]["Qty"]);
            }
        }
        /// <summary>
        /// Pure pass-through to the base handler.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// The POS layout's own buttons (SPOSDesign, H1Cols) reach their handlers here; every
        /// other button, and these after their handler, go on to the sales invoice's switch.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A null column skips the dispatch and goes straight to the base.
            if (columnData != null)
            {
                // Only columns whose address starts with H are dispatched here, and names outside
                // the switch do nothing in this method. Handlers get null for the event args and
                // must not rely on them. The sender goes through unchanged, which is why
                // Discbtn_Click and Morebtn_Click act only when it is a Button.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Tender":
                            Tenderbtn_Click(sender, null);
                            break;
                        case "SplTender":
                            Spltenderbtn_Click(sender, null);
                            break;
                        case "Save":
                            Savebtn_Click(sender, null);
                            break;
                        case "Print":
                            Printbtn_Click(sender, null);
                            break;
                        case "Reprint":
                            Reprintbtn_Click(sender, null);
                            break;
                        case "Refresh":
                            Refreshbtn_Click(sender, null);
                            break;
                        // The collection report, as the More window's report button opens it.
                        case "Report":
                            BtnViewReport_Click(sender, null);
                            break;
                        case "Discounts":
                            Discbtn_Click(sender, null);
                            break;
                        case "More":
                            Morebtn_Click(sender, null);
                            break;
                        case "PrintLB":
                            PrintLBbtn_Click(sender, null);
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Delegates entirely to the base refresh and is reached from the Refresh toolbar column.
        /// </summary>
        private void Refreshbtn_Click(object sender, RoutedEventArgs e)
        {
            base.RefreshTransaction();
        }
    }
}
