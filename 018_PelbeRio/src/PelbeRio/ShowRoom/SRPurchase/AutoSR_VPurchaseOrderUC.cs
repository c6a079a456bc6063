/*
 * Drives the vehicle purchase order screen on top of ShowRoomPurchaseMasterTransaction. It is
 * shared by the normal and the other-stock menus and marks which one is open through the header's
 * OTHER_STOCK flag. The constructor sets that flag, then builds the screen functionality list
 * through the design class and appends configured entries. Validation, query building, update and
 * edit all use that list. SaveProcess validates and saves through SavingTransaction, and the flag
 * is set again after each clear so the next entry keeps it. Updates go through UpdateProcess;
 * cancel and delete return the inherited process results.
 */
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelbeRio.ShowRoom.SRPurchase
{
    #region AutoSR_VPurchaseOrderUC

    public class AutoSR_VPurchaseOrderUC : ShowRoomPurchaseMasterTransaction
    {
        #region Assignments
        /// <summary>
        /// Built once in the constructor and shared by validation, query building, update, cancel,
        /// delete and edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Assignments
        #region Constructor
        public AutoSR_VPurchaseOrderUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The flag is placed in the header before the design class is created, so it is
            // already there when the design and functionality list are built.
            SetOSValue();
            AutoSR_VehiclePODesignUC _designUC = new AutoSR_VehiclePODesignUC(this, fmData);
            screenFunctionalityList = _designUC.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus among the tab
            // control's children.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// The effective menu id is BaseMenuItemId when that is above zero, and MenuItemId
        /// otherwise. OTHER_STOCK is true only when the effective id equals
        /// VEHICLE_PURCHASE_ORDER_OTHER_STOCK. For example, MenuItemId M with BaseMenuItemId 0 uses
        /// M, while any positive BaseMenuItemId replaces M.
        /// </summary>
        private void SetOSValue()
        {
            int _menuId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                _menuId = FMData.BaseMenuItemId;
            }
            if (_menuId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.VEHICLE_PURCHASE_ORDER_OTHER_STOCK)))
            {
                _configData._headerData.AssignKeyValue(FCols.OTHER_STOCK.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.OTHER_STOCK.ToString(), false);
            }
        }
        #endregion Constructor

        #region Form Process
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

        #region Validation
        public override bool ValidTransaction()
        {
            bool _isvalid = false;
            // Checks stop at the first false; there is no manufacturer purchase order check and no
            // pending balance quantity check.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                _isvalid = true;
            }
            return _isvalid;
        }
        #endregion Validation

        #region Save
        public override int SaveTransaction(int voucherMethod)
        {
            bool _istrue;
            _istrue = SaveProcess(voucherMethod);
            if (_istrue)
            {
                // After clearing, SetOSValue puts the OTHER_STOCK flag back into the header for
                // the next entry; 1 is returned on both paths.
                base.TransClearProcess();
                SetOSValue();
            }
            return 1;
        }
        /// <summary>
        /// Returns a non-empty message when the transaction id check fails, so that case counts
        /// as a failure in SaveProcess.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string _query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder _builder = new StringBuilder();
                _builder.AppendLine(_query);
                // The save helper's text is passed back unchanged, and empty means saved.
                return new GetDataBaseResultHelper().TransactionSaveProcess(_builder.ToString(),_viewModel._transId, FMData.MenuItemId,voucherMethod);
            }
            return "Transaction id check failed.";
        }
        public bool SaveProcess(int voucherMethod)
        {
            // Validation failure returns false with no message from here. Any non-empty save
            // result shows the generic message, and the post-save message step runs only on
            // success.
            if (ValidTransaction())
            {
                var result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, base.FMData,voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        #endregion Save

        #region Print
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing CheckTransIdBeforePrint. The form is
            // cleared and the OTHER_STOCK flag restored only after printing, and true is returned
            // on every path.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    var printHelper = new LandevelTransPrintProcess();
                    printHelper.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                    SetOSValue();
                }
            }
            return true;
        }
        #endregion Print

        #region Update
        public override int UpdateTransaction()
        {
            bool _istrue;
            _istrue = UpdateProcess();
            if (_istrue)
            {
                // The screen is refreshed only after a successful update; 0 is returned on both
                // paths.
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Requires an edit id above zero, a valid transaction and the pre-update check for
            // that id and category before the reason window opens.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper _updateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow _updateTransWindow = _updateHelper.UpdateTransactionReasonProcess();
                // A positive reason and non-empty comments are both required. When either is
                // missing, the method returns false with no message.
                if (_updateTransWindow.Reason > 0 && !string.IsNullOrEmpty(_updateTransWindow.Comments))
                {
                    LandevelTransEditProcess _editHelper = new LandevelTransEditProcess();
                    //Query Prepare
                    string Query = _editHelper.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _updateTransWindow);
                    StringBuilder ubuilder = new StringBuilder();
                    ubuilder.AppendLine(Query);
                    GetDataBaseResultHelper resHelper = new GetDataBaseResultHelper();
                    string _result = resHelper.TransactionUpdateProcess(ubuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(_result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    // Reached only when the update returned text, which replaces the generic
                    // message.
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            bool _istrue;
            // Prints only after a successful update, then refreshes the screen.
            _istrue = UpdateProcess();
            if (_istrue)
            {
                var printHelper = new LandevelTransPrintProcess();
                printHelper.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        #endregion Update

        #region Cancel
        public override int CancelTransaction(bool showWindow)
        {
            // CancelTransactionProcess is not overridden in this class, so the base version
            // receives this screen's functionality list, and its result is returned.
            return CancelTransactionProcess(screenFunctionalityList, showWindow);
        }
        #endregion Cancel
        #region Delete
        public override int DeleteTransaction(bool showWindow)
        {
            // DeleteTransactionProcess is not overridden here either; the base version gets the
            // same list, and its result is returned.
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
        #endregion Delete
        #region Edit
        public override void EditTransaction(bool showWindow)
        {
            // After the base class loads the transaction, pending ids are filled for header and
            // body, but only when an edit id was set.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion Edit

        #endregion Form Process
    }
    #endregion AutoSR_VPurchaseOrderUC
}
