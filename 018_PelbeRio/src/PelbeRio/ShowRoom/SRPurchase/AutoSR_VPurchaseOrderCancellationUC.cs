/*
 * Drives the vehicle purchase order cancellation screen on top of
 * ShowRoomPurchaseMasterTransaction. The constructor has the design class lay out the fields and
 * return the screen functionality list, then appends any configured entries. That one list is then
 * shared by validation, save, update, cancel, delete and edit. Save and Print go through
 * SaveProcess, which validates, runs the common transaction query and then shows the post-save
 * message. Update and UpdatePrint go through UpdateProcess, which needs an edit id, a pre-update
 * check and a reason with comments. Cancel and delete let framework helpers pick the transaction
 * id before acting.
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
    #region AutoSR_VPurchaseOrderCancellationUC

    class AutoSR_VPurchaseOrderCancellationUC : ShowRoomPurchaseMasterTransaction
    {
        #region Assignments
        /// <summary>
        /// Built once in the constructor and passed to validation, query building, update, cancel,
        /// delete and edit, so they all see the same entries.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Assignments
        #region Constructor
        public AutoSR_VPurchaseOrderCancellationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            // FMData is set before the design class is created from this control and fmData.
            FMData = fmData;
            AutoSR_VehiclePOCDesignUC _designUC = new AutoSR_VehiclePOCDesignUC(this, fmData);

            // Design entries come first; configured entries from _configData are appended after
            // them, and skipped when that list is null.
            screenFunctionalityList = _designUC.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus among the tab
            // control's children.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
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
        /// <summary>
        /// The checks run in order and stop at the first false. Pending balance quantities are
        /// checked against the VEHICLE_PURCHASE_ORDER menu id instead of this screen's own id.
        /// </summary>
        public override bool ValidTransaction()
        {
            bool _isValid = false;
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.VEHICLE_PURCHASE_ORDER)))
            {
                _isValid = true;
            }
            return _isValid;
        }
        #endregion Validation

        #region Save

        /// <summary>
        /// The form is cleared only after a successful save; the return value is 1 on both paths.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            bool _istrue;
            _istrue = SaveProcess(voucherMethod);
            if (_istrue)
            {
                base.TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check, and TransactionSaveProcess returns
            // empty text on success. A failed check returns fixed text, so SaveProcess counts it
            // as an error, not a save.
            string _query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder _builder = new StringBuilder();
                _builder.AppendLine(_query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(_builder.ToString(),_viewModel._transId, FMData.MenuItemId,voucherMethod);
            }
            return "Transaction id check failed.";
        }
        /// <summary>
        /// Validation runs first, and a failure there returns false with no message from this
        /// method. A failed save shows a generic message in place of the returned text. The
        /// post-save message step runs only on success.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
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
        /// <summary>
        /// Printing needs a successful save and a passing CheckTransIdBeforePrint on the saved id,
        /// series and number. The form is cleared only after printing, and true is returned on
        /// every path.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    var printHelper = new LandevelTransPrintProcess();
                    printHelper.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }
        #endregion Print

        #region Update
        /// <summary>
        /// The screen is refreshed only after a successful update; 0 is returned on both paths.
        /// </summary>
        public override int UpdateTransaction()
        {
            bool _istrue;
            _istrue = UpdateProcess();
            if (_istrue)
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Requires an edit id above zero, a valid transaction and the pre-update check for that id
        /// and category. It then needs a reason window result with a positive reason and non-empty
        /// comments. The error message here appears when the reason or comments are missing; a
        /// non-empty update result returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            bool returnValue = false;
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper _updateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow _updateTransWindow = _updateHelper.UpdateTransactionReasonProcess();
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
                        returnValue = true;
                    }
                }
                else
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return returnValue;
        }
        /// <summary>
        /// Same update path as UpdateTransaction, with printing between the successful update and
        /// the refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            bool _istrue;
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
        /// <summary>
        /// The result of the cancel process is not passed on; 0 is returned.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Method to Cancel the transaction
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _bodyAdd = null;

            FTransCancelHelper _canHelper = new FTransCancelHelper();
            // The helper asks for the transaction, showing its window when showWindow is true, and
            // writes the chosen id into _viewModel._transId through the out parameter. The
            // header's V_TYPE gives the voucher type.
            V2CancelTransWindow _canTransW = _canHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            // An id of zero or less means no transaction was chosen, so nothing is cancelled and 0
            // is returned.
            if (_viewModel._transId > 0)
            {
                return _canHelper.CancelMechanism(this, _bodyAdd, _configData, _viewModel._transId, _canTransW.VoucherSeries, _canTransW.VoucherNo,FMData, _configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), screenFunctionalityList, String.Empty, _canTransW.Reason, _canTransW.Details, showWindow);
            }
            return 0;
        }
        #endregion Cancel
        #region Delete
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Method to Delete the Trans Process Process 
        /// </summary>
        /// <param name="showWindow"></param>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _bodyAdd = null;
            FTransDeleteHelper _delHelper = new FTransDeleteHelper();
            // Same selection step as cancel: the chosen id lands in _viewModel._transId, and the
            // delete runs only when that id is above zero.
            V2DeleteTransWindow _delTransW = _delHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return _delHelper.DeleteMechanism(this, _bodyAdd, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), screenFunctionalityList, String.Empty, _delTransW, showWindow);
            }
            return 0;
        }
        #endregion Delete
        #region Edit
        /// <summary>
        /// After the base class loads the transaction, pending ids are filled for header and body,
        /// but only when an edit id was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }

        }
        #endregion Edit

        #endregion Form Process
    }
    #endregion AutoSR_VPurchaseOrderCancellationUC
}
