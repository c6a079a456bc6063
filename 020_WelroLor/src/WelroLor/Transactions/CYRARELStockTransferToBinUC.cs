/*
 * Runs a bin-to-bin stock transfer voucher screen on top of the purchase master transaction base:
 * it checks the voucher, then builds SQL batches and hands them to the shared database helpers.
 * Validation is one short-circuit chain of base checks, a bin and barcode check, then financial,
 * inventory and pending set-off checks over the functionality list built in the constructor. Save
 * and print branch on the CanPrintEWB header flag. With it set, an e-way bill must be generated
 * before the batch is written, and the e-way bill dictionary is reset after success. Edit, cancel
 * and delete first pass the offline client sync check.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Reports;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using FenlaTra;

#endregion

namespace WelroLor.Transactions
{
    /// <summary>
    /// Stock transfer screen. The source bin is the BinId header field and the target is ToBinId.
    /// Every save, update, cancel and delete rewrites current stock in the same batch as the
    /// voucher.
    /// </summary>
    public class CYRARELStockTransferToBinUC : CYRARELPurchaseMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Screen-level rules from RGFSTTBinDesign plus any the config data brings; every
        /// validation, cancel and delete call receives this combined list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        /// <summary>
        /// Order matters: FMData is set before the design object is built from this instance, and
        /// the config list is appended after the design list, so design entries come first.
        /// </summary>
        public CYRARELStockTransferToBinUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new RGFSTTBinDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Setting tab navigation to None on the tab control stops the Tab key from moving
            // focus through its tabs.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Base Transaction Load

        /// <summary>
        /// Adds no behaviour of its own; loading is left entirely to the base class.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion

        #region Membership

        /// <summary>
        /// Passes straight through to the base property in both directions.
        /// </summary>
        public override int MenuItemId
        {
            get => base.MenuItemId;

            set => base.MenuItemId = value;
        }

        #endregion

        #region Valid Transaction

        /// <summary>
        /// The &amp;&amp; chain short-circuits left to right, so a failing check stops the later
        /// ones from running and showing their messages. For example, equal bins end the chain
        /// before any financial account check runs.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && ValidTransactionValues() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Bins are compared first and barcodes only after that. When the bins match, the user sees
        /// the warning from ToBranchValidation and then the information message here. Both messages
        /// are shown.
        /// </summary>
        public bool ValidTransactionValues()
        {
            if (ToBranchValidation())
            {
                // The barcode check gets a fresh helper each time and reads only the config data,
                // so quantities and barcodes are checked against the rows as they stand now.
                CYRARELTransHelper cyrarelTH = new CYRARELTransHelper();
                if (cyrarelTH.BarcodeValidationProcess(_configData))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Branch and ToBranch should not be same.");
            }

            return false;
        }

        private bool ToBranchValidation()
        {
            // The source bin is read from the BinId column and compared with ToBinId by Id only.
            // For example, BinId 4 and ToBinId 4 is rejected, while 4 and 7 passes.
            if (_configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id !=
                _configData._headerData.GetCMDTValue(CYRARELColNames.ToBinId.ToString()).Id)
            {
                return true;
            }

            _msgh.MessageBox(MessageType.Warning, "FromBin and ToBin should not be equal.");
            return false;
        }

        #endregion

        #region Normal Save

        /// <summary>
        /// Returns 1 on both branches, whether or not the save went through. Callers cannot tell
        /// success from this value.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.CanPrintEWB.ToString()))
            {
                // The returned task is discarded. Clearing the screen and resetting the e-way bill
                // dictionary happen inside that task and only when the save succeeds.
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    // The screen is cleared only when the save returns true. After a failed
                    // validation or database error, the entered values stay for correction.
                    base.TransClearProcess();
                }
            }

            return 1;
        }

        /// <summary>
        /// An empty or null string means success. Any other text is an error: the helper's result
        /// or the fixed message when the transaction id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common voucher query comes first in the batch and the stock updation query for
            // the same transaction id is appended after it. That way, stock is computed in the
            // same submission that writes the voucher.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder updateQuery = new StringBuilder();
                updateQuery.AppendLine(query);
                updateQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                var result = new GetDataBaseResultHelper().TransactionSaveProcess(updateQuery.ToString(),
                    _viewModel._transId, FMData.MenuItemId, voucherMethod);
                return result;
            }

            return "Transaction id check failed.";
        }

        /// <summary>
        /// Returns true only when validation passes and SavingTransaction returns an empty result.
        /// A failed validation returns false without the generic warning, since the validators show
        /// their own messages.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }

                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }

            return false;
        }

        #endregion

        #region EWB

        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Convert.ToInt32 on the bool gives 1 for a saved voucher and 0 otherwise. So only a
            // true result clears the screen.
            var result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                // A new empty dictionary is assigned so that values from this e-way bill do not
                // carry over into the next voucher.
                _eWaybillDict = new Dictionary<string, object>();
            }

            return result;
        }

        /// <summary>
        /// The order of checks is validation, then e-invoice validation, which also fills
        /// companyData, then e-way bill generation. The voucher batch is written only after all
        /// three succeed, so a failed generation leaves nothing saved.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyData))
                {
                    // The voucher query is built before the e-way bill call, from the header and
                    // grid as they stand at that moment.
                    var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    var bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyData, "PurRet", "INV"))
                    {
                        StringBuilder updateQuery = new StringBuilder();
                        updateQuery.AppendLine(query);
                        updateQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                        var result = new GetDataBaseResultHelper().TransactionSaveProcess(updateQuery.ToString(),
                            _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result))
                        {
                            // Authorization status is set only when WithoutPostings is 0. It is
                            // passed the header's BillValue as a decimal.
                            if (FMData.WithoutPostings == 0)
                            {
                                var authStatus = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId,
                                    _viewModel._transId, authStatus);
                            }

                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }

                        _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                    }
                }
            }

            return false;
        }

        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            var result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                // Printing needs both the save and a second check that the saved transaction id
                // matches the voucher series and number. After a successful print, the screen and
                // e-way bill dictionary are reset.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }

            return result;
        }

        #endregion

        #region Edit Transaction Process

        /// <summary>
        /// Only an Offline database in Client mode is restricted; every other mode returns true.
        /// The query combines each side's date, as CONVERT style 23 yyyy-mm-dd, with its time, as
        /// style 8 hh:mi:ss, into one DATETIME. It then looks for the voucher created at or after
        /// the TransDownloadAndUpload sync. For example, a sync at 10:00 and a voucher created at
        /// 10:05 give a row with 1, so the voucher passes. A voucher created at 09:55 gives no row
        /// and is refused.
        /// </summary>
        private bool ValidationForOfflineClient(long editTransId)
        {
            if (LoginUserSession._dataBaseMode == "Offline" && LoginUserSession._LType == "Client")
            {
                var query =
                    "select 1 as Result" +
                    "\r\nfrom Sync_LastSyncDetails a" +
                    "\r\njoin dbo.Sync_VoucherData b on " +
                    "\r\nCAST(CONVERT(VARCHAR, a.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, a.CreatedTime, 8) AS DATETIME) <=" +
                    "\r\nCAST(CONVERT(VARCHAR, b.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, b.CreatedTime, 8) AS DATETIME)" +
                    "\r\nwhere TaskName ='TransDownloadAndUpload' and TransId = " + editTransId;
                // The result is compared as text with "1", so an empty or differing result counts
                // as already synchronized.
                if (new GetDataBaseResultHelper().GetResultFromDB(query).Equals(1.ToString()))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// The voucher series and number are resolved to a transaction id first. Nothing further
        /// happens when no id above zero is found.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess ftep = new FusilTransEditProcess())
            {
                long editTransId = 0;

                editTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = editTransId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // A voucher that fails edit validation returns false before the screen is
                    // loaded or any e-way bill value is touched.
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        // The edit possibilities found by DoEdit are stored so that UpdateProcess
                        // can later pass them to CheckTransactionBeforeUpdate.
                        _configData._editTransDetails.EditCatogery = ftep.editPosibilities;
                    }
                    else
                        return false;

                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Setting CanPrintEWB to true makes later save and print calls on this screen
                    // take the e-way bill path.
                    _configData._headerData.AssignKeyValue(FCols.CanPrintEWB.ToString(), true);
                    // Default e-way bill values are filled from the header using the "ToBranchId"
                    // key.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, "ToBranchId");

                    // For EWB get Details button from DB
                    bool buttonPressed = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData,
                        _configData._editTransDetails._EditTransId, out buttonPressed);
                    // Totals are recalculated only when the details button process reports it was
                    // pressed. The order is row calculations, then bill value before round-off,
                    // then bill value and balance, because each step uses the previous totals.
                    if (buttonPressed)
                    {
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);

                        // Voucher series and number are added to the header before generation, so
                        // the generation request carries the voucher being viewed.
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(),
                            FDataTypes.CBString.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(),
                            FDataTypes.BInt.ToString(), vn);

                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "Oth", "OTH", _configData, _eWaybillDict);
                    }
                }
            }

            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Uses the same CanPrintEWB branch as SaveTransaction. Returns true on both branches
            // whatever the outcome.
            if (_configData._headerData.GetBooleanTValue(FCols.CanPrintEWB.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries,
                        _viewModel.voucherNo))
                    {
                        new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                        TransClearProcess();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The screen is refreshed only after a successful update. Returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs an edit id above zero, passing validation, a passing pre-update check, and a
        /// reason window with a Reason above 0 and non-empty Comments. If any of these is missing,
        /// the method returns false and writes nothing.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper ftuh = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        var showWindow = ftuh.UpdateTransactionReasonProcess();
                        if (showWindow.Reason > 0 && !string.IsNullOrEmpty(showWindow.Comments))
                        {
                            // The batch order matters. The stock query built for delete and the
                            // stock ledger deletion run against the voucher as saved. The update
                            // comes next, and the stock updation query runs last, so stock is
                            // rebuilt from the edited rows in one submission.
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                            stringBuilder.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                            stringBuilder.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(
                                _configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData,
                                showWindow));
                            stringBuilder.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                            var result = new GetDataBaseResultHelper().TransactionUpdateProcess(stringBuilder.ToString(),
                                _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }

                            _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes the screen. Returns 0 in all
        /// cases.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }

            return 0;
        }

        /// <summary>
        /// Checks run in order: base rules, offline sync, then the stock transfer barcode check.
        /// Each failing step shows its own warning and returns false.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                var result = ValidationForOfflineClient(editTransId);
                if (result)
                {
                    result = new CYRARELTransHelper().DeleteTransactionValidationForStockTransferBarcodes(editTransId);
                    if (result == false)
                    {
                        _msgh.MessageBox(MessageType.Warning, "Barcodes executed you cannot edit the transaction.");
                        return result;
                    }

                    // After the checks pass, the BinId control is disabled if it exists and is a
                    // UIElement. During an edit, the source bin cannot be changed, only the
                    // target.
                    var fCol = _configData._headerData.GetValue(CYRARELColNames.BinId.ToString());
                    if (fCol != null)
                    {
                        if (fCol.Element != null)
                        {
                            if (fCol.Element is UIElement element)
                            {
                                element.IsEnabled = false;
                            }
                        }
                    }

                    return result;
                }

                _msgh.MessageBox(MessageType.Warning,
                    "you cannot edit this transaction, why because voucher synchronized to main server.");
                return result;
            }
            return false;
        }

        #endregion

        #region Cancel And Delete

        #region Cancel

        /// <summary>
        /// Passes the constructor's combined list to the cancel process and returns 0 regardless of
        /// the outcome.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // VoucherBdEntry is the only sub table handed to the cancel mechanism.
            string[] tables = new string[0];

            // Adding Sub tables
            tables = new string[]
            {
                FTables.VoucherBdEntry.ToString()
            };


            FTransCancelHelper ftch = new FTransCancelHelper();

            // The chosen transaction id is written straight into _viewModel._transId through the
            // out parameter, replacing any id the view model held before.
            V2CancelTransWindow showWin = ftch.CancelTransactionProcess(
                _configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), FMData,
                out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (ValidationForOfflineClient(_viewModel._transId))
                {
                    // The stock query built for delete goes to CancelMechanism with the reason and
                    // details from the cancel window.
                    var query = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return ftch.CancelMechanism(this,
                        tables, _configData, _viewModel._transId, showWin.VoucherSeries, showWin.VoucherNo, FMData,
                        _configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(),
                        screenFunctionalityList, query, showWin.Reason, showWin.Details, showWindow);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning,
                        "you cannot cancel this transaction, why because voucher synchronized to main server.");
                }
            }

            // Returns 0 when no transaction was chosen or the offline sync check refused it.
            return 0;
        }
        #endregion

        #region Delete

        public override int DeleteTransaction(bool showWindow)
        {
            // Delete and cancel both pass the combined list built in the constructor.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList,
            bool showWindow)
        {
            // As with cancel, VoucherBdEntry is the only sub table passed to the delete mechanism.
            string[] tables = new string[0];

            // Adding Sub tables
            tables = new string[]
            {
                FTables.VoucherBdEntry.ToString()
            };

            FTransDeleteHelper ftdh = new FTransDeleteHelper();

            // The transaction id comes back through the out parameter into _viewModel._transId. A
            // value of 0 or less skips all later steps.
            V2DeleteTransWindow showWin = ftdh.DeleteTransactionProcess(
                _configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), FMData,
                out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (ValidationForOfflineClient(_viewModel._transId))
                {
                    // The same stock query built for delete as cancel uses is passed to
                    // DeleteMechanism, together with the whole delete window.
                    var query = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return ftdh.DeleteMechanism(this,
                        tables, _configData, _viewModel._transId, FMData,
                        _configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(),
                        screenFunctionalityList, query, showWin, showWindow);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning,
                        "you cannot delete this transaction, why because voucher synchronized to main server.");
                }
            }

            return 0;
        }

        #endregion

        #endregion

        #region Fill Values

        /// <summary>
        /// After the base edit loads a voucher, pending ids are filled for header and body. This
        /// happens only when an edit id above zero was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                    _configData._editTransDetails._EditTransId);
            }
        }

        #endregion
    }
}
