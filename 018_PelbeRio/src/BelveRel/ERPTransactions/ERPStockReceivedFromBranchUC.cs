/*
 * Drives the stock-received-from-branch screen. The constructor builds the functionality list, and
 * save, print, update, cancel and delete pass it to shared helpers. Saving runs the full
 * ValidTransaction chain, which ends with a pending balance quantity check for this menu item. It
 * then sends the common query plus the ERPFCurrentStockUpdationQuery text under the new id.
 * Updating puts the delete-side stock query and the stock-ledger delete for the edited id before
 * the update text, and appends the stock query again after it. Deleting is blocked when
 * DeleteTransactionValidationForInputBarcodes refuses it.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPStockReceivedFromBranchUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design entries followed by any config entries. It is set once in the
        /// constructor and passed to every helper call that takes a functionality list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = null;


        public ERPStockReceivedFromBranchUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design entries from ERPSRFBDesignUC come first. _configData must already be
            // filled by the base constructor.
            screenFunctionalityList = new ERPSRFBDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }


        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Auto-implemented, so it keeps its own backing value and never reads or writes
        /// base.MenuItemId.
        /// </summary>
        public override int MenuItemId { get; set; }

        #region Transaction Validations,Save,Print Process

        /// <summary>
        /// Runs BarcodeValidationProcess for the header's bin id and shows the quantity-and-barcode
        /// mismatch message when it fails. ValidTransaction in this class does not call it.
        /// </summary>
        public bool ValidTransactionValues()
        {
            var FromBinId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            if (new ERPTransHelper().BarcodeValidationProcess(_configData, FromBinId))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                return false;
            }
        }

        /// <summary>
        /// Stops at the first failing check. The last check, PendingBalanceQtyValidation, receives
        /// this screen's menu item id cast from the enum as well as FMData.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            if (_valHel.PendingBalanceQtyValidation(FMData, _configData, (int)CalroVio.Enums.MenuItemId.ERPStockReceivedFromBranch))
                                return true;
            return false;
        }

        /// <summary>
        /// Returns 1 in every case. The screen is cleared only after a successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            var st = SaveProcess(voucherMethod);
            if (st)
            {
                base.TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// Returns null or empty on success. The current-stock query follows the common query under
        /// the same _transId, and both go in one call. A failed id check returns non-empty text,
        /// which SaveProcess treats as a failure.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder fullQuery = new StringBuilder();
                fullQuery.AppendLine(query);
                fullQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(fullQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Validates with the full ValidTransaction chain before saving. A non-empty save result
        /// shows one generic message and returns false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Saves first, and prints only when the save succeeded and CheckTransIdBeforePrint accepts
        /// the id, series and number. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            var Status = SaveProcess(voucherMethod);
            if (Status)
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }

        #endregion

        #region Update and Print Transaction

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Edit mode only. It needs ValidTransaction, CheckTransactionBeforeUpdate, and a reason
        /// above 0 with non-empty comments; otherwise it returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess _etProcess = new LandevelTransEditProcess();
                if (_etProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var _ut = fUpdateHelper.UpdateTransactionReasonProcess();
                    if (_ut.Reason > 0 && !string.IsNullOrEmpty(_ut.Comments))
                    {
                        StringBuilder query = new StringBuilder();
                        // Order inside the one text sent to TransactionUpdateProcess: the
                        // delete-side stock query and the stock-ledger delete for the edited id
                        // come before the update text. The same stock query that saving uses comes
                        // last, after the rows are rewritten.
                        query.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        query.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        query.AppendLine(_etProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _ut));
                        query.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string _result = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(_result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Normal, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints after a successful update without the CheckTransIdBeforePrint step, then
        /// refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// CancelTransactionProcess is not overridden here, so the base version runs with this
        /// screen's list.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Only an id above 0 that DeleteTransactionValidationForInputBarcodes accepts reaches
        /// DeleteMechanism. It passes with the barcode-details table name and a current-stock query
        /// for that id.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _tables = { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper dh = new FTransDeleteHelper();
            var _ddr = dh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (new ERPTransHelper().DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    StringBuilder query = new StringBuilder();
                    #region Additional Query
                    query.AppendLine(new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                    #endregion
                    return dh.DeleteMechanism(this, _tables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(),
                        screenFunctionalityList, query.ToString(), _ddr, showWindow);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not delete the transaction.");
                }
            }
            return 0;
        }

        /// <summary>
        /// Base edit loading runs first. Pending ids are filled only when an edit id above 0 is
        /// present.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

    }
}
