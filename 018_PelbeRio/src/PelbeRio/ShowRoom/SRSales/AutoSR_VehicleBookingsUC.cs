/*
 * Drives one showroom sales transaction screen through save, print, update, delete and edit,
 * building on ShowRoomMasterTransaction. The constructor fixes the stock-release header flag and
 * builds screenFunctionalityList from AutoSR_VBDesignUC, adding any rows the config already
 * carries. Every later call hands that list on. SaveTransaction and PrintTransaction share
 * SaveProcess, where validation, the view model's save query and GetDataBaseResultHelper run in
 * sequence and an empty result string marks success. UpdateTransaction and UpdatePrintTransaction
 * share UpdateProcess, which needs an edit id, a pre-update check and a reason with comments
 * before any query is sent.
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
    public class AutoSR_VehicleBookingsUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Filled once by the constructor and reused by validation, query building, delete and edit
        /// filling, so it must exist before any of those are called.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// The header flag is set before the design class returns its list. Rows already on the
        /// config are appended after the design rows. Tab navigation on the config's tab control is
        /// disabled last.
        /// </summary>
        public AutoSR_VehicleBookingsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            SetOSValue();
            screenFunctionalityList = new AutoSR_VBDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// BaseMenuItemId wins when it is above zero; for example, MenuItemId 40 with
        /// BaseMenuItemId 12 compares 12. ShowRoomStockRelease becomes true only when the compared
        /// id equals the own-stock tax invoice item, and false otherwise.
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
        /// Four checks run in order, each only when the one before it passed: base, financial
        /// accounts, inventory postings and pending set-off postings. No pending balance quantity
        /// check is made here.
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
                            return true;
                        }
                    }

                }

            }
            return false;
        }
        /// <summary>
        /// The screen is cleared only when SaveProcess succeeds, and GWindowId is returned either
        /// way.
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
        /// The common query comes from the view model using the config, the menu data and the
        /// functionality list. SaveMechanism then decides between null and the database result.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// A rejected _transId gives null, which SaveProcess counts as a failure. An accepted id
        /// saves the query with the menu item id and the voucher method and returns the helper's
        /// string, which is empty on success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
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
        /// Returns false with no message here when validation fails. A non-null empty result
        /// triggers UpdateRRP and the after-save message and returns true. A null or non-empty
        /// result shows the warning and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);
                if (result !=null)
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
        /// Printing and clearing happen only after a successful save and an accepted
        /// CheckTransIdBeforePrint on the id, the series and the voucher number. The method returns
        /// true regardless.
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
        /// RefreshTransaction runs only after a successful update, and the return value is always
        /// 0.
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
        /// The edit id must be above zero before validation runs, because &amp;&amp;
        /// short-circuits. The reason window must then give a Reason above zero and non-empty
        /// Comments. Only an empty database result counts as success; a non-empty result shows the
        /// warning.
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
        /// On a successful update the transaction is printed and then refreshed rather than
        /// cleared. It returns 0 either way.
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
        /// Delegates to the base delete process with the functionality list and returns 0, whatever
        /// that process returned.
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
        /// Base editing runs first. Pending ids for header and body are filled only when it left an
        /// edit id above zero.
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
