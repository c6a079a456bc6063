/*
 * Runs the purchase voucher screen: it loads the screen's functionality rows, then validates,
 * saves, prints, updates, cancels, deletes and edits vouchers through the base transaction class.
 * A save goes through ValidTransaction, then SavingTransaction, then SaveMechanism and the
 * post-save steps in SaveProcess. SavingTransaction sets the IsZRASmartInvoice flag on the header
 * data. ZRAPurchaseVoucherProcess and ZRASaveStockItemAndMasterProcess read that flag later in the
 * same save, so the order of these calls matters. Print and update paths reuse the save or update
 * process and then clear or refresh the form.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace SyvoDex.Transactions
{
    public class AccERPPurchaseVouchersUC : AccERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Functionality rows from the PVDesign designer, followed by any extra rows from the
        /// config. The same list is passed to validation, query building, update, cancel, delete
        /// and edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public AccERPPurchaseVouchersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            // The designer rows come first and the config rows are appended after them. When the
            // config list is null, only the designer rows are used.
            screenFunctionalityList = new PVDesign(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Setting KeyboardNavigationMode.None stops the Tab key from moving focus between
            // elements inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Loading

        /// <summary>
        /// Base transaction loaded event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            // _mId stays 0 unless the base menu item id (checked only when positive) or the menu
            // item id equals RRP. For example, when MenuItemId equals RRP, _mId becomes RRP and
            // the product or alias field is not focused.
            int _mId = 0;
            if (FMData.BaseMenuItemId > 0 && FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RRP)))
            {
                _mId = Convert.ToInt32(CalroVio.Enums.MenuItemId.RRP);
            }
            else if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.RRP)))
            {
                _mId = Convert.ToInt32(CalroVio.Enums.MenuItemId.RRP);
            }

            if (_mId == 0)
            {
                new AccERPTransHelper().ProductOrAliasFocus(_configData);
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Validates the transaction
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // The base checks run first, and the screen-specific checks then run in order with
            // short-circuiting. If the RRP price list check fails, the account, inventory, pending
            // quantity and setoff checks never run.
            if (base.ValidTransaction())
            {
                if (_viewModel.RRPPriceListValidation(_configData) &&
                    _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.RRP)) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Save transaction
        /// <summary>
        /// Save the transaction
        /// 1 - for Save
        /// 2 - for Print
        /// 3 - for UpdatePrint
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whatever the outcome; the form is cleared only when SaveProcess reports
            // success.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Assigns Z R A smart invoice
        /// </summary>
        private void AssignIsZRASmartInvoice()
        {
            // This only clears the flag when there is no internet connection. When online, the
            // header keeps whatever flag value it already holds.
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }

        /// <summary>
        /// Saving transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The flag is decided only when ZRASmartInvoiceValidation passes. If direct upload is
            // on and the prompt is disabled, the flag survives only if online. If the prompt is
            // shown, answering No sets the flag to false. If direct upload is off, the flag is set
            // to false.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        if (_msgh.MessageBox(MessageType.YesNo, $"Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                        {
                            AssignIsZRASmartInvoice();
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                        }
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }

            // The query is built once for both paths. On the EFRIS path, a false result from
            // URASavingProcess returns null, and SaveProcess treats null as a failed save.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_isEFRIS)
            {
                if (new EFRIS_SavingHelper().URASavingProcess(_viewModel._transId, _configData, "PV"))
                {
                    return SaveMechanism(query, voucherMethod);
                }
                return null;
            }
            else
            {
                return SaveMechanism(query, voucherMethod);
            }
        }

        /// <summary>
        /// Saves the mechanism
        /// </summary>
        /// <param name="query"></param>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        string SaveMechanism(string query, int voucherMethod)
        {
            // Returns null when the transaction id check fails or the ZRA purchase step refuses.
            // Otherwise it returns the database helper's result, where an empty string means
            // success to SaveProcess.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                if (ZRAPurchaseVoucherProcess())
                {
                    string ret = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                    // The stock item and master step runs only after a save that returned an empty
                    // result. That step acts only if the smart invoice flag is still true.
                    if (string.IsNullOrEmpty(ret))
                    {
                        ZRASaveStockItemAndMasterProcess();
                    }
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Z R A purchase and setoff voucher process
        /// </summary>
        /// <returns></returns>
        private bool ZRAPurchaseVoucherProcess()
        {
            // Returns false only when the user declines to save without a party TPIN. When offline
            // or when the flag is false, the flag is cleared and true is returned, so the save
            // goes ahead without the smart invoice. When online with the flag set, the result of
            // ZRAPurchaseOrReturnProcess decides. When the validation does not apply, true is
            // returned.
            if (new TellaDex.Helpers.ZRAHelper().ZRASmartInvoiceValidation())
            {
                if (ValidatePartyTPIN())
                {
                    if (new ZRACommonHelper().IsConnectedToInternet())
                    {
                        if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                        {
                            return new ZRACommonHelper().ZRAPurchaseOrReturnProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "P", 1);
                        }
                    }
                    // Reached when offline or when the flag is already false. Clearing the flag
                    // here also makes ZRASaveStockItemAndMasterProcess skip its work after the
                    // save.
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Z R a save stock item and master process
        /// </summary>
        private void ZRASaveStockItemAndMasterProcess()
        {
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
            {
                new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, 
                    _viewModel.voucherNo, "P", "02", 1);
            }
        }

        /// <summary>
        /// Validate party T P I N
        /// </summary>
        /// <returns></returns>
        private bool ValidatePartyTPIN()
        {
            // A null or empty TIN triggers a confirmation prompt: Yes lets the save continue and
            // No stops it. A TIN that is present passes without a prompt.
            if (string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.B2BPartyTINNo.ToString())))
            {
                if (_msgh.MessageBox(MessageType.YesNo, $"Are you sure, want to save transaction without Party TPIN?", "Yes", "No"))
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

        /// <summary>
        /// Save process
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string query = string.Empty;
                query = SavingTransaction(voucherMethod);
                // Only an empty, non-null string counts as success. A null result from the EFRIS,
                // transaction id or ZRA paths, or any non-empty result, leads to the error
                // message.
                if (query != null && string.IsNullOrEmpty(query))
                {
                    // RRP updates and the after-save message run only after a successful save.
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// Prints the transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs both a successful save and a passing CheckTransIdBeforePrint. The
            // method returns true either way.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    //Added purchase show gst
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                    // The HSN tax summary is filled into the config data just before this print
                    // call, and the form is cleared only after printing.
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Update transaction
        /// <summary>
        /// Update the transaction
        /// </summary>
        /// <returns></returns>
        public override int UpdateTransaction()
        {
            // Returns 0 whatever the outcome; the screen is refreshed only when the update
            // succeeds.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Update process
        /// </summary>
        /// <returns></returns>
        private bool UpdateProcess()
        {
            // An update needs an edit transaction id above 0, a passing validation and a passing
            // pre-update check. It also needs a reason window result with Reason above 0 and
            // non-empty comments. If any of these fails, the method returns false without an error
            // message.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery) == true)
                    {
                        FTransUpdateHelper ftuh = new FTransUpdateHelper();
                        V2UpdateTransWindow utw = ftuh.UpdateTransactionReasonProcess();
                        if (utw.Reason > 0 && !string.IsNullOrEmpty(utw.Comments))
                        {
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();
                            // The statement that deletes the edited transaction's stock ledger
                            // rows comes first in the batch. The prepared update query follows,
                            // and both are sent together to TransactionUpdateProcess.
                            sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));

                            sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, utw));
                            var ret = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // As with saving, an empty result means success; any other result
                            // shows the error message and returns false.
                            if (string.IsNullOrEmpty(ret))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Update the print transaction
        /// </summary>
        /// <returns></returns>
        public override int UpdatePrintTransaction()
        {
            // Tax summary, printing and refresh happen only after a successful update. The method
            // returns 0 either way.
            if (UpdateProcess())
            {
                //Added purchase show gst
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel transaction
        /// <summary>
        /// Cancel transaction
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // Delegates to the base cancel process with this screen's functionality list and
            // always returns 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Delete transaction
        /// <summary>
        /// Delete the transaction
        /// </summary>
        /// <returns></returns>
        public override int DeleteTransaction(bool showWindow)
        {
            // Delegates to the base delete process with this screen's functionality list and
            // always returns 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Edit transaction
        /// <summary>
        /// Edit transaction
        /// </summary>
        /// <param name="showWindow"></param>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled for the header and body only when the base edit left an edit
            // transaction id above 0.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
