/*
 * Runs the stock-transfer-to-branch screen on the shared purchase transaction base, with two save
 * paths chosen by the header's IsEWB flag. Without the flag, saving and printing go through
 * ValidTransaction and then SavingTransaction. SavingTransaction settles the IsZRASmartInvoice
 * flag, runs the ZRA stock step and commits the common query. With the flag, SaveMechanismForEWB
 * checks company data and needs the EWB helper to report generation before the save; after saving,
 * it sets authorization status. _eWaybillDict is shared by these methods and is reset after a
 * successful EWB save or print. ViewTransactionEWB loads a saved voucher by series and number,
 * marks it as EWB and starts generation for it.
 */
using Newtonsoft.Json;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
namespace SyvoDex.Transactions
{
    public class AccERPStockTransferToBranchUC : AccERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Design entries from STTBDesign come first, followed by the configuration's entries. The
        /// list is built once in the constructor and passed to validation, query building and the
        /// cancel, delete and pending-id helpers.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public AccERPStockTransferToBranchUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            STTBDesign sTTBDesign = new STTBDesign(this);
            screenFunctionalityList = sTTBDesign.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, the Tab key does not move focus within the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // The same short-circuit chain as the received-from-branch screen, but without the
            // pending balance quantity check.
            if (base.ValidTransaction() && ToBranchValidation() && 
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && 
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) )
            {
                return true;
            }
            return false;
        }
        public override int SaveTransaction(int voucherMethod)
        {
            // The header's IsEWB value picks the save path, and the method returns 1 on both. On
            // the other path, the form is cleared only after SaveProcess succeeds.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEWB.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string query = string.Empty;
                  
            ZRAHelper zRAHelper = new ZRAHelper();
            // Settles IsZRASmartInvoice before the query is built. It becomes false when
            // UploadDirectSmartInvoice is off or the user answers No. Otherwise
            // AssignIsZRASmartInvoice clears it only when offline.
            if (zRAHelper.ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else if (_msgh.MessageBox(MessageType.Question, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }

            query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
                sqlQuery.AppendLine(query);
                // The ZRA step must return true before TransactionSaveProcess runs. Otherwise the
                // fallback message is returned and nothing is written.
                if (ZRAStockTransferToBranchProcess())
                {
                    using (GetDataBaseResultHelper dbRes = new GetDataBaseResultHelper())
                    {
                        // The helper's string is passed back unchanged; SaveProcess reads null or
                        // empty as success.
                        return dbRes.TransactionSaveProcess(sqlQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                    }
                }
            }
            return "Transaction not saved.";
        }
        private bool ZRAStockTransferToBranchProcess()
        {
            // Returns false only when the ZRA stock step fails. If the machine is offline or the
            // flag is false, the flag is set to false and true is returned, so saving proceeds.
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRASmartInvoiceValidation())
            {
                ZRACommonHelper zCH = new ZRACommonHelper();
                if (zCH.IsConnectedToInternet())
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                    {
                        // Same call as on the received screen, but with the literal arguments "16"
                        // and 2.
                        return zCH.ZRAStockAdjustmentProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "16", 2);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;
        }
        private void AssignIsZRASmartInvoice()
        {
            // Can only clear the flag, and only when no internet connection is found.
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }
        public bool SaveProcess(int voucherMethod)
        {
            // Returns true only when validation passes and the save result is null or empty. A
            // validation failure returns false without a message from here.
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }
        private bool ToBranchValidation()
        {
            // Compares only the Id of the BranchId and ToBranchId header values. When they match,
            // a Question-type message box shows the text and false is returned.
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id !=
                    _configData._headerData.GetCMDTValue(AccERPColNames.ToBranchId.ToString()).Id)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Question, "Branch and ToBranch should not be same.");
            }
            return false;
        }

        #region EWB Region
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Convert.ToInt32 turns the awaited bool into 1 or 0, so ans > 0 means the EWB save
            // succeeded. The form is then cleared and _eWaybillDict is replaced with an empty
            // dictionary for the next entry.
            var ans = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (ans > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return ans;
        }


        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                //1.If Supplier and CompanyData required fields validate all
                CompanyData companyData = new CompanyData();
                // The out parameter makes the callee assign companyData, so the new CompanyData()
                // above is replaced by whatever the check returns.
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyData))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    //2. If EWB Process Is 1 then do all below actions
                    BFD bFD = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    // Generation must report success before anything is written. The call passes
                    // the body grid data, the voucher identity, _eWaybillDict, the company data,
                    // and the literal arguments "PurRet" and "INV". On failure this method returns
                    // false without its own message.
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bFD, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyData, "PurRet", "INV"))
                    {
                        //3. Do Save Process that involved 
                        using GetDataBaseResultHelper dbRes = new GetDataBaseResultHelper();
                        // The query is sent without the ZRA step used on the other save path.
                        string ans = dbRes.TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);

                        if (string.IsNullOrEmpty(ans))
                        {

                            // Authorization status is set only when WithoutPostings is 0, using
                            // the header's AuthID decimal value.
                            if (FMData.WithoutPostings == 0)
                            {
                                var Authorize_Status = _configData._headerData.GetDecimalTValue(FCols.AuthID.ToString());
                                using (TransAuthHelper tAH = new TransAuthHelper())
                                {
                                    tAH.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, Authorize_Status);
                                }
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }

                }

            }
            return false;
        }

        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            // Printing needs a successful EWB save and a passing voucher check. After printing,
            // the form and _eWaybillDict are reset in the same way as in
            // SaveTransactionProcessForEWB.
            if (await SaveMechanismForEWB(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess landevelTransPrintProcess = new LandevelTransPrintProcess();
                landevelTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }



        /// <summary>
        /// Loads a saved voucher by series vs and number vn into this screen and starts EWB
        /// generation for it. Unlike the save path, the voucher is already stored, so its edit id
        /// is used for generation.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess fBFD = new LandevelTransEditProcess())
            {
                long transid = 0;
                //1. Get Related TransID From Vs and VN
                transid = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                // The found id is written to the edit details before any check, so it replaces the
                // current edit id even when the check below fails.
                _configData._editTransDetails._EditTransId = transid;

                // With no transaction found, or when the edit check fails, nothing happens.
                if (_configData._editTransDetails._EditTransId > 0)
                {//2.Check TransId exists or not
                 // Else It Should Not Be UpdateTransaction, It Should be AddNewTransaction
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        //3. Fetch Record 
                        FMData.MenuItemId = menuItemId;
                        // DoEdit is given this screen with the series and number. Its
                        // editPosibilities are then copied to EditCatogery, which UpdateProcess
                        // later passes to CheckTransactionBeforeUpdate.
                        fBFD.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId,vs,vn);
                        _configData._editTransDetails.EditCatogery = fBFD.editPosibilities;
                    }
                    else
                        return false;
                    // The body grid data is read after the voucher is loaded, so the calculations
                    // below work on the loaded rows.
                    BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    // Setting IsEWB makes later SaveTransaction and PrintTransaction calls on this
                    // screen take the EWB path.
                    _configData._headerData.AssignKeyValue(FCols.IsEWB.ToString(), true);
                    // Defaults are built with "ToBranchId" as given, and the details-button step
                    // may then change them. showmsg reports whether to continue with generation.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, "ToBranchId");
                    bool showmsg = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out showmsg);
                    if (showmsg)
                    {
                        // Recalculates in this order: all rows, then the bill value before
                        // round-off, then the bill value and balance. After that, the series and
                        // number are added to the header and generation starts.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bFD, _configData._headerData, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bFD, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData);

                        _configData._headerData.AddMemberToDict(FCols.TransSeries.ToString(), FDataTypes.STRN.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.TransNo.ToString(), FDataTypes.INT.ToString(), vn);
                        // Uses the edit id as a string, the series, the number, the literal
                        // arguments "Oth" and "OTH", and the current _eWaybillDict.
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "Oth", "OTH", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        public override bool ValidateEditTranaction(long editTransId)
        {
            //1. To Prevent Interrupted Transactions Like Different User Deleted it before loading into window.
            if (base.ValidateEditTranaction(editTransId))
            {
                // Runs only after the base check passes. If the offline-client check fails, the
                // message is shown and the edit is refused.
                bool validationstatus = ValidationForOfflineClient(editTransId);

                if (validationstatus)
                {
                    return validationstatus;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "you cannot edit this transaction, why because voucher synchronized to main server.");
                    return validationstatus;
                }
            }
            return false;
        }

        private bool ValidationForOfflineClient(long editTransId)
        {
            // Only an Offline database with a Client login is checked; every other mode returns
            // true. The query joins the TransDownloadAndUpload sync record to this TransId's
            // voucher sync data. It combines each date (style 23) with its time (style 8) and
            // returns 1 when the last sync is at or before the voucher's creation. For example, a
            // sync at 10:00 and a voucher created at 10:30 gives 1, so the voucher is editable.
            // Any other result, including no row, returns false.
            if (LoginUserSession._dataBaseMode == "Offline" && LoginUserSession._LType == "Client")
            {
                string query = $"select 1 as Result\r\nfrom Sync_LastSyncDetails a\r\njoin dbo.Sync_VoucherData b on \r\nCAST(CONVERT(VARCHAR, a.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, a.CreatedTime, 8) AS DATETIME) <=\r\nCAST(CONVERT(VARCHAR, b.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, b.CreatedTime, 8) AS DATETIME)\r\nwhere TaskName ='TransDownloadAndUpload' and TransId = {editTransId}";
                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (result.Equals("1"))
                {
                    return true;
                }
                else
                {

                    return false;
                }
            }
            return true;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // The header's IsEWB value picks the print path, and this method returns true on both.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEWB.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess landevelTransPrintProcess = new LandevelTransPrintProcess();
                landevelTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        #endregion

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
            // An edit id above zero and passing validation are both needed before the pre-update
            // check runs.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess landevelTranEditProcess = new LandevelTransEditProcess();
                if (landevelTranEditProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    using (FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper())
                    {
                        V2UpdateTransWindow updateWindow = fUpdateHelper.UpdateTransactionReasonProcess();
                        // Needs a reason above zero and non-empty comments. Otherwise nothing is
                        // written and false is returned without a message.
                        if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                        {
                            System.Text.StringBuilder query = new System.Text.StringBuilder();
                            // The stock ledger delete is placed before the update query in the
                            // same string sent to TransactionUpdateProcess.
                            query.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                            query.AppendLine(landevelTranEditProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));

                            string ans = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(),
                                _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(ans))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes so the edited transaction
            // stays on screen.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess landevelTransPrintProcess = new LandevelTransPrintProcess();
                landevelTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled only when the base edit left an edit id
            // above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
