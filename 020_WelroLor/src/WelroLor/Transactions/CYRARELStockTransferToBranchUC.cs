/*
 * Runs a transfer transaction screen whose header carries both a branch and a ToBranchId branch,
 * and whose save and update queries also include current stock statements. Validation rejects a
 * transfer whose two branches match and checks barcodes against quantities before the shared
 * validators run. Save and print split on the header IsEwbForm flag. When it is set, an async path
 * validates, checks e-invoice data and saves only after IsEWBGenerated returns true; otherwise the
 * plain SaveProcess path runs. Edit, cancel and delete first call ValidationForOfflineClient,
 * which, for an offline client, allows the action only while the voucher is no older than the last
 * sync. ViewTransactionEWB loads a voucher by series and number, marks it as an e-way bill form
 * and starts generation.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRARELStockTransferToBranchUC : CYRARELPurchaseMasterTransaction
    {
        #region Declaration And Initialization

        /// <summary>
        /// Combined functionality list, assigned in the constructor and shared by validation, query
        /// building, cancel, delete and edit.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = default;

        public CYRARELStockTransferToBranchUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The entries from RGFSTTBDesign come first, followed by any configuration entries. A
            // null configuration list leaves only the design entries.
            screenFunctionalityList = new RGFSTTBDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // For closed Period
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        #endregion

        #region Base Overrides

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Forwards both reads and writes to the base property, so both share one value.
        /// </summary>
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        #endregion

        #region User Defined Functions       

        public override bool ValidTransaction()
        {
            // ValidTransactionValues runs after the base checks and before the shared validators,
            // so its message boxes appear only when the base checks pass.
            if (base.ValidTransaction() && ValidTransactionValues() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        public bool ValidTransactionValues()
        {
            // The branch check runs first, and the barcode check runs only when the branches
            // differ. Each failure shows its own message and returns false.
            if (ToBranchValidation())
            {
                CYRARELTransHelper loHelper = new CYRARELTransHelper();
                if (loHelper.BarcodeValidationProcess(_configData))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "Mismatch of Qty and Barcodes.");
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "Branch and ToBranch should not be same.");
                return false;

            }

        }

        private bool ToBranchValidation()
        {
            // Only the Id of each header value is compared. For example, BranchId 3 and ToBranchId
            // 3 return false and trigger the same-branch message, while 3 and 5 pass.
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id != _configData._headerData.GetCMDTValue(CYRARELColNames.ToBranchId.ToString()).Id)
            {
                return true;
            }
            return false;
        }

        // Save(Ctrl+A)
        public override int SaveTransaction(int voucherMethod)
        {
            // A true IsEwbForm flag, as set by ViewTransactionEWB, sends the save down the e-way
            // bill path. That path's task is not awaited here, so 1 is returned once it first
            // yields.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEwbForm.ToString()) == true)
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
            // The common query is built before the id check, even when the check fails.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                // The stock updation query for the same _transId is appended after the common
                // query. Both are passed to TransactionSaveProcess in one string.
                sb.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                string value = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(value);
                return value;
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Validation comes first, and only a null or empty result from SavingTransaction counts as
        /// success.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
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
                    _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                }
            }
            return false;
        }

        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Convert.ToInt32 on the bool result gives 1 for true and 0 for false. So the clearing
            // below runs only when SaveMechanismForEWB succeeded.
            int transId = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (transId > 0)
            {
                TransClearProcess();
                // A fresh dictionary makes the next entry start with no e-way bill values.
                _eWaybillDict = new Dictionary<string, object>();
            }

            return transId;
        }

        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyData = new CompanyData();
                // The out argument replaces the companyData created above with the value from the
                // e-invoice check. That value is then passed to IsEWBGenerated.
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyData))
                {
                    // The common query is built before the e-way bill call and is used only if
                    // that call returns true.
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    // Unless IsEWBGenerated returns true, nothing is saved and false is returned
                    // without a message from this method.
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyData, "PurRet", "INV"))
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.AppendLine(query);
                        sb.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                        string value = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(value))
                        {
                            // The authorization status is set only after a successful save, and
                            // only when FMData.WithoutPostings is 0. It uses the header's
                            // AuthorizationStatus value for this _transId.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal AuthorizationStatus = _configData._headerData.GetDecimalTValue(FCols.AuthorizationStatus.ToString());
                                TransAuthHelper loTAH = new TransAuthHelper();
                                loTAH.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, AuthorizationStatus);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                        }
                    }
                }
            }

            return false;

        }

        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;

            // Printing needs the e-way bill save to succeed and the id check before print to pass.
            // Clearing the screen and resetting the e-way bill dictionary happen only after
            // printing.
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess loFPCP = new LandevelTransPrintProcess();
                    loFPCP.PrintTransactionProcess(FMData, _configData, (int)VoucherPrintMethod.PrintAfterSave);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();

                }
            }

            return result;

        }

        private bool ValidationForOfflineClient(long editTransId)
        {
            // The sync check applies only when the database mode is Offline and the login type is
            // Client. Every other combination is allowed.
            if (FI_SessionLib.Constants.LoginUserSession._dataBaseMode == "Offline" &&
                FI_SessionLib.Constants.LoginUserSession._LType == "Client")
            {
                // The query returns 1 when the latest TransDownloadAndUpload sync time is at or
                // before the creation time of editTransId; each date and time pair is joined into
                // one DATETIME. For example, a sync at 10:00 and a voucher created at 10:05 give 1
                // and the action is allowed. A voucher created at 09:55 gives no row and is
                // blocked.
                var Query = @"select 1 as Result
from Sync_LastSyncDetails a
join dbo.Sync_VoucherData b on 
CAST(CONVERT(VARCHAR, a.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, a.CreatedTime, 8) AS DATETIME) <=
CAST(CONVERT(VARCHAR, b.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, b.CreatedTime, 8) AS DATETIME)
where TaskName ='TransDownloadAndUpload' and TransId = " + editTransId.ToString();

                var result = new GetDataBaseResultHelper().GetResultFromDB(Query);
                // Any result other than the text "1" blocks the action.
                if (result.Equals("1"))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up the transaction id from series vs and number vn, loads the voucher for edit,
        /// and prepares e-way bill data. Every path shown returns false.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess fteh = new LandevelTransEditProcess())
            {
                long editTransId = 0;
                editTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                // The id is stored in _configData so that the edit validation, DoEdit and later
                // update calls share it. A value of zero or less skips everything below.
                _configData._editTransDetails._EditTransId = editTransId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // If the edit validation fails, nothing further is done.
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        // The menu item id is set on FMData before DoEdit, so the edit loads under
                        // the requested menu item.
                        FMData.MenuItemId = menuItemId;
                        fteh.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = fteh.editPosibilities;
                    }
                    else
                        return false;

                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Setting IsEwbForm makes later SaveTransaction and PrintTransaction calls
                    // take the e-way bill path.
                    _configData._headerData.AssignKeyValue(FCols.IsEwbForm.ToString(), true);
                    // The ToBranchId column name is passed when filling the default e-way bill
                    // values.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, CYRARELColNames.ToBranchId.ToString());
                    bool isPartyInIndia = false;
                    // isPartyInIndia is set by this call. Recalculation and e-way bill generation
                    // run only when it comes back true.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out isPartyInIndia);
                    if (isPartyInIndia /*gets true for party in india*/)
                    {
                        // The calculations run in sequence: all rows first, then
                        // CalculateBVBfrRoundoff, then bill value and balance.
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                        // Series and number are added to the header before GenEWBAsync is called
                        // with the same vs and vn.
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.nvcVarchar.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "Oth", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        // Print When Save(Alt+P)
        public override bool PrintTransaction(int voucherMethod)
        {
            // This uses the same IsEwbForm split as SaveTransaction. The e-way bill print path
            // runs its own save before printing.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEwbForm.ToString()) == true)
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        LandevelTransPrintProcess loFPCP = new LandevelTransPrintProcess();
                        loFPCP.PrintTransactionProcess(FMData, _configData, (int)VoucherPrintMethod.PrintAfterSave);
                        TransClearProcess();
                    }
                }
            }
            return true;
        }

        //Update(Ctrl+U)
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // The conditions short-circuit on a non-positive edit id, a failed validation or a
            // failed update check. The reason window opens only when all three pass.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper loUH = new FTransUpdateHelper();
                V2UpdateTransWindow loV2Uthw = loUH.UpdateTransactionReasonProcess();
                // A positive reason and non-empty comments are both required. Otherwise nothing is
                // sent and false is returned.
                if (loV2Uthw.Reason > 0 && !string.IsNullOrEmpty(loV2Uthw.Comments))
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // The queries run in this order: the delete-time stock query and removal of
                    // stock ledger rows for the edit id, then the update query, then the stock
                    // updation query. All four go to TransactionUpdateProcess as one string.
                    sb.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, loV2Uthw));
                    sb.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    string value = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(value))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                    }
                }
            }

            return false;
        }

        //Update and Print(Ctrl+Alt+U)
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess loFPCP = new LandevelTransPrintProcess();
                loFPCP.PrintTransactionProcess(FMData, _configData, (int)VoucherPrintMethod.PrintAfterSave);
                RefreshTransaction();
            }
            return 0;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            // Checks run in order: base edit validation, the offline sync check, then the barcode
            // check. Each failure shows its own message and returns false.
            if (base.ValidateEditTranaction(editTransId))
            {
                var validationForOfflineUsers = ValidationForOfflineClient(editTransId);
                if (validationForOfflineUsers)
                {
                    CYRARELTransHelper loHelper = new CYRARELTransHelper();
                    // A false status blocks the edit, and the message shown says the barcodes were
                    // executed.
                    var status = loHelper.DeleteTransactionValidationForStockTransferBarcodes(editTransId);
                    if (!status)
                    {
                        _msgh.MessageBox(MessageType.Exception, "Barcodes executed you cannot edit the transaction.");
                        return status;
                    }

                    // The branch control is disabled during edit. Both null checks and the
                    // UIElement cast guard against a missing value or a non-UI element.
                    FTransValuesData loBranch = _configData._headerData.GetValue(FCols.BranchId.ToString());
                    if (loBranch != null && loBranch.Element != null)
                    {
                        System.Windows.UIElement u = loBranch.Element as System.Windows.UIElement;
                        if (u != null)
                        {
                            u.IsEnabled = false;
                        }
                    }

                    return status;
                }

                else
                {
                    _msgh.MessageBox(MessageType.Exception, "you cannot edit this transaction, why because voucher synchronized to main server.");
                    return validationForOfflineUsers;

                }

            }
            return false;
        }

        //cancel(Alt+D)
        public override int CancelTransaction(bool showWindow)
        {
            // The cancel process result is discarded, and 0 is returned.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // FPendingSetTrans is the only table name passed to the cancel mechanism.
            var deleteTableNames = new string[]
            {
                FTables.FPendingSetTrans.ToString()
            };

            FTransCancelHelper loD = new FTransCancelHelper();
            // The cancel dialog writes the transaction id into _viewModel._transId through the out
            // argument. Only a positive id goes on to the sync check and the cancel.
            V2CancelTransWindow lowDC = loD.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var validationForOfflineUsers = ValidationForOfflineClient(_viewModel._transId);
                if (validationForOfflineUsers)
                {

                    //// Cancel Current Stock Values
                    string loFCurrentStockCancelQS = new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    // The current stock query built above is passed into CancelMechanism along
                    // with the series, number, reason and details from the dialog. Its result is
                    // returned.
                    return loD.CancelMechanism(this, deleteTableNames, _configData, _viewModel._transId, lowDC.VoucherSeries, lowDC.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), screenFunctionalityList, loFCurrentStockCancelQS, lowDC.Reason, lowDC.Details, showWindow);
                }
                else
                {
                    // When the sync check fails, the message is shown and 0 is returned without
                    // cancelling.
                    _msgh.MessageBox(MessageType.Exception, "you cannot cancel this transaction, why because voucher synchronized to main server.");

                }

            }
            return 0;
        }

        //Delete(Ctrl+D)
        public override int DeleteTransaction(bool showWindow)
        {
            // Delete and cancel both pass the combined list built in the constructor.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var deleteTableNames = new string[]
            {
                FTables.FPendingSetTrans.ToString()
            };

            FTransDeleteHelper loD = new FTransDeleteHelper();
            // The delete dialog sets _viewModel._transId through the out argument. A positive id
            // is required before the sync check and the delete.
            V2DeleteTransWindow lowDC = loD.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var validationForOfflineUsers = ValidationForOfflineClient(_viewModel._transId);
                if (validationForOfflineUsers)
                {
                    //// Cancel Current Stock Values
                    string loFCurrentStockCancelQS = new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    // The current stock query for _transId and the whole dialog result are passed
                    // to DeleteMechanism, whose result is returned.
                    return loD.DeleteMechanism(this, deleteTableNames, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Series.ToString()).ToString(), screenFunctionalityList, loFCurrentStockCancelQS, lowDC, showWindow);
                }
                else
                {
                    // When the sync check fails, the message is shown and 0 is returned without
                    // deleting.
                    _msgh.MessageBox(MessageType.Exception, "you cannot delete this transaction, why because voucher synchronized to main server.");

                }

            }
            return 0;
        }

        // Edit(Ctrl+E)
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids for the header and body are filled only when base.EditTransaction leaves
            // a positive edit transaction id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion
    }
}
