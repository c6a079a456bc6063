/*
 * Runs a stock conversion transaction screen as a WPF control. The control builds its layout from
 * screen configuration and hands each toolbar action (save, update, print, cancel, delete, view,
 * import, draft) to shared transaction helpers. Edits to header fields and body rows trigger
 * recalculation. On each row, and on the header, RMQty and FGQty are kept so that only one is
 * positive, and each is multiplied by the CF value into its base-quantity column. Bill value
 * totals are then recomputed. State shared across methods lives in _configData (header data, body
 * grids, edit and view ids) and _viewModel (transaction id, voucher data, import features).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Data;
using CalveRel.Constants;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using System.Windows.Controls.Primitives;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Screen control that overrides the base transaction hooks. Most overrides either delegate to
    /// a helper or recalculate quantities and totals on _configData.
    /// </summary>
    public class AccERPStockConversionUC : LandevelBaseTrans
    {
        /// <summary>
        /// Functionality entries passed to validation, query building, edit and delete. They come
        /// from StockConversionDesign (only for non-user transactions) plus any entries the
        /// configuration itself carries.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        LandevelTransValidationHelper _valHel;
        AccERPCalculationHelper _accERPCalHelper;

        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        /// <summary>
        /// Holds the saved transaction id, voucher numbers and import features. ImportDesignProcess
        /// replaces it with a new instance, so anything stored in it before an import is dropped.
        /// </summary>
        internal FTransViewModel _viewModel;
        private MSGHelper _msgh;
        FIDevExpHelper _dexph;

        /// <summary>
        /// Setup order matters. Columns are loaded first, then the role configuration is applied,
        /// then the functionality list is built. Design can only run after that, because it renders
        /// from _configData. Branch preferences come last because they read the BranchId value that
        /// SetBranchId puts into the header data.
        /// </summary>
        public AccERPStockConversionUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);

            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            // GetTransactionColumns fills the empty features object with this screen's columns.
            // ApplyConfiguration then adjusts the result for the logged-in user's role id.
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // For a user transaction the design functionality is skipped, so the list holds only
            // what the configuration supplies, or stays empty.
            if (!fmData.UserTransaction)
                screenFunctionalityList = new StockConversionDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            Design();
            _oth.SetBranchId(_configData._headerData);
            // Turns off Tab key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
        }

        /// <summary>
        /// Screen loading runs with the current edit transaction id before the base handler. Focus
        /// is moved to the product or alias field last, after base loading has finished.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }

        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData,FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Menu headers are matched by their exact text. Only "Delete" returns row data. "Delete
        /// Invalid Rows", "Insert", an unknown header, a null sender or a sender that is not a
        /// CustomMenuItem all return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mI = sender as CustomMenuItem;
                if (mI != null)
                {
                    if (mI.Header.Equals("Delete"))
                    {
                        FTransDynamicData _FTransData = _dh.RowDeleteProcess(mI, _configData, this, false);
                        BFD _BFD = _fdh.GetBFD(mI.address, _configData);
                        return _FTransData;
                    }
                    else if (mI.Header.Equals("Delete Invalid Rows"))
                    {
                        // The grid is resolved from the menu item's address, so the invalid-row
                        // cleanup applies to whichever body grid raised the menu.
                        BFD _BFD = _fdh.GetBFD(mI.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(_BFD, _configData);
                    }
                    else if (mI.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }
                }
            }
            return null;
        }

        private void RowInsertProcess()
        {
        }

        /// <summary>
        /// The checks are chained with &amp;&amp;, so the first one that fails stops the rest. Only
        /// that check's message is shown. The quantity check runs after header and body validation
        /// but before the account and posting checks.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData)
                && _valHel.BodyValidation(_configData)
                && ValidateRMQtyFGQty()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.BAValuesValidation(_configData)
                && _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sums RMQty and FGQty over every body row, and passes only when both sums are positive.
        /// Example: rows (RMQty 5, FGQty 0) and (RMQty 0, FGQty 3) give sums 5 and 3, so it returns
        /// true. An empty body gives 0 for RMQty and reports the RMQty field.
        /// </summary>
        private bool ValidateRMQtyFGQty()
        {
            var _FBfdList = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var _FBodySource = _dexph.GetBodyDataSource(_FBfdList);
            decimal RMqty = _FBodySource.Sum(x => x.GetDecimalTValue(AccERPColNames.RMQty.ToString()));
            decimal FGqty = _FBodySource.Sum(x => x.GetDecimalTValue(AccERPColNames.FGQty.ToString()));
            if (RMqty > 0)
            {
                if (FGqty <= 0)
                {
                    // The caption is read from the body column list so the message uses the
                    // on-screen name. If the column is not in the list, no message is shown but
                    // the result is still false.
                    var fcd = _FBfdList.bodyColsList.Where(x => x.ColumnName.Equals(AccERPColNames.FGQty.ToString())).ToList();
                    if (fcd != null && fcd.Count > 0)
                        _msgh.MessageBox(MessageType.Error, "Please Enter Required Field '" + fcd[0].Caption + "'");
                }
                else
                    return true;
            }
            else
            {
                var fcd = _FBfdList.bodyColsList.Where(x => x.ColumnName.Equals(AccERPColNames.RMQty.ToString())).ToList();
                if (fcd != null && fcd.Count > 0)
                    _msgh.MessageBox(MessageType.Error, "Please Enter Required Field '" + fcd[0].Caption + "'");
            }
            return false;
        }

        /// <summary>
        /// The form is cleared only when the save succeeds. The return value is 1 either way.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }

        /// <summary>
        /// An empty string from SavingTransaction means success. Any other text shows a warning and
        /// keeps the entered data. When validation fails, this method adds no message of its own.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// The common insert query is sent as one text batch, together with the view model's
        /// transaction id, the menu item id and the voucher method.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder _sb = new StringBuilder();
            string commonquery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            _sb.AppendLine(commonquery);

            return new GetDataBaseResultHelper().TransactionSaveProcess(_sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }

        /// <summary>
        /// Clearing resets the header. Branch preferences are reapplied afterwards from the
        /// BranchId left in the header data.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
        }

        /// <summary>
        /// Pending ids are filled only once the base edit has loaded a transaction with a positive
        /// id.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// The update needs all of the following: a positive edit id, a valid transaction, a
        /// passing pre-update check, and an edit reason with a positive Reason and non-empty
        /// Comments. If any gate fails, it returns false with no message from this method.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    var isits = new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);
                    if (isits)
                    {
                        FTransUpdateHelper uh = new FTransUpdateHelper();
                        var editreasondata = uh.UpdateTransactionReasonProcess();
                        if (editreasondata.Reason > 0 && !string.IsNullOrEmpty(editreasondata.Comments))
                        {
                            StringBuilder _sb = new StringBuilder();
                            // The stock ledger delete statement goes first in the batch, and the
                            // update query follows it. The transaction's old ledger rows are
                            // removed in the same request that writes the new values.
                            _sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                            _sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData,
                                _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, editreasondata));
                            // As with saving, an empty result string means the update succeeded.
                            string resultmsg = new GetDataBaseResultHelper().TransactionUpdateProcess(_sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(resultmsg))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints in A4 mode only after a successful update, then refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrintMode.A4PrintMode);
                RefreshTransaction();
            }
            return 0;
        }

        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData,LandevelPrintMode.A4PrintMode, _configData);
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, the transaction id check runs only after a successful
        /// save. If the save succeeds but the check fails, nothing is printed and the form is not
        /// cleared here.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrintMode.A4PrintMode);
                TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// When a transaction is already open in view mode (_ViewTransId &gt; 0), it prints at once
        /// and refreshes. Otherwise the reprint window picks a transaction, and only a positive
        /// result prints and clears.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Passes the functionality list held in _configData and ignores the result, always
        /// returning 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The cancel helper writes the selected transaction id into _viewModel._transId through
        /// its out parameter. The cancel mechanism runs only for a positive id, using the voucher
        /// series, number, reason and details taken from the cancel window.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] savevalidationExcep = null;
            V2CancelTransWindow cancelData = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
                return new FTransCancelHelper().CancelMechanism(this, savevalidationExcep, _configData,
                _viewModel._transId, cancelData.VoucherSeries, cancelData.VoucherNo, FMData,
                    _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), screenFunctionalityList, string.Empty, cancelData.Reason, cancelData.Details, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Works the same way as cancellation. The delete window's out parameter sets
        /// _viewModel._transId, and the delete mechanism runs only when that id is positive.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] savevalidationExcep = null;
            V2DeleteTransWindow deleteData = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
                return new FTransDeleteHelper().DeleteMechanism(this, savevalidationExcep, _configData,
                _viewModel._transId, FMData,
                    _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), screenFunctionalityList, deleteData, showWindow);
            return 0;
        }

        /// <summary>
        /// The view process is disposed by the using block before the base view logic runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess view = new LandevelTransViewProcess(this))
                view.ViewTransactionProcess(FMData, _configData, this, showWindow);
            base.ViewTransaction(showWindow);
        }

        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag are written straight into the view
            // model's fields through out parameters.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            if (columnData.Address.StartsWith("H"))
            {
            }
            else if (columnData.Address.StartsWith("B"))
            {
            }
            return 0;
        }

        /// <summary>
        /// Dispatches on the column address prefix and the column name. Addresses starting with "H"
        /// recalculate against the header data. Addresses starting with "B" recalculate the edited
        /// row. Every path ends in the base handler except a checkbox-typed body ProductId column,
        /// which returns early.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD _FBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // All body rows are recalculated first so that the bill value before
                        // round-off and the final bill value and balance are summed from updated
                        // rows.
                        case "Date":
                            _accERPCalHelper.AccERPCalculationsForAllRows(_FBfd, _configData._headerData, true, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "BranchId":
                            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                            break;
                        // Units for the chosen product are loaded before the header calculations,
                        // so the unit-dependent values and the base quantities use the new unit.
                        case "ProductId":
                            _accERPCalHelper.GetUnitsByProductId(_configData);
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                            HQtyinBaseCalculation();
                            break;
                        case "Qty":
                        case "HUnitId":
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                            HQtyinBaseCalculation();
                            break;
                        // Keeps HRMQty and HFGQty mutually exclusive. Example: with HFGQty 4 and
                        // HRMQty entered as 10, HFGQty and FGHQtyInBase become 0.
                        // HQtyinBaseCalculation then sets RMHQtyInBase to HCF times 10.
                        case "HRMQty":
                            decimal hrmqty = _configData._headerData.GetDecimalTValue(AccERPColNames.HRMQty.ToString());
                            decimal hfgqty = _configData._headerData.GetDecimalTValue(AccERPColNames.HFGQty.ToString());
                            if (hfgqty > 0 && hrmqty > 0)
                            {
                                _configData._headerData.AssignKeyValue(AccERPColNames.HFGQty.ToString(), 0m);
                                _configData._headerData.AssignKeyValue(AccERPColNames.FGHQtyInBase.ToString(), 0m);
                            }
                            HQtyinBaseCalculation();
                            break;
                        // Mirror of the HRMQty case. A positive HFGQty clears HRMQty and
                        // RMHQtyInBase before the base quantities are recomputed.
                        case "HFGQty":
                            decimal _Hfgqty = _configData._headerData.GetDecimalTValue(AccERPColNames.HFGQty.ToString());
                            decimal _Hrmqty = _configData._headerData.GetDecimalTValue(AccERPColNames.HRMQty.ToString());
                            if (_Hrmqty > 0 && _Hfgqty > 0)
                            {
                                _configData._headerData.AssignKeyValue(AccERPColNames.HRMQty.ToString(), 0m);
                                _configData._headerData.AssignKeyValue(AccERPColNames.RMHQtyInBase.ToString(), 0m);
                            }
                            HQtyinBaseCalculation();
                            break;
                        case "Rate":
                            _accERPCalHelper.AccERPCalculations(_FBfd, _configData._headerData,
                                _configData._headerData, false, false, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        // The alias is resolved first. Header calculations run only when it yields
                        // a positive product alias id.
                        case "ProductAlias":
                            _fdh.ProductAliasProcess(_configData);
                            var aliasId = _configData._headerData.GetCMDTValue(FCols.ProductAlias.ToString());
                            if (aliasId != null && aliasId.Id > 0)
                                _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, false, false);
                            break;
                        // Besides recalculating every row, a price list change also recomputes
                        // each row's difference quantity before the totals.
                        case "PriceListId":
                            _accERPCalHelper.AccERPCalculationsForAllRows(_FBfd, _configData._headerData, true, true, false, false);
                            _accERPCalHelper.CalculateDifFIQtyForAllRows(_FBfd, _configData._headerData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                    }
                }
                if (columnData.Address.StartsWith("B") && rowData != null)
                {
                    // For body edits the grid comes from the column's own address, not from the
                    // fixed Body tab.
                    BFD _FBfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null && rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            case "ProductId":
                                if (columnData.DataType.Equals(FDataTypes.CheckBox.ToString()))
                                    return base.LostKeyboardFocus(sender, columnData, rowData);
                                else
                                {
                                    // Flags the row as a manual item before it is calculated.
                                    rowData.AssignKeyValue(FCols.IsManualItem.ToString(), 1);
                                    _accERPCalHelper.AccERPCalculations(_FBfd, rowData,
                                    _configData._headerData, true, true, true, false);
                                    QtyinBaseCalculation(rowData);
                                    _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);   
                                    _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                }
                                break;
                            case "UnitId":
                                _accERPCalHelper.AccERPCalculations(_FBfd, rowData,
                                _configData._headerData, true, true, false, false);
                                QtyinBaseCalculation(rowData);
                                _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            // Same exclusivity rule as the header, applied per row. Example: a row
                            // with FGQty 2 gets RMQty 6 and CF 12. FGQty and FGQtyInBase drop to
                            // 0, and QtyinBaseCalculation sets RMQtyInBase to 72.
                            case "RMQty":
                                decimal rmqty = rowData.GetDecimalTValue(AccERPColNames.RMQty.ToString());
                                decimal cf = rowData.GetDecimalTValue(AccERPColNames.CF.ToString());
                                if (rowData.GetDecimalTValue(AccERPColNames.FGQty.ToString()) > 0 && rmqty > 0)
                                {
                                    rowData.AssignKeyValue(AccERPColNames.FGQty.ToString(), 0m);
                                    rowData.AssignKeyValue(AccERPColNames.FGQtyInBase.ToString(), 0m);
                                }
                                QtyinBaseCalculation(rowData);
                                break;
                            // Mirror of RMQty. A positive FGQty clears RMQty and RMQtyInBase on
                            // the same row.
                            case "FGQty":
                                decimal fgqty = rowData.GetDecimalTValue(AccERPColNames.FGQty.ToString());
                                decimal _cf = rowData.GetDecimalTValue(AccERPColNames.CF.ToString());
                                if (rowData.GetDecimalTValue(AccERPColNames.RMQty.ToString()) > 0 && fgqty > 0)
                                {
                                    rowData.AssignKeyValue(AccERPColNames.RMQty.ToString(), 0m);
                                    rowData.AssignKeyValue(AccERPColNames.RMQtyInBase.ToString(), 0m);
                                }
                                QtyinBaseCalculation(rowData);
                                break;
                            // Qty and SystemQty both feed the row's difference quantity. The bill
                            // totals are recomputed after it.
                            case "Qty":
                                _accERPCalHelper.CalculateDifFIQty(rowData, _configData._headerData, _FBfd);
                                _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                            case "SystemQty":
                                _accERPCalHelper.CalculateDifFIQty(rowData, _configData._headerData, _FBfd);
                                _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                                break;
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Only the header "Add" button is handled here. It adds a row through AccSCAddProcess and
        /// then recomputes the bill value before round-off and the final balance. The base handler
        /// always runs afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
                BFD _FBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "Add")
                    {
                        AddButtonClickProcess();
                        _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData);
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// RMQty takes precedence. When HRMQty and HCF are both positive, RMHQtyInBase = HCF ×
        /// HRMQty and FGHQtyInBase is 0. Otherwise FGHQtyInBase = HCF × HFGQty and RMHQtyInBase is
        /// 0. Example: HRMQty 2 and HCF 5 give RMHQtyInBase 10. HRMQty 3 with HCF 0 falls to the
        /// second branch, leaving both base quantities at 0.
        /// </summary>
        private void HQtyinBaseCalculation()
        {
            decimal rmqty = _configData._headerData.GetDecimalTValue(AccERPColNames.HRMQty.ToString());
            decimal fgqty = _configData._headerData.GetDecimalTValue(AccERPColNames.HFGQty.ToString());
            decimal cf = _configData._headerData.GetDecimalTValue(AccERPColNames.HCF.ToString());

            if (rmqty > 0 && cf > 0)
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.RMHQtyInBase.ToString(), cf * rmqty);
                _configData._headerData.AssignKeyValue(AccERPColNames.FGHQtyInBase.ToString(), 0m);
            }
            else
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.FGHQtyInBase.ToString(), cf * fgqty);
                _configData._headerData.AssignKeyValue(AccERPColNames.RMHQtyInBase.ToString(), 0m);
            }
        }

        /// <summary>
        /// Row-level twin of HQtyinBaseCalculation, using RMQty, FGQty and CF. With FGQty 4 and CF
        /// 6 (RMQty 0), FGQtyInBase becomes 24 and RMQtyInBase 0.
        /// </summary>
        private void QtyinBaseCalculation(FTransDynamicData rowdata)
        {
            decimal rmqty = rowdata.GetDecimalTValue(AccERPColNames.RMQty.ToString());
            decimal fgqty = rowdata.GetDecimalTValue(AccERPColNames.FGQty.ToString());
            decimal cf = rowdata.GetDecimalTValue(AccERPColNames.CF.ToString());

            if (rmqty > 0 && cf > 0)
            {
                rowdata.AssignKeyValue(AccERPColNames.RMQtyInBase.ToString(), cf * rmqty);
                rowdata.AssignKeyValue(AccERPColNames.FGQtyInBase.ToString(), 0m);
            }
            else
            {
                rowdata.AssignKeyValue(AccERPColNames.FGQtyInBase.ToString(), cf * fgqty);
                rowdata.AssignKeyValue(AccERPColNames.RMQtyInBase.ToString(), 0m);
            }
        }

        /// <summary>
        /// The add process receives the header data and a new, empty row list. The row data it
        /// returns is handed back so the Enter-key path can pass it to the base button handler.
        /// </summary>
        private FTransDynamicData AddButtonClickProcess()
        {
            FTransDynamicData _FTransData =  new AccSCAddProcess().AddButtonClickProcess(
                _configData._headerData, new List<FTransDynamicData>(), _configData);
            return _FTransData;
        }

        private void AddButtonClickValidations()
        {
            
        }

        /// <summary>
        /// Both prefixes fall through to the base handler unchanged.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                }
                else if (columnData.Address.StartsWith("B"))
                {
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Pressing Enter in the HQty or R column acts like the Add button. Because
        /// base.ButtonProcess is called directly, this path skips the bill value recalculation in
        /// this class's ButtonProcess. The base key handler still receives the original row data.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (columnData != null)
                {
                    if (columnData.ColumnName.Equals(FCols.HQty.ToString())
                        || columnData.ColumnName.Equals(FCols.R.ToString()))
                    {
                        var _FTransData = AddButtonClickProcess();
                        base.ButtonProcess(sender, columnData, _FTransData);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// Shows or hides the header columns linked to the given column.
        /// </summary>
        private void IsFinanceProcess(TransColumnPropertiesData columnData)
        {
            _fdh.SetLinkedColumnsVisibility(_configData._headerData, columnData);
        }

        /// <summary>
        /// The configure and restore buttons both rebuild the columns from a fresh features object,
        /// so each returns this screen's column set rather than the current _configData.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }

        /// <summary>
        /// Loads the column layout of another tab for the given menu item id in A4 print mode.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, (int)LandevelPrintMode.A4PrintMode);
        }

        /// <summary>
        /// Rows of the main Body tab go through the row calculations. On any other tab, only the
        /// tab whose id equals CDBodyTab, converted to int, is sent to CalculateCDTaxes.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()))
            {
                _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData,
                false, false, true, false);
            }
            else
            {
                int otherTabId = Convert.ToInt32(FOtherTabs.CDBodyTab);
                if (tabId == otherTabId)
                {
                    CalculateCDTaxes(rowData);
                }
            }
        }

        internal void CalculateCDTaxes(FTransDynamicData rowData)
        {
        }

        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        /// <summary>
        /// The import runs and closes the window before the base browse-and-import logic runs.
        /// </summary>
        public override int BrowseAndImport(Window win)
        {
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }

        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }

        /// <summary>
        /// Loads master data for the imported body rows, then calculates each row. Rows with
        /// SystemQty 0 pass true as the first calculation flag, and all other rows pass false.
        /// Reassigning the item source makes the grid show the recalculated rows.
        /// </summary>
        private void ImportCalculationProcess()
        {
            var _FBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            var bodyDataSource = _dexph.GetBodyDataSource(_FBfd);
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                if (bodyDataSource[i].GetDecimalTValue(FCols.SystemQty.ToString()) == 0)
                {
                    _accERPCalHelper.AccERPCalculations(_FBfd, bodyDataSource[i],
                            _configData._headerData, true, true, true, false);
                }
                else
                {
                    _accERPCalHelper.AccERPCalculations(_FBfd, bodyDataSource[i],
                        _configData._headerData, false, true, true, false);
                }
            }
            _dexph.AssignItemSourceToDataGrid(_FBfd, bodyDataSource);
        }

        /// <summary>
        /// Needs import features with at least one header column, otherwise it reports an error.
        /// Unlike save, a non-empty result from TransBrowseAndImportProcess is treated as success
        /// here. The import window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess _fip = new LandevelImportProcess();
            ImportFeaturesData _ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (_ifd.headerList.Count() > 0)
            {
                // _configData is replaced by the import-prepared columns. Everything afterwards,
                // including the redesign, works from this new configuration.
                _configData = _fip.TransactionImportColumnsPreparation(_ifd, new AccERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!string.IsNullOrEmpty(_fip.TransBrowseAndImportProcess(FMData, _configData, _ifd)))
                {
                    ImportDesignProcess();
                    // Must follow ImportDesignProcess. That method creates a new view model, and
                    // assigning _ifd earlier would leave it on the discarded instance.
                    _viewModel._ifd = _ifd;
                    var _FBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // Binds the body grid to the default view of its DataTable so the imported
                    // rows appear.
                    _FBfd.dgBody.ItemsSource = _FBfd.dgBody.dt.DefaultView;
                    _configData._headerData.AddMemberToDict("_MenuItemId",FDataTypes.C6.ToString(), FMData.MenuItemId);
                    // Marks the header as a new entry with no edit transaction, tied to this menu
                    // item.
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.C6.ToString(), 0);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Import Columns Not found.");
            }
            win.Close();
        }

        /// <summary>
        /// Repeats the constructor's setup on the import-prepared configuration, without reloading
        /// columns. It recreates the helpers, view model and designer, redraws, and reapplies
        /// branch settings. Then it adjusts window visibility for import mode.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        /// <summary>
        /// Uses the import features stored on the view model by BrowseAndImportProcess.
        /// </summary>
        public override int ImportSaveTransaction()
        {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        /// <summary>
        /// Body totals are carried into the header first, because the bill value calculations read
        /// the header totals.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            var _FBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _accERPCalHelper.CalculateBVBfrRoundoff(_FBfd, _configData);
            _accERPCalHelper.CalculateBillValueAndBalance(_configData);
            return 0;
        }

        /// <summary>
        /// A non-null, non-empty interface type selects the edit-mode bill value calculation.
        /// Otherwise the round-off and balance steps run. The base calculation follows in both
        /// cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// An empty result from the draft save means success. The message is then shown with the
        /// draft id returned through dvsid, and the screen is refreshed. The return value is 1
        /// regardless.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvsid = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvsid)))
            {
                _viewModel.GetDraftSaveMessage(dvsid,_configData);
                RefreshTransaction();
            }
            return 1;
        }

        /// <summary>
        /// After a successful draft save, the voucher method is passed as the print mode argument.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvsid = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvsid)))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        /// <summary>
        /// The out value is cleared first and then set by the view model's draft save.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        /// <summary>
        /// Row validation at the end of an edit is delegated to the designer, which fills errorMsg.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// The designer supplies the new row data for the grid.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
    }
}
