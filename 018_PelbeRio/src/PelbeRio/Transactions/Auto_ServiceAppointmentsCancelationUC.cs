/*
 * Runs a screen that cancels or reschedules a service appointment, using the same
 * AutoMasterTransaction flow as the other screens. The constructor builds the combined
 * functionality list, and the save, update, cancel and delete calls pass it to shared helpers.
 * Besides the shared validators, validation requires the header either to mark the appointment
 * cancelled or to change its date or time. Save and update treat an empty result string as
 * success, and printing follows only a successful save or update. Editing an existing transaction
 * also reloads vehicle details.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace PelbeRio.Transactions
{

    /// <summary>
    /// Auto_ServiceAppointmentsCancelationUC
    /// </summary>
    public partial class Auto_ServiceAppointmentsCancelationUC : AutoMasterTransaction
    {
        #region Private Variables
        /// <summary>
        /// The design class's functionality rules plus any configured ones. This list is passed to
        /// every validation, save, update, cancel, delete and edit-fill helper.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion

        #region Constructor

        /// <summary>
        /// Auto_ServiceAppointmentsCancelationUC
        /// </summary>
        public Auto_ServiceAppointmentsCancelationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design rules come first and the configured entries are appended after them; a null
            // configured list is skipped.
            screenFunctionalityList = new Auto_ServiceAppointmentsCancellationDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Validation
        public override bool ValidTransaction()
        {
            // DoHeaderTransactionValidationForSAC runs last, so its message appears only after all
            // the shared checks pass.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && DoHeaderTransactionValidationForSAC())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts the header in two cases. The first is when the cancel flag is set. The second is
        /// when the AppointmentDateS date differs from AppointmentDate and is today or later, or
        /// when the two time strings differ. Example: stored date day 10, new date day 12, run on
        /// day 11 with the same times gives true; run on day 13 it shows the message unless the
        /// times differ.
        /// </summary>
        private bool DoHeaderTransactionValidationForSAC()
        {
            bool ret = false;
            // Read once, so every comparison in this method uses the same current date.
            DateTime date = DateTime.Now;
            DateTime apDate = _configData._headerData.GetDateTimeTValue(AutoTransCols.AppointmentDate.ToString());
            string apTime = _configData._headerData.GetStringTValue(AutoTransCols.AppointmentTime.ToString());
            // Times are compared as strings, so any difference in the text counts as a change.
            string sacApTime = _configData._headerData.GetStringTValue(AutoTransCols.SACAppointmentTime.ToString());
            // The cancel flag is checked first, so a cancellation is accepted even when the date
            // and time are unchanged.
            if (_configData._headerData.GetBooleanTValue(AutoTransCols.AppointmentCancel.ToString()))
            {
                // Cancel
                ret = true;
            }
            else if ((_configData._headerData.GetDateTimeTValue(FCols.AppointmentDateS.ToString()).Date != apDate && (date.Date <= _configData._headerData.GetDateTimeTValue(FCols.AppointmentDateS.ToString()).Date))
                || apTime != sacApTime)
            {
                // Modify
                ret = true;
            }
            else
            {
                _msgh.MessageBox(MessageType.InformationMessage, "Please Change the Appointment Date (or) Appointment Time.");
                return false;
            }
            return ret;
        }

        #endregion

        #region Save
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }
        /// <summary>
        /// Returns null without calling the database when CheckTransId rejects the id. Otherwise it
        /// returns the helper's result, where an empty string means success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId((_viewModel._transId)))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                var rslt = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId,
                  FMData.MenuItemId, voucherMethod);
                return rslt;
            }
            return null;
        }

        /// <summary>
        /// Only an empty result counts as success. Any other result, including the null from a
        /// rejected transaction id, shows the error message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var rslt = string.Empty;
                rslt = SavingTransaction(voucherMethod);
                if (rslt != null && string.IsNullOrEmpty(rslt))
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
        #endregion

        #region Printing
        /// <summary>
        /// Prints only after a successful save, and only if CheckTransIdBeforePrint accepts the
        /// saved id, series and number. The form is then cleared. Returns true either way.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // Printing
                    LandevelTransPrintProcess fPrintPro = new LandevelTransPrintProcess();
                    fPrintPro.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Update
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs an edit id above zero, passing validation and CheckTransactionBeforeUpdate, in
        /// that order. It then asks the user for a reason. A zero reason or empty comments stops
        /// the update silently.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fUp = new FTransUpdateHelper();
                V2UpdateTransWindow updateReason = fUp.UpdateTransactionReasonProcess();
                if (updateReason.Reason > 0 && !string.IsNullOrEmpty(updateReason.Comments))
                {
                    var query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason);
                    var rslt = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId,
                        FMData.MenuItemId);
                    // A null or empty result from the update helper means success.
                    if (string.IsNullOrEmpty(rslt))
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
        /// Prints after a successful update without the id check used by PrintTransaction, then
        /// refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fPrintPro = new LandevelTransPrintProcess();
                fPrintPro.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel-Delete
        /// <summary>
        /// Both cancel and delete hand the combined functionality list to the base process and
        /// return 0.
        /// </summary>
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
        /// <summary>
        /// After the base edit, and only for an edit id above zero, pending ids are filled and then
        /// GetVehicelDetials runs.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                                             _configData._editTransDetails._EditTransId);
                this.GetVehicelDetials();
            }

        }
        #endregion
    }
}
