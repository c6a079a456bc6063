/*
 * Runs the vehicle gate pass screen's save, print, update, delete and edit actions on top of
 * ShowRoomMasterTransaction. The constructor builds screenFunctionalityList, and the validators,
 * query builders, delete helper and edit-fill helper all receive it. Save and print both go
 * through SaveProcess. It validates, builds the common query, saves only after a transaction-id
 * check, and the caller clears the screen on success. Update and update-print go through
 * UpdateProcess, which needs an edit id, a valid screen and an update reason before sending the
 * update batch.
 */
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using FI_TransDesigner.OtherWindows;

namespace PelbeRio.ShowRoom.SRSales
{
    public class AutoSR_VehicleGatePassUC : ShowRoomMasterTransaction
    {
        #region Fields
        /// <summary>
        /// Holds the gate pass design's functionality entries followed by any already held in
        /// _configData.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion
        public AutoSR_VehicleGatePassUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design object's entries come first and _configData's list is appended after
            // them. When _configData's list is null, nothing is appended.
            screenFunctionalityList = new AutoSR_VehicleGPDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None turns off Tab-key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                base.BaseTransaction_Loaded(sender, e);
            }
            catch
            {
                throw;
            }
        }

        public override bool ValidTransaction()
        {
            // The checks run in order and stop at the first failure: base rules, financial
            // accounts, inventory postings, pending set-off postings, then the due-balance prompt.
            // The user is therefore asked about a due only after every other check has passed.
            if (base.ValidTransaction())
                if ((_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)))
                    if ((_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)))
                        if ((_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)))
                            if ((WarnigmsgforDueCustomers()))
                                return true;

            return false;
        }

        /// <summary>
        /// Returns true without asking when the party balance is zero or negative. For a balance of
        /// 1500, the prompt shows '1500.00' with the party's account name, and the result is the
        /// user's choice: Yes gives true and No gives false.
        /// </summary>
        private bool WarnigmsgforDueCustomers()
        {
            decimal due = _configData._headerData.GetDecimalTValue(AutoSR_TransCols.PartyBalance.ToString());
            if (due > 0)
            {
                if (_msgh.MessageBox(MessageType.Prompt, "Party '" + _configData._headerData.GetCMDTValue(FCols.AccountsName.ToString()).Name + "' has some due '" + due.ToString("0.00") + "' are you sure want to save the Transaction?", "Yes", "No"))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded. The screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();//clear transaction
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // Builds the shared transaction query from _configData, FMData and
            // screenFunctionalityList, and returns whatever SaveMechanism returns for it.
            String query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// To save the prepared query
        /// </summary>
        /// <param name="query">prepared query</param>
        /// <param name="voucherMethod">0: Save, 1:Save and Print</param>
        /// <returns>null or error</returns>
        private string SaveMechanism(String query, int voucherMethod)
        {
            // When the transaction id fails this check, the method returns null, and SaveProcess
            // treats that as a failed save.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder rptQry = new StringBuilder();
                rptQry.AppendLine(query);
                //Execute procedure to save
                return new GetDataBaseResultHelper().TransactionSaveProcess(rptQry.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Only an empty string from SavingTransaction counts as success. Null (no save attempted)
        /// and any error text both show the error box and return false. A failed validation returns
        /// false without a message from this method.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string strError = string.Empty;

                strError = SavingTransaction(voucherMethod);
                if ((strError != null) && (string.IsNullOrEmpty(strError)))
                {
                    // Runs only after a successful save: updates RRP data from _configData, then
                    // shows the post-save message that matches voucherMethod.
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    //PopUp with error 
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            //Print the Transaction
            if ((SaveProcess(voucherMethod)) && (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo)))
            {
                LandevelTransPrintProcess fProcess = default(LandevelTransPrintProcess);
                fProcess.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper fHelp = default(FTransUpdateHelper);
            // Returns false without any message in any of these cases: no edit id is loaded,
            // validation fails, the pre-update check rejects the transaction, or the reason window
            // gives no reason above zero or empty comments.
            if ((_configData._editTransDetails._EditTransId > 0 && ValidTransaction()) && (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery)))
            {
                V2UpdateTransWindow uWin = fHelp.UpdateTransactionReasonProcess();
                if (uWin.Reason > 0 && !string.IsNullOrEmpty(uWin.Comments))
                {
                    StringBuilder rptQry = new StringBuilder();
                    // The stock-ledger delete for the edited id is placed before the prepared
                    // update query. One batch therefore removes the old stock rows and then
                    // applies the update.
                    rptQry.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    rptQry.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, this.screenFunctionalityList, this.FMData, uWin));

                    string output = new GetDataBaseResultHelper().TransactionUpdateProcess(rptQry.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // An empty output means the update succeeded. Any text is treated as an error.
                    if (string.IsNullOrEmpty(output))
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
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            //Print the Transaction
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fProcess = default(LandevelTransPrintProcess);
                fProcess.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] deleteAccInvTable = null;
            FTransDeleteHelper fdHelp = default(FTransDeleteHelper);

            // The delete window writes the chosen transaction id into _viewModel._transId through
            // the out argument. Only an id above zero goes on to DeleteMechanism, which receives
            // no extra tables and an empty extra query. Otherwise the method returns 0.
            V2DeleteTransWindow dWin = fdHelp.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder sb = new StringBuilder();
                return fdHelp.DeleteMechanism(this, deleteAccInvTable, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, sb.ToString(), dWin, showWindow);
            }
            return 0;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            // The base loads the transaction first. Pending set-off and authorize ids are filled
            // only when an edit id above zero was loaded.
            base.EditTransaction(showWindow);
            //Fill the pending set off and authorize details
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

    }
}
