/*
 * Drives the stock-transfer screen, whose header holds a from-bin and a to-bin. Validation first
 * rejects equal bins, then runs the barcode check for the from-bin, then the financial, inventory
 * and set-off checks. Save, print and update pair the common query with current-stock queries,
 * sent as one text per call. Whole-transaction deletes are refused by
 * DeleteTransactionValidationForStockTransferBarcodes, and single-row deletes by
 * CheckBarcodesExecutedWhileDeleteRow. Row edits are handed to ERPModifyHelper.
 */
using System.Collections.Generic;
using System.Text;
using BelveRel.ERP_Transactions;
using FI_SessionLib.Constants;
using System.Windows;
using FI_TransDesigner.Helpers;
using System.Windows.Input;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPStockTransfersUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design entries followed by any config entries. It is set once in the
        /// constructor and passed to the validation, save, update, cancel, delete and edit helpers.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = null;

        public ERPStockTransfersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design entries from ERPSTDesignUC come first. _configData must already be filled
            // by the base constructor.
            screenFunctionalityList = new ERPSTDesignUC(this).Functionality(_configData);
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
        /// Forwards to the base property, so this type and the base share one stored value.
        /// </summary>
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        #region Transaction Validations,Save,Print Process

        /// <summary>
        /// Order: base rules, then different bins, then the barcode check for the from-bin, then
        /// financial, inventory and set-off checks. Only BinValidation shows its own message here.
        /// A barcode failure returns false with no message from this method.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (BinValidation())
                {
                    long FromBinId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                    if (new ERPTransHelper().BarcodeValidationProcess(_configData, FromBinId))
                    {
                        if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                            if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                                if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                                    return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        private bool BinValidation()
        {
            // Compares only the Id of each bin. From 3 to 3 is rejected, while from 3 to 5 passes.
            if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id != _configData._headerData.GetCMDTValue(ERPTransCols.ToBinId.ToString()).Id)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "FromBin and ToBin should not be equal.");
                return false;
            }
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
        /// the same _transId in one call, and a failed id check returns non-empty text.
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
        /// Uses the full ValidTransaction chain, including the bin and barcode checks. A non-empty
        /// save result shows one generic message and returns false.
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
                        // The delete-side stock query and the stock-ledger delete for the edited
                        // id come before the update text. The same stock query used by saving is
                        // appended after the rows are rewritten, all in one update call.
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
        /// No table names are passed, and the only additional text is the current-stock query for
        /// the id. The gate is the stock-transfer barcode check, and only ids above 0 reach it.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _tables = null;
            FTransDeleteHelper dh = new FTransDeleteHelper();
            var _ddr = dh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (new ERPTransHelper().DeleteTransactionValidationForStockTransferBarcodes(_viewModel._transId))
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

        /// <summary>
        /// Allows the row delete only when CheckBarcodesExecutedWhileDeleteRow returns true.
        /// Otherwise it warns that barcodes were executed and returns false.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "You cannot delete row because barcodes executed.");
                return false;
            }
        }

        /// <summary>
        /// Delegates to ProcessForSalesModifyRow with this screen, _configData and null as the last
        /// argument. It returns the same rowData instance it received, so any change must be made
        /// on that object.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<CalveRel.Constants.TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            ERPModifyHelper erpMH = new ERPModifyHelper();
            erpMH.ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData, null);
            return rowData;
        }
    }
}
