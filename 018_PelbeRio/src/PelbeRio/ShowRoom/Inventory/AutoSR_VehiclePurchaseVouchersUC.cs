/*
 * Drives the vehicle purchase voucher screen on the shared show-room purchase base, with the same
 * flow as the opening-stock screen plus chassis-number detail rows. Saving writes the common
 * transaction, chassis details for the transaction id and the current-stock update in one batch.
 * Updating reverses stock, clears ledger and chassis-detail rows for the edited id, applies the
 * update, then writes chassis details and stock again. Save, print and update validate before any
 * query, and an empty database result means success.
 */
namespace PelbeRio.ShowRoom.Inventory
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;
    using PelbeRio.ShowRoom.SRDesigns;
    using PelbeRio.ShowRoom.SRHelper;
    using PelbeRio.ShowRoom.SRMasterTransaction;
    using BelveLin.Helpers;
    using CalroVio.Enums;
    using FI_SessionLib.Constants;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.OtherWindows;
    using FI_TransDesigner.TransData;

    public class AutoSR_VehiclePurchaseVouchersUC : ShowRoomPurchaseMasterTransaction
    {

        /// <summary>
        /// Built once in the constructor from the design class and the configuration; reused by
        /// validation, queries and delete.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AutoSR_VehiclePurchaseVouchersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Runs before the design class, so the IsOSSeries flag is already in header data.
            this.SetOSValue();
            this.screenFunctionalityList = new AutoSR_VehiclePVDesignUC(this, fmData).Functionality(this._configData);
            if (this._configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }
            // Turns off Tab key focus movement inside the tab control.
            KeyboardNavigation.SetTabNavigation(this._configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// The effective id is BaseMenuItemId when above zero, else MenuItemId; only the stock
        /// journal voucher id sets IsOSSeries true. The flag is rewritten on every call, and the
        /// method runs again after each successful save.
        /// </summary>
        private void SetOSValue()
        {
            int mType = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                mType = FMData.BaseMenuItemId;
            }

            if (mType.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.StockJournalVoucher)))
            {
                this._configData._headerData.AssignKeyValue(FCols.IsOSSeries.ToString(), true);
                return;
            }
            this._configData._headerData.AssignKeyValue(FCols.IsOSSeries.ToString(), false);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }

        /// <summary>
        /// Short-circuits on the first failing check; ImportChassisValidation runs only after all
        /// posting checks pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(this._configData, this.screenFunctionalityList))
                {
                    if (this._valHel.InventoryPostingsValidation(this._configData, this.screenFunctionalityList))
                    {
                        if (this._valHel.PendingSetoffPostingsValidation(this._configData, this.screenFunctionalityList))
                        {
                            if (new Auto_SR_Helper().ImportChassisValidation(this._configData))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 1 regardless of outcome; a successful save clears the screen and sets IsOSSeries
        /// again.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (this.SaveProcess(voucherMethod))
            {
                TransClearProcess();
                this.SetOSValue();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string queryCom = _viewModel.GetFTransCommonQuery(_configData, this.FMData, this.screenFunctionalityList);
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(queryCom);
                // Chassis details are written between the common query and the stock update, keyed
                // by the id checked just above.
                sb.AppendLine(this._asmcsh.PrepareChassisNoDetailsQuery(this._viewModel._transId, this._configData));
                sb.AppendLine(this._asmcsh.ASMFCurrentStockUpdationQuery(this._viewModel._transId));
                string res = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), this._viewModel._transId,
                                                                                  this.FMData.MenuItemId, voucherMethod);
                return res;
            }
            // Null signals a failed id check, which SaveProcess turns into an error message.
            return null;
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (this.ValidTransaction())
            {
                string qry = this.SavingTransaction(voucherMethod);
                // Success needs a result that is both non-null and empty; anything else shows the
                // error. Failed validation returns false silently.
                if ((qry != null) && (string.IsNullOrEmpty(qry)))
                {
                    this._viewModel.GetMsgAfterSaveForDontPrompt(this._configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only when the save succeeded and the id, series and number check passes, then
        /// clears; always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (this.SaveProcess(voucherMethod))
            {
                if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries,
                                                            this._viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(this.FMData, this._configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (this.UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Nothing reaches the database unless there is an edit id, the form validates, the
            // pre-update check passes, and the reason window returns a reason above zero with
            // comments.
            if ((this._configData._editTransDetails._EditTransId > 0) && this.ValidTransaction())
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, this._configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper uh = new FTransUpdateHelper();
                    V2UpdateTransWindow updateTranswindow = uh.UpdateTransactionReasonProcess();
                    if ((updateTranswindow.Reason > 0) && (!string.IsNullOrEmpty(updateTranswindow.Comments)))
                    {
                        // Batch order for the edited id: reverse current stock, drop stock-ledger
                        // rows, delete chassis-detail rows, run the update, re-insert chassis
                        // details from the current form, then rebuild current stock. Deleting the
                        // details first keeps the re-insert from adding a second set.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(this._asmcsh.ASMUpdateFcurrentStockQueryInDelete(this._configData._editTransDetails._EditTransId));
                        sb.AppendLine(this._asmcsh.DeletedAllRowsFromStockLedgerQuery(this._configData._editTransDetails._EditTransId));
                        sb.AppendLine("delete from dbo.FI_Trans_ASM_ChassisNoDetails where transid =" + this._configData._editTransDetails._EditTransId.ToString());
                        sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(this._configData,
                                                                                    this._configData._editTransDetails.
                                                                                        _EditTransId,
                                                                                    this.screenFunctionalityList, FMData,
                                                                                    updateTranswindow));
                        sb.AppendLine(this._asmcsh.PrepareChassisNoDetailsQuery(this._configData._editTransDetails._EditTransId, this._configData));
                        sb.AppendLine(this._asmcsh.ASMFCurrentStockUpdationQuery(this._configData._editTransDetails._EditTransId));
                        // An empty result from TransactionUpdateProcess means the batch succeeded.
                        if (
                            string.IsNullOrEmpty(
                                new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(),
                                                                                       this._configData._editTransDetails.
                                                                                           _EditTransId,
                                                                                       this.FMData.MenuItemId)))
                        {
                            this._viewModel.GetMsgAfterUpdate(this._configData, FMData);
                            return true;
                        }
                        else
                        {
                            this._msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Update, then print, then refresh; nothing prints if the update fails. Always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (this.UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(this.FMData, this._configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Always returns 0; the cancel outcome is not passed on.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            this.CancelTransactionProcess(this.screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            this.DeleteTransactionProcess(this.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete helper writes the chosen id into _viewModel._transId; when it is zero or
        /// below, nothing is deleted and 0 is returned. Otherwise the current-stock reversal for
        /// that id is handed to DeleteMechanism as extra SQL.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData>
                                                         screenFunctionalityList, bool showWindow)
        {
            string[] strArrayCheck = null;
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();

            V2DeleteTransWindow dtWin = deleteHelper.DeleteTransactionProcess(
                                                                              this._configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString())
                                                                                  .ToString(), this.FMData,
                                                                              out this._viewModel._transId,
                                                                              showWindow);
            if (this._viewModel._transId > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(this._asmcsh.ASMUpdateFcurrentStockQueryInDelete(this._viewModel._transId));
                return deleteHelper.DeleteMechanism(this, strArrayCheck, this._configData, this._viewModel._transId,
                                                    FMData, this._configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString())
                                                        .ToString(), screenFunctionalityList, sb.ToString(), dtWin,
                                                    showWindow);
            }
            return 0;
        }

        /// <summary>
        /// Once the base edit has loaded a transaction with an id above zero, pending ids for its
        /// header and body are filled.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                this._fdh.FillPendingIdForHeaderAndBody(this._configData, this.screenFunctionalityList, this._configData._editTransDetails._EditTransId);
            }
        }
    }
}
