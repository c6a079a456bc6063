/*
 * Drives the jobcard booking screen. The constructor merges designer-defined and configured screen
 * rules into screenFunctionalityList, and the validation, save, update, cancel and delete paths
 * all pass that list to shared helpers. Saving runs the general validations, then two database
 * checks: the jobcard number must be unused and the vehicle must have no other open jobcard. It
 * then builds one query from the screen data and submits it under the current transaction id,
 * treating an empty result string as success. Updating repeats validation and the vehicle check,
 * asks for a reason and submits an update query; the print variants print only after a successful
 * save or update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using BelveLin.Helpers;

namespace PelbeRio.Transactions
{
    public class Auto_JobcardBookingsUC : AutoMasterTransaction
    {
        /// <summary>
        /// Holds the designer rules first and the configured extra rules after them. It is built
        /// once in the constructor and reused by validation, query building, cancel, delete and
        /// edit.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_JobcardBookingsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            // The designer rules come first and the configured ones are appended, so a null
            // configured list just leaves the designer rules as they are.
            screenFunctionalityList = new Auto_JobcardBookingsDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key navigation within the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // The checks short-circuit in order: base checks, then financial account, inventory
            // and pending set-off postings. The first failure stops the rest from running.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fails when another jobcard for the selected vehicle is still open, meaning its TransId
        /// is not listed as a LinkedId in FLinkedData. The transaction being edited is excluded by
        /// id, so re-saving it does not clash with itself. Example: editing jobcard 100 for vehicle
        /// 42 while unlinked jobcard 95 also belongs to vehicle 42 makes the query select 1, which
        /// shows the stop message and returns false.
        /// </summary>
        private bool ValidVehicleValidation()
        {
            long vehId = _configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Id;
            string query = " if exists(\r\n" +
                "select a.TransId from dbo.FI_Trans_Auto_JobcardNo a\r\n" +
                "join dbo.FI_Trans_Auto_ServiceHeader b on a.TransId =b.TransId\r\n" +
                "where a.TransId not in (select LinkedId from dbo.FLinkedData )\r\n" +
                "and a.TransId !=" + _configData._editTransDetails._EditTransId + " --edited transId to be exemted\r\n" + 
                "and b.VehicleId in (" + vehId + ")) " +
                "select 1 else select 0";
            // The helper's result is compared as text, and anything other than "0" counts as a
            // clash.
            var isValid = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (isValid == "0")//query returns 0 meaning no dupes
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Stop, "this vehicle: " + _configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Name + "  Already JobCard Booked.");
            return false;
        }
        

        /// <summary>
        /// Passes only when a jobcard number is entered and no row in FI_Trans_Auto_JobcardNo
        /// already has it. An empty number returns false without any message. Single quotes are
        /// doubled so that a number such as A'1 stays inside the SQL string literal. Only
        /// SaveProcess calls this check.
        /// </summary>
        private bool JobCardNoValidation()
        {
            string jobnoString = _configData._headerData.GetStringTValue(AutoTransCols.JobcardNo.ToString());
            if (!string.IsNullOrEmpty(jobnoString))
            {
                string query = " if exists ( select JobcardNo " +
                   " from dbo.FI_Trans_Auto_JobcardNo where JobcardNo ='" + jobnoString.Replace("'", "''") + "')select 1 else select 0";
                var isValid = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (isValid == "0")//query returns 0 meaning no dupes
                {
                    return true;
                }
                _msgh.MessageBox(MessageType.Stop, "JobcardNo Already Exists Try Another JobcardNo.");
                return false;
            }
            else
            {
                return false;
            }
          
        }
        /// <summary>
        /// Returns 1 whether or not the save succeeded. The form is cleared only after a successful
        /// save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null without touching the database when CheckTransId rejects the current
        /// transaction id. Otherwise it returns the save helper's result string, which callers
        /// treat as success only when it is empty.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb_query = new StringBuilder();
                sb_query.AppendLine(query);
                string resultValues = new GetDataBaseResultHelper().TransactionSaveProcess(sb_query.ToString(),
                                     _viewModel._transId, FMData.MenuItemId, voucherMethod);
                return resultValues;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// General validation runs first, so the two database lookups happen only for otherwise
        /// valid data. A null result (transaction id rejected) and a non-empty result both end in
        /// the error message. Only an empty string updates RRP, shows the post-save message and
        /// returns true.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction() && JobCardNoValidation() && ValidVehicleValidation())
            {
                string saveTransExecute = string.Empty;
                saveTransExecute = SavingTransaction(voucherMethod);
                if (saveTransExecute != null && string.IsNullOrEmpty(saveTransExecute))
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


        /// <summary>
        /// Printing needs a successful save and a passing pre-print check on the voucher's id,
        /// series and number. The method returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod)
                && _viewModel.CheckTransIdBeforePrint(
                                                    _viewModel._transId,
                                                    _viewModel._voucherSeries,
                                                    _viewModel.voucherNo))
            {
                LandevelTransPrintProcess printMechanism = new LandevelTransPrintProcess();
                printMechanism.PrintTransactionProcess(FMData, _configData, 1); //1 Total Printing Copies
                base.TransClearProcess();
            }
            return true;
        }
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }
        /// <summary>
        /// Always returns 0, and the screen is refreshed only when the update succeeded.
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
        /// Runs only for an edited transaction (id above 0) that passes validation, the pre-update
        /// check on its category and the vehicle check; the jobcard number check is not repeated
        /// here. The user must then give a reason above 0 with non-empty comments, or the method
        /// returns false with no message. An empty result string from the update helper means
        /// success.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper uh = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0
                && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                                                                            _configData._editTransDetails.EditCatogery)
                                                                            && ValidVehicleValidation())
            {
                var reasonDetails = uh.UpdateTransactionReasonProcess();
                if (reasonDetails.Reason > 0 && !string.IsNullOrEmpty(reasonDetails.Comments))
                {
                    string updateProceesExecute = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId,
                                                                                                    screenFunctionalityList, FMData,
                                                                                                    reasonDetails);
                    string resultValue = new GetDataBaseResultHelper().TransactionUpdateProcess(updateProceesExecute, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(resultValue))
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

        /// <summary>
        /// Prints one copy only after a successful update, then refreshes.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printMechanism = new LandevelTransPrintProcess();
                printMechanism.PrintTransactionProcess(FMData, _configData, 1); //1 Total Printing Copies
                base.RefreshTransaction();
            }


            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // The cancel and delete helpers receive the same merged screen rules that are used at
            // save time.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }


        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only after the base has loaded an existing transaction, keyed
            // by its edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
