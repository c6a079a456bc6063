/*
 * Runs a delivery voucher screen on top of the sales master transaction. The screen's
 * functionality list is built once in the constructor and passed to every validation, save,
 * update, cancel and delete step. A plain save validates, then sends one SQL batch: the common
 * transaction query plus a current-stock update for the same transaction id. The database helper
 * reports success as an empty string. When the header flag IsEWBYNApplicable is set, save and
 * print take an asynchronous branch instead: an e-invoice check and an e-way bill generation call
 * must both succeed before the batch is written, and _eWaybillDict is emptied afterwards. An
 * update reverses stock for the edited transaction, deletes its stock ledger rows, rewrites it and
 * reapplies stock, all in one batch.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using BribeVo.BarcodePrinting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    public class ERPDeliveriesUC : ERPSalesMasterTransaction
    {
        /// <summary>
        /// Functionality rules for this screen, built from the ERPDLDesign layout plus any extra
        /// entries in _configData. Validation, save, update, cancel and delete calls all receive
        /// this list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public ERPDeliveriesUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // This body runs after the base constructor, so the design object sees whatever
            // _configData the base has already prepared.
            screenFunctionalityList = new ERPDLDesign(this).Functionality(_configData);
            // if the user adding batch functionalities we are going to Assign that also
            if (_configData.screenFunctionalityList != null)
            {
                // Extra entries are appended after the design's own entries, and AddRange keeps
                // duplicates.
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, Tab presses do not move focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // After handling the base _configData.tabControl loaded or not, then we are going to handle our logic
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }

        }

        /// <summary>
        /// The checks short-circuit in this order: base checks, financial accounts, inventory
        /// postings, the barcode check for the selected account, then pending set-off postings. The
        /// first failure returns false, and the later checks never run.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                    && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                {
                    {
                        // Id of the account chosen in the AccountName header column, used by the
                        // barcode check.
                        long _cItemId = _configData._headerData.GetCMDTValue(FCols.AccountName.ToString()).Id;
                        if (new ERPTransHelper().BarcodeValidationProcess(_configData, _cItemId)
                            && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 1 on every path; the outcome reaches the user through messages, not through this
        /// value.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {

            // With the e-way bill flag set, an e-way bill must be generated before the write.
            // Otherwise the plain save runs, and the screen is cleared only when it succeeds.
            if(_configData._headerData.GetBooleanTValue(FCols.IsEWBYNApplicable.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
           else
            {
                if (SaveProcess(voucherMethod))
                    TransClearProcess();
            }
            
            return 1;
        }
        /// <summary>
        /// Plain save path. If validation fails, it returns false with no message. If the write
        /// reports an error, or leaves _viewModel._transId at 0 or below, the same generic error is
        /// shown. Success needs both an empty write result and a positive id.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    if (_viewModel._transId > 0)
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData,voucherMethod);
                        return true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Returns null or empty on success and an error text otherwise; callers test the result
        /// with string.IsNullOrEmpty. The stock update is appended after the main query, so both go
        /// to the database in one TransactionSaveProcess call for the same id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var mainQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(mainQuery);
                sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // A failed id check returns non-empty text, which SaveProcess treats as a failed save.
            return "Transaction id check failed.";
        }

        /// <summary>
        /// The bool from SaveMechanismForEWB becomes 1 or 0, so transId here is 1 after a
        /// successful save and 0 otherwise, not a real transaction id. Replacing _eWaybillDict with
        /// an empty dictionary makes the next voucher start without the previous e-way bill values.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            var transId = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (transId > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            
            return transId;
        }

        /// <summary>
        /// E-way bill save. It validates, then runs the e-invoice check, which also returns the
        /// company data passed on as _multiGstin. It builds the same main-plus-stock batch as
        /// SavingTransaction but writes it only if IsEWBGenerated returns true.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData _multiGstin = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _multiGstin))
                {
                    var mainQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(mainQuery);
                    sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                    // Body data for tab B1, handed to the e-way bill call along with the header
                    // data.
                    var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);

                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _multiGstin, "DL", "CHL"))
                    {
                        // An empty return means the batch was written; any other text leads to the
                        // generic error message and false.
                        var retValue = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(retValue))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }

                        else
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                    

                    
                }

            }
            return false;
        }

        /// <summary>
        /// Prints only when the e-way bill save succeeded and CheckTransIdBeforePrint confirms the
        /// saved voucher. It then clears the screen and _eWaybillDict the same way
        /// SaveTransactionProcessForEWB does.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess PP = new LandevelTransPrintProcess();
                    PP.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }

            }
            return result;
        }

        /// <summary>
        /// Loads an existing voucher by series vs and number vn into edit mode, then prepares and
        /// starts e-way bill generation for it. If no transaction id is found, nothing is loaded.
        /// If edit validation fails, it returns false before any e-way bill work.
        /// </summary>
        public bool  ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            
            using (LandevelTransEditProcess FTEP = new LandevelTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs , vn , menuItemId);
                // The looked-up id is stored as the edit id, which UpdateProcess and
                // EditTransaction read later.
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        // MenuItemId is set before DoEdit, so the edit runs under the requested
                        // menu item.
                        FMData.MenuItemId = menuItemId;
                        FTEP.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs,vn);
                        // The edit category kept here is what CheckTransactionBeforeUpdate
                        // receives in UpdateProcess.
                        _configData._editTransDetails.EditCatogery = FTEP.editPosibilities;
                    }
                    else
                        return false;
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Forces the e-way bill flag on for the loaded voucher, so later
                    // SaveTransaction and PrintTransaction calls on this screen take the e-way
                    // bill branch.
                    _configData._headerData.AssignKeyValue(FCols.IsEWBYNApplicable.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                    bool showCompleteDetailsHeader = false;
                    // Starts from the default values filled above. The button process returns the
                    // updated dictionary and reports, through showCompleteDetailsHeader, whether
                    // generation should go ahead.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out showCompleteDetailsHeader);
                
                        if (showCompleteDetailsHeader)
                        {
                           
                            // Recalculates all rows, then the value before round-off, then the
                            // bill value, so generation works from current totals.
                            _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _erpCalHelper.CalculateBV(_configData);
                            // Series and number are added under the bill-series keys of the header
                            // before generation starts.
                            _configData._headerData.AddMemberToDict(FCols.EVoucherSeriesByBillSeries.ToString(), FDataTypes.System_String.ToString(), vs);
                            _configData._headerData.AddMemberToDict(FCols.EVoucherNoByBillSeries.ToString(), FDataTypes.System_Int32.ToString(), vn);

                            _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "DL", "CHL", _configData, _eWaybillDict);
                        }
                    
                }
            }
            return false;
        }
       

        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update; the return value is 0 either
            // way.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Update path. It needs a positive edit id, a valid transaction, a passing edit-category
        /// check, and a reason window returning a positive Reason with non-empty Comments. The
        /// batch reverses stock for the stored rows and deletes their stock ledger rows before
        /// rewriting, then reapplies stock from the new rows. This keeps stock counted once for the
        /// updated voucher.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    LandevelTransEditProcess FTEP = new LandevelTransEditProcess();

                    if (FTEP.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper TUH = new FTransUpdateHelper();

                        V2UpdateTransWindow _UTW = TUH.UpdateTransactionReasonProcess();
                        // A zero Reason or empty Comments ends the update with false and no
                        // message.
                        if ((_UTW.Reason > 0) && !string.IsNullOrEmpty(_UTW.Comments))
                        {
                            StringBuilder mainQuery = new StringBuilder();
                            mainQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                            mainQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                            mainQuery.AppendLine(FTEP.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _UTW));
                            mainQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                            var data = new GetDataBaseResultHelper().TransactionUpdateProcess(mainQuery.ToString(),
                                                                         _configData._editTransDetails._EditTransId,
                                                                         FMData.MenuItemId);
                            if (string.IsNullOrEmpty(data))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess PP = new LandevelTransPrintProcess();
                PP.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Both branches return true whatever the save did.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEWBYNApplicable.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }
            else
            {
                // Prints only when the save succeeded and CheckTransIdBeforePrint confirms the
                // saved voucher; the screen is cleared only after printing.
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        LandevelTransPrintProcess PP = new LandevelTransPrintProcess();
                        PP.PrintTransactionProcess(FMData, _configData, 1);
                        TransClearProcess();
                    }
                }

                return true;
            }
        }

        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList,showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList,showWindow);

            return 0;
        }

        /// <summary>
        /// Sales row modification runs first, with the loyalty card definitions. The base
        /// processing then runs on the same rowData, and its result is returned.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData,_LoyalityCardsDefination);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }


        /// <summary>
        /// The delete window writes the chosen transaction id into _viewModel._transId through the
        /// out parameter. An id of 0 or below means nothing was chosen, and 0 is returned.
        /// Otherwise the current-stock reversal query for that id and the barcode details table
        /// name are handed to DeleteMechanism, which returns the result.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var tableNameList = new string[]{
                      ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString()
                    };

            FTransDeleteHelper FTDH = new FTransDeleteHelper();

            V2DeleteTransWindow w = FTDH.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()).ToString(),
                                                                     FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {

                ERPCurrentStockHelper CSH = new ERPCurrentStockHelper();
                var deleteCurrentStockQuery = CSH.ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                return FTDH.DeleteMechanism(this, tableNameList, _configData,
                                    _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()).ToString()
                                     ,screenFunctionalityList, deleteCurrentStockQuery, w,showWindow);
            }
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled only when the base edit actually loaded a transaction.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
