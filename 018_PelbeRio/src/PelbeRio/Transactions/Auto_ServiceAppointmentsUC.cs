/*
 * Runs the service appointment entry screen on the shared AutoMasterTransaction flow. The
 * constructor builds the combined functionality list used by every save, update, cancel and delete
 * helper. Each Loaded event also calls GetTodaysServiceAppointments after the base handler.
 * Validation adds a database check that the chosen vehicle has no other open appointment. Editing
 * is refused when the transaction already appears in the appointment close table. A successful
 * save shows the after-save message, without the UpdateRRP call made by the receive and estimation
 * screens.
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
    public partial class Auto_ServiceAppointmentsUC
    {
        #region Private Variables
        /// <summary>
        /// The design class's functionality rules plus any configured ones. This list is passed
        /// unchanged to all the helpers.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion
    }

    /// <summary>
    /// Auto_ServiceAppointmentsUC
    /// </summary>
    public partial class Auto_ServiceAppointmentsUC : AutoMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Auto_ServiceAppointmentsUC
        /// </summary>
        public Auto_ServiceAppointmentsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design rules come first and configured entries are appended; a null configured list
            // is skipped.
            screenFunctionalityList = new Auto_ServiceAppointmentsDesignUC(this).Functionality(_configData);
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
            // Runs after the base load handler on every Loaded event.
            this.GetTodaysServiceAppointments();
        }
        #endregion

        #region Validation
        public override bool ValidTransaction()
        {
            // ValidationForValidVehicle runs last, so its database query runs only after all the
            // shared checks pass.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                ValidationForValidVehicle())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A vehicle id of zero or less passes without a query. Otherwise the batch returns 1 when
        /// another service header exists for the same vehicle on a ServiceAppointments voucher and
        /// has no close row with AppointmentClose = 1. Only a result of "0" passes. Example:
        /// editing transaction 50 for vehicle 7 excludes 50 itself, so only other open appointments
        /// for vehicle 7 block the save.
        /// </summary>
        private bool ValidationForValidVehicle()
        {
            long vehicleId = _configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Id;
            if (vehicleId > 0)
            {
                // Both ids are put into the batch as numbers, and the menu item enum is converted
                // to its int value. The two branches differ only in that the edit branch excludes
                // @editTransid.
                string query = @"declare @editTransid bigint set @editTransid=" + _configData._editTransDetails._EditTransId.ToString() + @"
declare @vehicleId bigint set @vehicleId=" + vehicleId.ToString() + @"
if(@editTransid>0)
begin
 if exists(select VehicleId from dbo.FI_Trans_Auto_ServiceHeader a
join dbo.Voucher v on v.TransId =a.TransId
where VehicleId= @vehicleId
and a.TransId not in(select SATransId from dbo.FI_Trans_Auto_ServiceAppoinmentClose where AppointmentClose =1)
and a.TransId!=@editTransid
and v.MenuItemId in(select Menuitemid from dbo.GetMultiMenuItemIds('" + Convert.ToInt32(CalroVio.Enums.MenuItemId.ServiceAppointments).ToString() + @"')))
select 1
else 
select 0
end
else if(@editTransid=0)
begin
if exists(select VehicleId from dbo.FI_Trans_Auto_ServiceHeader a
join dbo.Voucher v on v.TransId =a.TransId
where VehicleId= @vehicleId
and a.TransId not in(select SATransId from dbo.FI_Trans_Auto_ServiceAppoinmentClose where AppointmentClose =1)
and v.MenuItemId in(select Menuitemid from dbo.GetMultiMenuItemIds('" + Convert.ToInt32(CalroVio.Enums.MenuItemId.ServiceAppointments).ToString() + @"')))
select 1
else 
select 0
end
";
                // Any result other than "0" is treated as the vehicle already being booked.
                if (new GetDataBaseResultHelper().GetResultFromDB(query) == "0")
                {
                    return true;
                }
                else
                {
                    // The message uses the vehicle's Name from the same header value that supplied
                    // the id.
                    _msgh.MessageBox(MessageType.InformationMessage, "This Vehicle No :" + _configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Name +
                        " Already Appointed (or) Booked");
                    return false;
                }
            }
            return true;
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

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var rslt = string.Empty;
                rslt = SavingTransaction(voucherMethod);
                // Success is only the empty string. A null from a rejected id or any error text
                // falls into the error message.
                if (rslt != null && string.IsNullOrEmpty(rslt))
                {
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
        /// Prints only after a successful save that CheckTransIdBeforePrint also accepts, then
        /// clears the form. Returns true in every case.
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
        /// Requires an edit id above zero, passing validation, which includes the vehicle query,
        /// and CheckTransactionBeforeUpdate, in that order. It then asks for a reason. A zero
        /// reason or empty comments ends the update with false.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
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
        /// Prints after a successful update, without the CheckTransIdBeforePrint step, then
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
        /// Cancel and delete pass the combined functionality list to the base processes and return
        /// 0.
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
        #endregion

        #region Edit
        /// <summary>
        /// Returns false for ids of zero or below without querying. It also returns false, with a
        /// message, when the id appears as any SATransId in the close table, whatever the
        /// AppointmentClose value. That is broader than the vehicle check, which only counts rows
        /// with AppointmentClose = 1.
        /// </summary>
        private bool EditTransValidationForSA(long editTransId)
        {
            if (editTransId > 0)
            {
                string query = @"  If exists (select SATransId from FI_Trans_Auto_ServiceAppoinmentClose sc 
where sc.SATransId  = " + editTransId.ToString() + @") 
select 1 else select 0
";
                if (new GetDataBaseResultHelper().GetResultFromDB(query) == "1")
                {
                    _msgh.MessageBox(MessageType.InformationMessage, "Transaction can not be edited" + Environment.NewLine +
                        " because appointment was updated or cancelled.");
                    return false;
                }
                return true;
            }
            return false;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            // The base check runs first; the close-table query runs only if the base check passes.
            if (base.ValidateEditTranaction(editTransId) && EditTransValidationForSA(editTransId))
            {
                return true;
            }
            return false;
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
