/*
 * Runs the save, print, update, cancel, delete, row-modify and edit actions of a purchase-return
 * screen, built on ERPPurchaseMasterTransaction, and adds an e-way-bill route. The constructor
 * builds the shared functionality list from ERPPRDesignUC plus any configured entries. Save
 * queries append a current-stock update after the common transaction query. Update queries first
 * clear the transaction's stock effects and ledger rows, then rewrite them around the update
 * query. When the header flag TransGenerateEwayBill is set, save and print switch to async paths
 * that validate, request the e-way bill and only then save. ViewTransactionEWB loads an existing
 * voucher by series and number and can start bill generation for it.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using FI_URALib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    public class ERPPurchaseReturnsUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design-derived entries followed by any configured ones; it is shared by
        /// validation, query building, update, cancel, delete and edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
        /// <summary>
        /// Validator that SaveMechanismForEWB calls before the e-invoice and company checks.
        /// </summary>
        TransReqValsHelper eInvValHelp = new TransReqValsHelper();

        public ERPPurchaseReturnsUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Design entries come first and configured entries are appended after them; when
            // _configData.screenFunctionalityList is null, only the design list is used.
            screenFunctionalityList = new ERPPRDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Setting TabNavigation to None stops the Tab key from moving focus inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Transaction

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Forwards both get and set to the base MenuItemId, so the base class sees any value set
        /// here.
        /// </summary>
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        /// <summary>
        /// The checks short-circuit in order: base checks, financial accounts, inventory postings,
        /// then pending set-off postings; the first false result stops the rest.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The header's TransGenerateEwayBill flag picks the route. The e-way-bill route is started
        /// without await, so this method returns 1 before that save completes; the plain route
        /// clears the form only on success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.TransGenerateEwayBill.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {

                if (SaveProcess(voucherMethod))
                {
                    TransClearProcess();
                }
            }
            return 1;
        }

        /// <summary>
        /// The common transaction query goes first and the current-stock update for the same
        /// _transId follows. Both are sent in one save call. A rejected id returns null.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string Query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Query);
                sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// A failed validation returns false without a message from this method; a non-empty result
        /// or a _transId of 0 or less shows a warning and returns false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string Result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(Result) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.warning, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the bool from SaveMechanismForEWB to 1 or 0. On 1 it clears the form and swaps
        /// _eWaybillDict for a new empty dictionary, so the next transaction starts without bill
        /// values.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int rVal = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (rVal > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return rVal;
        }

        /// <summary>
        /// The gates run in order: transaction validation, ValidationForEInvoice with the header's
        /// e-invoice and e-way-bill flags, then CheckEInvoiceValidation, which also supplies
        /// companyData. The save query is built before the bill request, and the database save runs
        /// only after IsEWBGenerated returns true, so a failed bill leaves nothing saved here. Only
        /// a failed save shows the warning from this method.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (eInvValHelp.ValidationForEInvoice(_configData._headerData, _configData._headerData.GetBooleanTValue(FCols.TransGenerateEInvoice.ToString()), _configData._headerData.GetBooleanTValue(FCols.TransGenerateEwayBill.ToString())))
                {
                    CompanyData companyData = new CompanyData();
                    if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyData))
                    {
                        string Query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(Query);
                        sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                        // The B1 tab's grid data is handed to bill generation along with the
                        // header, ids and dictionary.
                        BFD bFD = new FusilDesignerHelper().GetBFD(CalroVio.Enums.FTabs.B1.ToString(), _configData);
                        // The string arguments "PurRet" and "OTH" are passed as they stand;
                        // ViewTransactionEWB passes the same pair to GenEWBAsync.
                        if (await _einHelper.IsEWBGenerated(_configData._headerData, bFD, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyData, "PurRet", "OTH"))
                        {
                            var result = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                            if (string.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(CalroVio.Enums.MessageType.warning, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// After a successful e-way-bill save, this runs the same id check, print and clear as the
        /// plain print route, then resets _eWaybillDict to an empty dictionary.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool rVal = false;
            bool val = await SaveMechanismForEWB(voucherMethod);
            if (val)
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fTransHelp = new FusilTransPrintProcess();
                    fTransHelp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return rVal;
        }

        /// <summary>
        /// Looks up the transaction id for series vs and number vn under menuItemId and stores it
        /// as the edit id. When the lookup gives 0, nothing more happens.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess _editProcess = new FusilTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // If the edit validation fails, nothing further is done.
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        // The menu item is switched before DoEdit loads the voucher. The edit
                        // category worked out by DoEdit is stored, because UpdateProcess passes it
                        // to CheckTransactionBeforeUpdate.
                        FMData.MenuItemId = menuItemId;
                        _editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _editProcess.editPosibilities;
                    }
                    else
                        return false;

                    BFD bfdData = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(), _configData);

                    // Forces the e-way-bill flag on in the header, then fills default bill values
                    // using the document number column.
                    _configData._headerData.AssignKeyValue(FCols.TransGenerateEwayBill.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.TransDocumentNo.ToString());
                    bool IsEWaybillAlreayGenerated = false;

                    // The details step may replace _eWaybillDict; recalculation and GenEWBAsync
                    // run only when its out value comes back true.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out IsEWaybillAlreayGenerated);

                    if (IsEWaybillAlreayGenerated)
                    {
                        // Recalculates all B1 rows, then the value before round-off, then the
                        // final value, so the bill uses current totals. Series and number are then
                        // added to the header before generation starts.
                        _erpCalHelper.ERPCalculationsForAllRows(bfdData, _configData._headerData, false, false, true, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfdData, _configData);
                        _erpCalHelper.CalculateBV(_configData);

                        _configData._headerData.AddMemberToDict(FCols.TransVoucherSeries.ToString(), FDataTypes.STR.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.TransVoucherNo.ToString(), FDataTypes.INT.ToString(), vn);
                        // Called without await, so this method can reach its return before
                        // generation completes.
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "PurRet", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the e-way-bill print route (not awaited) when the header flag is set. Otherwise it
        /// saves, checks the id, prints and clears; returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.TransGenerateEwayBill.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);

            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        FusilTransPrintProcess fTransHelp = new FusilTransPrintProcess();
                        fTransHelp.PrintTransactionProcess(FMData, _configData, 1);
                        TransClearProcess();
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// On a successful update the screen goes through RefreshTransaction; returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs a positive edit id, passing validation, CheckTransactionBeforeUpdate, a positive
        /// Reason and non-empty Comments. The batch then runs in one update call, in this order:
        /// the current-stock adjustment for deletion, removal of all stock ledger rows for the id,
        /// the transaction update query, and the current-stock update for the same id. Stock is
        /// cleared before the rewrite so that it reflects only the updated rows.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fUpdate = new FTransUpdateHelper();
                V2UpdateTransWindow _UpdateReason = fUpdate.UpdateTransactionReasonProcess();
                if (_UpdateReason.Reason > 0 && !string.IsNullOrEmpty(_UpdateReason.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _UpdateReason));
                    sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    var result = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Follows the same update path as UpdateTransaction, with printing placed before the
        /// refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess fTransHelp = new FusilTransPrintProcess();
                fTransHelp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Allows the row deletion only when CheckBarcodesExecutedWhileDeleteRow passes; otherwise
        /// it tells the user and returns false to block it.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {

            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Msg, "You cannot delete row because barcodes executed.");
                return false;
            }
        }

        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// Runs ERPModifyHelper's row processing first, with null as its last argument, then passes
        /// the same row to the base modify step and returns the base result.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData, null);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// The base edit runs first; pending ids for header and body are filled only when a
        /// positive edit id is set afterwards.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {


            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
