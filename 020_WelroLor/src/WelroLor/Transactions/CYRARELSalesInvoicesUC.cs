/*
 * Handles four actions on a sales invoice screen: adding exchange returns, holding the current
 * bill, reopening a held bill, and redeeming loyalty. In the exchange flow, rows the user selects
 * in a sub-window are checked against their balance quantity. They are then copied into the
 * invoice body as negative-quantity rows marked IsExchange. Hold saves the bill under a "POSHold"
 * voucher number together with a stock update, and unhold reloads one held voucher and runs the
 * queries that undo its linked data and stock. The exchange and loyalty paths refresh totals with
 * CalculateBVBfrRoundoff, then CalculateBV, then AssignCashCardValues, in that order.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using CalveRel.Rules;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using FenlaTra.Helpers;

using System.Windows;
using System.Linq;
using BelveLin.Helpers;
using System.Text;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;


namespace WelroLor.Transactions
{
    public partial class CYRARELSalesInvoicesUC : FusilBaseTrans, ITransEInv
    {
        /// <summary>
        /// OK handler of the exchange sub-window held in exuc. It reads the exchange grid (B2) from
        /// exuc's own config and the invoice body (B1) from this screen's config. Nothing happens
        /// when exuc is null or the grid is empty. The sub-window stays open when no row is
        /// selected or the balance check fails.
        /// </summary>
        private void excwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if(exuc != null)
            {
                BFD bfdOld = _fdh.GetBFD(FTabs.B1.ToString(),_configData);
                BFD bfdExch = _fdh.GetBFD(FTabs.B2.ToString(),exuc._configData);

                List<FTransDynamicData> ftransExchListItemList = _dexph.GetBodyDataSource(bfdExch).ToList();

                if (ftransExchListItemList != null && ftransExchListItemList.Count >0)
                {
                    // Only rows whose Select flag is checked are carried over to the invoice.
                    List<FTransDynamicData> selectList = ftransExchListItemList.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();

                    if(selectList.Count >0)
                    {
                        // If any selected row fails the balance check, none of the rows are added.
                        if(BalanceQtyValidationForSubWin(selectList))
                        {
                            List<FTransDynamicData> bodyItemList = _dexph.GetBodyDataSource(bfdOld).ToList();
                            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            for (int i=0; i <selectList.Count;i++)
                            {
                                // Duplicate guard: a selected row is skipped when the body already
                                // holds a row with the same LinkedTransId id and LinkedRNo.
                                // Pressing OK again with the same selection therefore adds no
                                // second line.
                                if (bodyItemList.Where(x => x.GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id.ToString().Equals(selectList[i].GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id.ToString()) && x.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()).Equals(selectList[i].GetIntTValue(CYRARELColNames.LinkedRNo.ToString()))).FirstOrDefault() == null)
                                {
                                    // The new row starts from the body's default column
                                    // dictionary, so it carries every body column before values
                                    // are copied in by key.
                                    FTransDynamicData ftdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdOld)));

                                    // Keys that exist in the body dictionary are copied as they
                                    // are, and other keys are dropped, except Barcode. Barcode is
                                    // added as CommonMstData, and when its barcode list is
                                    // non-empty, the first entry's Id and ParentId become Color
                                    // and Design.
                                    for (int j = 0; j < selectList[i]._MyDict.Count; j++)
                                    {
                                        string key = selectList[i]._MyDict.ElementAt(j).Key;

                                        if (ftdata._MyDict.ContainsKey(key))
                                        {
                                            ftdata.AssignKeyValue(key, selectList[i].GetTValue(key));
                                        }
                                        else if (key.Equals(FCols.Barcode.ToString()))
                                        {
                                            ftdata.AddMemberToDict(key, FDataTypes.CommonMstData.ToString(), selectList[i].GetTValue(key));
                                            List<CommonMstData> barcodeList = _dexph.GetBarcodeList(selectList[i]);
                                            if (barcodeList.Count > 0)
                                            {
                                                ftdata.AddMemberToDict(FCols.Color.ToString(), FDataTypes.Integer.ToString(), barcodeList[0].Id);
                                                ftdata.AddMemberToDict(FCols.Design.ToString(), FDataTypes.Integer.ToString(), barcodeList[0].ParentId);
                                            }
                                        }                                        
                                    }

                                    // The order matters: LinkedQty captures the selected quantity
                                    // before Qty is negated. For example, a selected Qty of 2
                                    // gives LinkedQty 2 and Qty -2. FillingExchangeSummery relies
                                    // on the negative Qty to recognise exchange rows.
                                    ftdata.AssignKeyValue(CYRARELColNames.LinkedQty.ToString(),ftdata.GetDecimalTValue(FCols.Qty.ToString()));                                    
                                    ftdata.AssignKeyValue(FCols.Qty.ToString(), -ftdata.GetDecimalTValue(FCols.Qty.ToString()));

                                    // Barcode details and line calculations run after negation, so
                                    // the computed amounts follow the negative quantity.
                                    new BarcodeVersion2Helper().BarcodeDetailsProcess(ftdata, ftdata);
                                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, ftdata, _configData._headerData, false, true, true, false, FMData);
                                    ftdata.AddMemberToDict("IsExchange", FDataTypes.Bool.ToString(), true);
                                    _dexph.AddItemsToSource(bfd, ftdata);
                                    // These steps run inside the loop once per added row, so
                                    // totals reflect every row added so far. The customer and
                                    // loyalty refill uses the CStateId of the first selected row.
                                    // If every row is skipped as a duplicate, none of these steps
                                    // run.
                                    _cyrarelCalHelper.CustomerDataWithLoyaltiPointsFillingProcess(selectList[0].GetLongTValue(FCols.CStateId.ToString()),_configData);
                                    FillingExchangeSummery();
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _cyrarelCalHelper.CalculateBV(_configData);
                                    _cyrarelCalHelper.AssignCashCardValues(_configData,_LoyalityCardsDefination);
                                }
                            }
                            // The sub-window closes even when every selected row was skipped as a
                            // duplicate.
                            exuc.cwin.Close();
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please select atleaset one product.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when each row's ExQty is at least its Qty. It stops at the first
        /// failing row and reports its 1-based position. Example: rows (ExQty 5, Qty 3) and (ExQty
        /// 1, Qty 2) pass row 1 and fail row 2, so the message reads "Row 2" and the result is
        /// false. An empty list returns false because ret starts false.
        /// </summary>
        private bool BalanceQtyValidationForSubWin(List<FTransDynamicData> list)
        {
            bool ret = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].GetDecimalTValue("ExQty") >= list[i].GetDecimalTValue(FCols.Qty.ToString()))
                {
                    ret = true;
                }
                else
                {
                    int index = i + 1;
                    new MSGHelper().MessageBox(MessageType.Error, "Row " + index + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Sums NetAmt over body rows with negative Qty, which are the exchange rows, and stores
        /// the absolute value as ExchangeAmt. For example, NetAmt values -150 and -50 sum to -200,
        /// and 200 is stored.
        /// </summary>
        private void FillingExchangeSummery()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            decimal exVal = _dexph.GetBodyDataSource(bfd).Where(x => x.GetDecimalTValue(FCols.Qty.ToString()) < 0).Sum(x => x.GetDecimalTValue(FCols.NetAmt.ToString()));
            _configData._headerData.AssignKeyValue(CYRARELColNames.ExchangeAmt.ToString(), Math.Abs(exVal));
        }

        /// <summary>
        /// The OK handler is subscribed before ShowDialog so that it fires while the dialog is
        /// modal. unholduc is set first so the handler can read the dialog's grid.
        /// </summary>
        private void UnHoldProcess()
        {

            using (UnHoldTransaction uht = new UnHoldTransaction(_configData._headerData.GetCMDTValue(FCols.Tran.ToString()).Id, Convert.ToInt32(CalroVio.Enums.MenuItemId.CYRARELSalesInvoicesUC), false))
            {
                unholduc = uht;
                uht.cwin._ButtonOkClickEvent += unholdcwin__ButtonOkClickEvent;
                uht.cwin.ShowDialog();
            }

        }

        private void unholdcwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
           
            if (unholduc != null)
            {
                // Reads the voucher grid from the unhold dialog's own config, not from this
                // screen's.
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), unholduc._configData);
                List<FTransDynamicData> ftransListItemList = _dexph.GetBodyDataSource(bfd).ToList();

                if (ftransListItemList != null && ftransListItemList.Count > 0)
                {
                    var selectList = ftransListItemList.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();

                    // Exactly one selected voucher is required. Zero or several selected vouchers
                    // show an error and keep the dialog open.
                    if (selectList.Count == 1)
                    {
                        #region Viewing Old Hold Transaction
                        long exitingTransid = 0;
                        // TryParse leaves 0 when the TransId text is not a number. TransEdit is
                        // still called with that value, but the follow-up queries run only for an
                        // id above 0.
                        long.TryParse(selectList[0].GetStringTValue(UnHoldEnum.TransId.ToString()), out exitingTransid);
                        new FusilTransEditProcess().TransEdit(FMData, _configData, this, exitingTransid, TypeOfInterface.Transaction.ToString());
                        if (exitingTransid > 0)
                        {
                            // The linked-data query and the hold-delete stock query are joined
                            // line by line and executed in a single call.
                            StringBuilder stb = new StringBuilder();
                            stb.AppendLine(this.PrepareFLinkedDataTableQuery(exitingTransid));
                            stb.AppendLine(new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInHoldTransDelete(exitingTransid));

                            new GetDataBaseResultHelper().ExecuteQueryFromDB(stb.ToString());
                        }

                        // The dialog closes whether or not the id was valid.
                        unholduc.cwin.Close();
                        #endregion
                    }
                    else if (selectList.Count > 1)
                    {

                        _msgh.MessageBox(MessageType.Error, "Please select only one voucher.");
                    }
                    else if (selectList.Count == 0)
                    {
                        _msgh.MessageBox(MessageType.Error, "Please select atleaset one voucher.");
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when HoldValidation passes. It stores the menu data (module "CYRAREL"), the
        /// "POSHold" voucher series and the next voucher number in fields that
        /// cwin__ButtonOkClickEvent reads later.
        /// </summary>
        private void HoldProcess()
        {
            if (HoldValidation())
            {
                holdMenuData = new FusilMenuItemData();
                holdMenuData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.CYRARELSalesInvoicesUC);
                holdMenuData.MenuItemName = CalroVio.Enums.MenuItemId.CYRARELSalesInvoicesUC.ToString();
                holdMenuData.Module = "CYRAREL";

                holdvs = _viewModel.vsd.GetAdvancedVoucherSeries(_viewModel.GetVoucherSeriesTextProperties(_configData,holdMenuData),"POSHold");
                holdvno = _viewModel.vsd.GetMaxVoucherNo(holdvs, holdMenuData.MenuItemId);

                using(HoldTransactionUC hold = new HoldTransactionUC(holdvs,holdvno))
                {                    
                    // holdvno is replaced by the voucher number in the hold control's header, so
                    // the saved number can differ from the GetMaxVoucherNo result. OKClicked is
                    // set and the save handler is called directly with null arguments instead of
                    // through a button click.
                    holdvno = hold._configData._headerData.GetIntTValue(FCols.VoucherNo.ToString());
                    holdWin = hold.cwin;
                    hold.cwin.OKClicked = true;
                    cwin__ButtonOkClickEvent(null,null);                    
                }
            }
        }

        /// <summary>
        /// Holding is allowed only for a new transaction (EditTransId 0) that is not in view mode.
        /// The edit-mode check is tested first, so its message takes precedence.
        /// </summary>
        private bool HoldValidation()
        {
            if (_configData._editTransDetails._EditTransId == 0)
            {
                if (!viewClicked)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "You can not hold the transaction in View mode.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "You can not hold the transaction in Edit mode.");
            }
            return false;
        }
        
        /// <summary>
        /// Success is detected as a non-null empty string from SavingHoldTransaction. A null
        /// result, meaning the transaction id check failed, or any non-empty string leaves the
        /// screen uncleared. holdWin closes in every case, including when ValidTransaction fails.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
            {
            if (ValidTransaction())
            {
                string result = this.SavingHoldTransaction(holdMenuData,holdvs,holdvno);
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Error, "Hold Transaction saved successfully with VoucherNo " + _viewModel.vsd.GetVoucherSeriesNoWithCharacter(holdvs, holdvno));
                    TransClearProcess();
                }
            }            
            holdWin.Close();
        }
        /// <summary>
        /// Builds the hold save query. Only when _viewModel._transId passes CheckTransId does it
        /// append the stock update, execute both in one call and return the execution helper's
        /// string. Otherwise it executes nothing and returns null.
        /// </summary>
        public string SavingHoldTransaction(FusilMenuItemData holdMenuData, string vs, int vno)
        {
            
            string tquery = _viewModel.HoldTransSaveQuery(_configData, holdMenuData, vs, vno, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder qry = new StringBuilder();
                qry.AppendLine(tquery);
                qry.AppendLine(new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().RGFFCurrentStockUpdationInHoldTransQuery(_viewModel._transId));

               return new GetDataBaseResultHelper().ExecuteQueryFromDB(qry.ToString());
            }
            return null;
        }
        /// <summary>
        /// Redemption needs a customer (LReferenceNo above 0), loaded card definitions and a
        /// definition whose LCardType equals the header's loyalty type id. When no definition
        /// matches, nothing happens and no message is shown.
        /// </summary>
        private void LoyalityReedimButtonProcess()
        {
            if (_configData._headerData.GetLongTValue(FCols.LReferenceNo.ToString()) > 0)
            {
                if (_LoyalityCardsDefination.Count > 0)
                {
                    var defInfo = _LoyalityCardsDefination.Where(x => x.LCardType.Equals(_configData._headerData.GetCMDTValue(FCols.LoyalityTypeName.ToString()).Id)).ToList();
                    if (defInfo.Count > 0)
                    {
                        // An LByDiscRate of 0 selects points mode. Available points must be above
                        // 0 and at least MinRedimPoints. Example: with MinRedimPoints 100 and 80
                        // points available, the error shows 100.
                        if (defInfo[0].LByDiscRate == 0)
                        {
                            if (_configData._headerData.GetDecimalTValue(FCols.LoyaltyAvailablePoints.ToString()) > 0)
                            {
                                if (defInfo[0].MinRedimPoints <= _configData._headerData.GetDecimalTValue(FCols.LoyaltyAvailablePoints.ToString()))
                                {

                                    // Totals are recalculated after this window without checking
                                    // OKClicked, unlike the discount-rate branch.
                                    new LoyalityRedumptionUC(_configData, defInfo[0], FMData.MenuItemId);

                                    var ftrans = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(ftrans, _configData);
                                    _cyrarelCalHelper.CalculateBV(_configData);
                                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Error, "Available Loyality Points Are Less Than The Redemption Eligibilty Points(" + Math.Round(defInfo[0].MinRedimPoints, 2) + ").");
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "No Available Loyality Points To Redim");
                            }

                        }
                        else
                        {
                            // Discount-rate mode requires a non-empty band list and an OK in the
                            // window.
                            if (defInfo[0].SaleValuesByDiscRateList != null && defInfo[0].SaleValuesByDiscRateList.Count > 0)
                            {
                                LoyalityRedumptionUC loyalityWindow = new LoyalityRedumptionUC(_configData, defInfo[0], FMData.MenuItemId);
                                if (loyalityWindow.win.OKClicked)
                                {
                                    var ftrans = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                                    ObservableCollection<FTransDynamicData> bodyVoucherCommonList = _dexph.GetBodyDataSource(ftrans);
                                    decimal totalBillValueNet=_configData._headerData.GetDecimalTValue(FCols.TotalBillValueNet.ToString());

                                    if (bodyVoucherCommonList != null && bodyVoucherCommonList.Count > 0)
                                    {
                                        // Takes the first band whose FromSaleValue to ToSaleValue
                                        // range, both ends inclusive, contains TotalBillValueNet.
                                        // Example: with bands 0–999 and 1000–4999 and a net of
                                        // 1500, the second band's LDiscRate is used.
                                        var curvalueList = defInfo[0].SaleValuesByDiscRateList.Where(x => x.FromSaleValue <= totalBillValueNet && x.ToSaleValue >= totalBillValueNet).FirstOrDefault();

                                        if (curvalueList != null)
                                        {
                                            _configData._headerData.AddMemberToDict(CYRARELColNames.LDiscRate.ToString(), FDataTypes.Decimal.ToString(), curvalueList.LDiscRate);
                                            // Each body row's Disc is overwritten with the band
                                            // rate and the row is recalculated. If no band
                                            // matches, rows are unchanged but totals are still
                                            // recalculated.
                                            for (int i = 0; i < bodyVoucherCommonList.Count; i++)
                                            {
                                                bodyVoucherCommonList[i].AssignKeyValue(FCols.Disc.ToString(), curvalueList.LDiscRate);
                                                _cyrarelCalHelper.CYRARELCalculations(ftrans, bodyVoucherCommonList[i], _configData._headerData, false, false, false, false, FMData);

                                            }
                                        }
                                    }
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(ftrans, _configData);
                                    _cyrarelCalHelper.CalculateBV(_configData);
                                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                                }
                            }
                        }
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Loyality Cards Defination Not set.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Select Customer.");
            }
        }
    }
}
