/*
 * Runs the vehicle proforma screen's save, print, update, delete and edit actions on top of
 * ShowRoomMasterTransaction. Before the design object builds screenFunctionalityList, the
 * constructor stores in the header whether the screen's effective menu item is the vehicle order
 * sheet. Save and print share SaveProcess: validate, build the common query, save only after a
 * transaction-id check, then clear on success. Update and update-print share UpdateProcess, which
 * needs an edit id, a valid screen and an update reason. Deletion is handed to the base class.
 */
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace PelbeRio.ShowRoom.SRSales
{
    public class AutoSR_VehicleProformaUC : ShowRoomMasterTransaction
    {
        #region Fields
        /// <summary>
        /// Holds the proforma design's functionality entries followed by any from _configData. It
        /// is passed to the validators, the query builders and the edit-fill helper.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion
        public AutoSR_VehicleProformaUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Writes IsOrderSheet into the header before the design object is created from
            // _configData.
            SetOSValue();
            screenFunctionalityList = new AutoSR_VPDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// A BaseMenuItemId above zero overrides MenuItemId, so a menu item whose base is the order
        /// sheet also gets IsOrderSheet set to true. With BaseMenuItemId 0, the screen's own
        /// MenuItemId is compared. The flag is always written, as either true or false.
        /// </summary>
        private void SetOSValue()
        {
            int munItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                munItemId = FMData.BaseMenuItemId;
            }
            if (munItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleOrderSheet)))
            {
                _configData._headerData.AssignKeyValue(FCols.IsOrderSheet.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.IsOrderSheet.ToString(), false);
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                base.BaseTransaction_Loaded(sender, e);
            }
            catch { throw; }
        }

        public override bool ValidTransaction()
        {
            // Stops at the first failing check: base rules, financial accounts, inventory
            // postings, then pending set-off postings. There is no due-balance prompt on this
            // screen.
            if (base.ValidTransaction())
                if ((_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)))
                    if ((_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)))
                        if ((_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)))
                            return true;

            return false;
        }

        /// <summary>
        /// Returns 1 either way. Only a successful save clears the screen.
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
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// To save the prepared query
        /// </summary>
        /// <param name="query">prepared query</param>
        /// <param name="voucherMethod">0: Save, 1:Save and Print</param>
        /// <returns>null or error</returns>
        private string SaveMechanism(string query, int voucherMethod)
        {
            // A failing id check returns null, which SaveProcess treats as a failed save.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder rptQry = new StringBuilder();
                rptQry.AppendLine(query);
                //Execute procedure to save
                return new GetDataBaseResultHelper().TransactionSaveProcess(rptQry.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string strError = string.Empty;

                strError = SavingTransaction(voucherMethod);
                // Only an empty string counts as success. Null and error text both reach the error
                // box.
                if ((strError != null) && (string.IsNullOrEmpty(strError)))
                {
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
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
            // Any failed condition here, or a missing reason or empty comments, returns false
            // without a message.
            if ((_configData._editTransDetails._EditTransId > 0 && ValidTransaction()) && (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery)))
            {
                V2UpdateTransWindow uWin = fHelp.UpdateTransactionReasonProcess();
                if (uWin.Reason > 0 && !string.IsNullOrEmpty(uWin.Comments))
                {
                    // No stock-ledger delete is placed before this query; only the prepared update
                    // query is sent.
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, this.screenFunctionalityList, this.FMData, uWin);
                    string output = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Empty output means success. Any text shows the error box.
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
            // Calls the base class's delete process directly with this screen's functionality
            // list. Its result is ignored and 0 is returned.
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            // The base loads the transaction first. Pending set-off and authorize ids are filled
            // only for an edit id above zero.
            base.EditTransaction(showWindow);
            //Fill the pending set off and authorize details
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
