/*
 * Drives a transaction screen that posts stock and, on update, rewrites that transaction's stock
 * ledger rows, on top of the purchase transaction base. A save runs ValidTransaction, then
 * SavingTransaction, which settles the IsZRASmartInvoice header flag, builds the common query and,
 * when _isEFRIS is set, runs the URA saving step, and then SaveMechanism, which checks the trans
 * id and runs ZRAExcessProcess before the database save. Update, print, cancel, delete and edit
 * follow their own paths. All of them share screenFunctionalityList, so it must be filled in the
 * constructor before any of them runs.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;
using System.Data.SqlClient;
using System.Text;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.OtherWindows;

namespace SyvoDex.Transactions
{
    public class AccERPOpeningStockUC : AccERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Functionality rows for this screen, built once in the constructor and handed to every
        /// validation, query, update, cancel, delete and edit helper.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        #region AccERPOpeningStockUC - Constructor
        /// <summary>
        /// A menu item whose BaseMenuItemId is above zero takes the base item's design, so copies
        /// of the screen share one functionality list; e.g. MenuItemId 540 with BaseMenuItemId 120
        /// loads the design of 120.
        /// </summary>
        public AccERPOpeningStockUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            var menuId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                menuId = fmData.BaseMenuItemId;
            }
            // The rows from OSDesign come first and the config's own functionality rows are
            // appended after them; a null config list adds nothing.
            screenFunctionalityList = new OSDesign(this, menuId).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Keyboard tab navigation is switched off inside the config's tab control, so Tab does
            // not move focus through it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion AccERPOpeningStockUC - Constructor

        #region LoadedEvent
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion LoadedEvent

        #region MenuItemId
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
        #endregion MenuItemId

        #region Validation
        /// <summary>
        /// The base checks run first, then financial accounts, inventory postings and pending
        /// set-off postings in that order; each runs only when the one before it passed, so the
        /// first failure stops the rest.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Validation

        #region scenario one - Save only
        /// <summary>
        /// The form is cleared only when SaveProcess reports success, so on failure the entered
        /// values stay on screen for correction.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// Returns the save helper's error text, where empty means saved, or null when the URA
        /// step, the trans id check or ZRAExcessProcess stops the save. IsZRASmartInvoice is
        /// touched only when ZRASmartInvoiceValidation passes, and it is cleared when
        /// UploadDirectSmartInvoice is off or the user answers No.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    // With the prompt disabled the user is not asked, and the flag keeps its value
                    // unless there is no internet connection.
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice(); ;

                    }
                    else if (_msgh.MessageBox(MessageType.YesNo, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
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
            // The query string is built before the URA step runs, so that step cannot change what
            // is saved.
            string query = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this.screenFunctionalityList);
            if (this._isEFRIS)
            {
                // With _isEFRIS set, a failing URASavingProcess returns null and nothing is
                // written to the database.
                if (new EFRIS_SavingHelper().URASavingProcess(this._viewModel._transId, this._configData, "OS"))
                    return SaveMechanism(query, voucherMethod);
                else
                    return null;
            }
            else
                return SaveMechanism(query, voucherMethod);
        }
        /// <summary>
        /// Returns null when CheckTransId rejects the current trans id or ZRAExcessProcess returns
        /// false. Otherwise it returns the result of TransactionSaveProcess, which gets the query,
        /// the trans id, this screen's own MenuItemId and the voucher method.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(query);
                // ZRAExcessProcess runs before the database save, so a refused stock adjustment
                // blocks the save.
                if (ZRAExcessProcess())
                    return new GetDataBaseResultHelper().TransactionSaveProcess(stringBuilder.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Only ever clears the flag, and only when there is no internet connection; when online,
        /// the flag keeps whatever value it already has.
        /// </summary>
        private void AssignIsZRASmartInvoice()
        {
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }

        /// <summary>
        /// Returns false only when an online stock adjustment fails for this screen's menu id,
        /// resolved through BaseMenuItemId as in the constructor. When the flag is set but there is
        /// no connection, the flag is cleared and the save goes on. Every other path returns true.
        /// </summary>
        private bool ZRAExcessProcess()
        {
            var menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                menuItemId = this.FMData.BaseMenuItemId;
            if (menuItemId == System.Convert.ToInt32(CalroVio.Enums.MenuItemId.AccERPOpeningStockUC))
            {
                if (new ZRAHelper().ZRASmartInvoiceValidation() && _configData._headerData.GetBooleanTValue("IsZRASmartInvoice"))
                {
                    if (new ZRACommonHelper().IsConnectedToInternet())
                    {
                        if (_configData._headerData.GetBooleanTValue("IsZRASmartInvoice"))
                        {
                            // The adjustment's result becomes this method's result, so a failure
                            // here stops SaveMechanism before TransactionSaveProcess runs.
                            return new ZRACommonHelper().ZRAStockAdjustmentProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "06", 1);
                        }
                    }
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }
            return true;

        }

        /// <summary>
        /// Success needs err to be exactly the empty string. A null from a stopped save and a
        /// non-empty error both fall through to the alert. A failed ValidTransaction returns false
        /// without this alert.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string err = string.Empty;
                err = SavingTransaction(voucherMethod);
                if (err != null && string.IsNullOrEmpty(err))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, this.FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Alert, "Please check the entered values.");
            }
            return false;
        }
        #endregion scenario one - Save only

        #region scenario two - save and print
        /// <summary>
        /// Printing happens only after a successful save and a passing CheckTransIdBeforePrint. The
        /// form is cleared after printing, so a failed check leaves the saved voucher on screen.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                    print.PrintTransactionProcess(this.FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }
        #endregion scenario two - save and print 

        #region Update
        /// <summary>
        /// The screen is refreshed only when UpdateProcess succeeds.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        #region UpdateProcess
        /// <summary>
        /// Returns false without any message when no transaction is being edited, validation fails,
        /// CheckTransactionBeforeUpdate refuses, or the reason window closes without a reason above
        /// zero and non-empty comments.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                    V2UpdateTransWindow updtWin = updateHelper.UpdateTransactionReasonProcess();
                    if (updtWin.Reason > 0 && !string.IsNullOrEmpty(updtWin.Comments))
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        // The edited transaction's old stock ledger rows are deleted first, ahead
                        // of the update query in the same batch, and the whole text goes to
                        // TransactionUpdateProcess as one update.
                        stringBuilder.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                        stringBuilder.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, this.FMData, updtWin));
                        string err = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(stringBuilder.ToString(), _configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                        // Here both an empty and a null error count as success, unlike the save
                        // path, where null means the save was stopped.
                        if (string.IsNullOrEmpty(err))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, this.FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Alert, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        #endregion UpdateProcess
        #endregion Update

        #region UpdateAndPrintProcess - Update
        /// <summary>
        /// Prints only when UpdateProcess succeeded and the edited transaction still passes
        /// CheckTransactionBeforeUpdate, then refreshes; a failed update neither prints nor
        /// refreshes.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                print.PrintTransactionProcess(this.FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        #endregion UpdateAndPrintProcess - Update

        #region Cancel
        /// <summary>
        /// Cancel and delete both hand the screen functionality list to the matching base process.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion Cancel

        #region Delete
        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion Delete

        #region EditTransaction
        /// <summary>
        /// After the base loads the transaction, pending ids are filled into the header and body,
        /// but only when a transaction id above zero was loaded.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion EditTransaction
    }
}
