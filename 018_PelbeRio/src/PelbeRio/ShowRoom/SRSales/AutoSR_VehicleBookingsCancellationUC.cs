/*
 * Handles saving, printing, updating, deleting and editing for one showroom sales transaction
 * screen, on top of ShowRoomMasterTransaction. The constructor sets the stock-release header flag
 * and then builds screenFunctionalityList from AutoSR_VBCDesignUC plus any list the config already
 * holds. Every validation, query, delete and edit-fill call receives that list. Saving and
 * printing both go through SaveProcess, which validates, asks the view model for the save query
 * and treats an empty string from GetDataBaseResultHelper as success. Updating and update-printing
 * go through UpdateProcess, which needs an edit id above zero, a passing pre-update check and a
 * reason with comments. Validation here also adds a pending balance quantity check against the
 * vehicle bookings menu item.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;

using CalroVio;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using PelbeRio.ShowRoom.SRMasterTransaction;
using System.Text;
using CalroVio.Enums;
namespace PelbeRio.ShowRoom.SRSales
{
    public class AutoSR_VehicleBookingsCancellationUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Functionality rows for this screen, built once in the constructor. They are passed to
        /// validation, query building, delete and edit filling, so they must be set before any of
        /// those run.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// SetOSValue writes the header flag before the design class builds the list. The config's
        /// own rows are appended after the design rows, so they come last. Tab navigation on the
        /// config's tab control is then switched off.
        /// </summary>
        public AutoSR_VehicleBookingsCancellationUC(LandevelMenuItemData fmData) : base (fmData)
        {
            FMData = fmData;

            SetOSValue();
            screenFunctionalityList = new AutoSR_VBCDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// Compares BaseMenuItemId when it is above zero, otherwise MenuItemId. For example,
        /// MenuItemId 50 with BaseMenuItemId 0 compares 50, while BaseMenuItemId 7 would compare 7
        /// instead. ShowRoomStockRelease is set to true only on a match with the own-stock tax
        /// invoice item, and to false otherwise.
        /// </summary>
        private void SetOSValue()
        {
            int itemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                itemId = FMData.BaseMenuItemId;
            }
            if (itemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.AutoSR_Sales_OwnStock_TaxInvoice)))
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.ShowRoomStockRelease.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.ShowRoomStockRelease.ToString(), false);
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #region virtual methods define here
        #region Save Transaction
        /// <summary>
        /// The checks run in order and stop at the first failure: base, financial accounts,
        /// inventory postings, pending set-off postings, then pending balance quantity measured
        /// against the vehicle bookings menu item. The method returns true only when all five pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                        {
                            if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.AutoSR_Sales_VehicleBookings)))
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
        /// Clears the screen only after a successful save, and returns GWindowId in both cases.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return GWindowId;
        }
        /// <summary>
        /// Builds the common transaction query from the config, the menu data and the functionality
        /// list, then hands it to SaveMechanism, whose string is passed back unchanged.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism( query, voucherMethod);
        }

        /// <summary>
        /// Returns null when CheckTransId rejects the view model's current _transId, and
        /// SaveProcess treats that as a failure. Otherwise the query is saved under that id, the
        /// menu item id and the voucher method, and the helper's string is returned; an empty
        /// string means success.
        /// </summary>
        private string SaveMechanism( string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder Query = new StringBuilder();
                Query.AppendLine(query);
                string result = new GetDataBaseResultHelper().TransactionSaveProcess(Query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(result);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Returns false with no message here when validation fails. After saving, only a non-null
        /// empty result counts as success; it runs UpdateRRP and then the after-save message. A
        /// null or non-empty result shows the warning and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);
                if (result != null)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.UpdateRRP(_configData);
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                }
                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }
        #endregion

        #region Print Transaction
        /// <summary>
        /// Prints only when the save succeeds and CheckTransIdBeforePrint accepts the id, the
        /// series and the voucher number, and then clears the screen. Every path returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess PrintProcess = new LandevelTransPrintProcess();
                    PrintProcess.PrintTransactionProcess(FMData, _configData, GWindowId);
                    TransClearProcess();
                }
            }

            return true;
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }
        #endregion

        #region Update Transaction
        /// <summary>
        /// Refreshes the screen only after a successful update, and returns 0 in every case.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, validation runs only once an edit id above zero
        /// exists. The reason window must then return a Reason above zero and non-empty Comments. A
        /// non-empty database result shows the warning. Failing any earlier step returns false
        /// without a message from this method.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess editProcess = new LandevelTransEditProcess();
                if (editProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper edithelper = new FTransUpdateHelper();
                    V2UpdateTransWindow window = edithelper.UpdateTransactionReasonProcess();
                    if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                    {
                        string query = editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window);
                        string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints after a successful update and then refreshes, as UpdateTransaction does, rather
        /// than clearing. It always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess PrintProcess = new LandevelTransPrintProcess();
                PrintProcess.PrintTransactionProcess(FMData, _configData, GWindowId);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Delete Transaction
        /// <summary>
        /// Hands the functionality list to the base delete process, ignores its result and returns
        /// 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Edit / Find Selected Transaction
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }
        /// <summary>
        /// Runs the base edit first. The pending-id fill for header and body then runs only when
        /// that left an edit id above zero.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // for fill IDS 

                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

            }
        }
        #endregion
        #endregion
    }
}
