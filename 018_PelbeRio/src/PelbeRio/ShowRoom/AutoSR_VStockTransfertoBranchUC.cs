/*
 * Runs the save, print, update, delete and edit flows of a vehicle stock transfer to another
 * branch, on top of a base purchase transaction class whose _configData, _viewModel and helper
 * fields it uses. Save and update paths validate first, then send one batch that pairs the
 * transaction query with a current-stock update for the same transaction id, and treat an empty
 * result string as success. When the header's EWBEnabled flag is set, saving and printing go
 * through an async path that first requires an e-way bill to be generated. The functionality list
 * built in the constructor is passed to the validation, query and delete helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VStockTransfertoBranchUC : ShowRoomPurchaseMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Holds functionality entries from the design class followed by any already on
        /// _configData; passed to every validation, query and delete helper below.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor
        public AutoSR_VStockTransfertoBranchUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            // Design-class entries come first and entries already held in _configData are appended
            // after them; a null list there is skipped.
            screenFunctionalityList = new AutoSR_VTBDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off keyboard navigation inside the tab control, so the Tab key does not move
            // focus through it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region Methods
        #endregion

        #region Events
        #endregion

        #region Transaction

        #region Transaction

        #region Loaded
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Valid Transaction
        public override bool ValidTransaction()
        {
            // The checks run in order with short-circuit &&, so the first one that fails stops the
            // rest; for example, equal branches stop the check before any financial, inventory or
            // pending setoff validation runs.
            if (base.ValidTransaction() &&
                ToBranchValidation() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                )
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Save Transaction
        public override int SaveTransaction(int voucherMethod)
        {
            // Both branches end in a return of 1, whatever the save outcome.
            if (_configData._headerData.GetBooleanTValue(FCols.EWBEnabled.ToString()))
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

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check but is used only when CheckTransId
            // accepts the current transaction id; otherwise null is returned and nothing is saved.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder qry = new StringBuilder();
                qry.AppendLine(query);
                // The current-stock update is appended after the transaction query, so both go to
                // the database in one batch for the same transaction id.
                qry.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(qry.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = SavingTransaction(voucherMethod);

                // Only an empty string counts as success; null (the id check failed) and any
                // non-empty result both lead to the same critical message.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }

        private bool ToBranchValidation()
        {
            // Compares only the Id of the branch with the Id of the LinkedId entry, which the
            // warning calls ToBranch; equal ids fail with a warning.
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id != _configData._headerData.GetCMDTValue(AutoSR_TransCols.LinkedId.ToString()).Id)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Branch and ToBranch should not be same.");
            }
            return false;
        }

        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Turns the bool from SaveMechanismForEWB into 1 or 0, so value > 0 means the save
            // succeeded; only then is the screen cleared and the e-way bill dictionary replaced
            // with an empty one.
            int value = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));

            if (value > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return value;
        }
        /// <summary>
        /// Each step must pass before the next: validation, the e-invoice check that also returns
        /// company data, e-way bill generation for the body rows, then the database save. A failure
        /// at any step returns false.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var _companyData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _companyData))
                {
                    // The query is built before e-way bill generation but runs only once
                    // IsEWBGenerated succeeds, together with the current-stock update.
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);

                    if (await _einHelper.IsEWBGenerated(_configData._headerData, _bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _companyData, "PurRet", "INV"))
                    {
                        StringBuilder qry = new StringBuilder();
                        qry.AppendLine(query);
                        qry.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));

                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(qry.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            // Authorization status is set only when the menu item has postings
                            // (WithoutPostings is 0), using the header's cash limit balance.
                            if (FMData.WithoutPostings == 0)
                            {
                                //Authorization Process
                                decimal clBalance = _configData._headerData.GetDecimalTValue(FCols.CashLimitBalance.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, clBalance);
                                //End
                            }

                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only when the EWB save succeeds and the view model confirms the transaction id
        /// for the series and number; after printing, the screen is cleared and the e-way bill
        /// dictionary replaced.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _ftp = new LandevelTransPrintProcess();
                    _ftp.PrintTransactionProcess(FMData, _configData);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            // Loads a saved transaction into edit mode by voucher series and number, then drives
            // e-way bill generation for it; the edit process is disposed when the using block
            // ends.
            using (var _fep = new LandevelTransEditProcess())
            {
                long id = 0;
                id = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);

                _configData._editTransDetails._EditTransId = id;

                // A lookup giving an id of 0 or less skips the whole block, including every e-way
                // bill step.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        _fep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);

                        _configData._editTransDetails.EditCatogery = _fep.editPosibilities;
                    }
                    else
                        return false;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The loaded header is flagged as EWB enabled before the e-way bill defaults
                    // are filled, with "ToBranchId" passed to the defaults helper.
                    _configData._headerData.AssignKeyValue(FCols.EWBEnabled.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, "ToBranchId");
                    bool IsOpenTransaction = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out IsOpenTransaction);
                    // Only for an open transaction: rows are recalculated first, then the
                    // before-roundoff value, then bill value and balance, and all of this happens
                    // before the voucher details are added and generation is started.
                    if (IsOpenTransaction)
                    {
                        _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, false, true);
                        _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                        _asmCalHelper.CalculateBillValueAndBalance(_configData);
                        _configData._headerData.AddMemberToDict(FCols.EWBVouchernumber.ToString(), FDataTypes.string_.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.EWBVoucherSeries.ToString(), FDataTypes.int_.ToString(), vn);
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "Oth", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            // Returns false on every path, including after generation is started.
            return false;
        }
        #endregion

        #region Print Transaction
        public override bool PrintTransaction(int voucherMethod)
        {
            // With EWBEnabled the print goes through the async EWB path; otherwise the regular
            // save must succeed and the transaction id be confirmed before printing and clearing.
            // Returns true either way.
            if (_configData._headerData.GetBooleanTValue(FCols.EWBEnabled.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _ftp = new LandevelTransPrintProcess();
                    _ftp.PrintTransactionProcess(FMData, _configData);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region UpdateTransaction
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update; the method returns 0
            // regardless.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // All three guards must pass: an edit id above 0, a valid transaction, and the edit
            // process's pre-update check against the recorded edit category.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper _ftup = new FTransUpdateHelper();
                V2UpdateTransWindow ftrObj = _ftup.UpdateTransactionReasonProcess();
                // Continues only when the reason window returns a reason above 0 and non-empty
                // comments; otherwise no query is sent.
                if (ftrObj.Reason > 0 && !string.IsNullOrEmpty(ftrObj.Comments))
                {
                    StringBuilder qry = new StringBuilder();


                    // The stock reversal and stock ledger deletion for the old rows come before
                    // the update query, and the current-stock update for the same id comes after
                    // it, all sent as one batch.
                    qry.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    qry.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    qry.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, ftrObj));
                    qry.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    var result = new GetDataBaseResultHelper().TransactionUpdateProcess(qry.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        #endregion

        #region UpdatePrintTransaction
        /// <summary>
        /// Same steps as UpdateTransaction, with a print between a successful update and the
        /// refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess _ftp = new LandevelTransPrintProcess();
                _ftp.PrintTransactionProcess(FMData, _configData);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region CancelTransaction
        public override int CancelTransaction(bool showWindow)
        {
            // Passes on the list built in the constructor; always returns 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region DeleteTransaction
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] withoutPostingsArray = null;
            FTransDeleteHelper _ftd = new FTransDeleteHelper();
            // The helper writes the chosen transaction id into _viewModel._transId through the out
            // parameter; a value of 0 or less means DeleteMechanism is not called and 0 is
            // returned.
            V2DeleteTransWindow ftrObj = _ftd.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder qry = new StringBuilder();
                // Only the current-stock reversal for the transaction is added as extra query
                // text, handed to DeleteMechanism along with a null without-postings array.
                qry.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));


                return _ftd.DeleteMechanism(this, withoutPostingsArray, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, qry.ToString(), ftrObj, showWindow);
            }
            return 0;
        }
        #endregion

        #region Edit Transaction
        // open transaction
        public override void EditTransaction(bool showWindow)
        {
            // The base edit runs first; pending ids for header and body are filled only when it
            // left an edit id above 0.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
