/*
 * Drives the cancellation screen for manufacturer purchase orders for a product line, on top of
 * ShowRoomPurchaseMasterTransaction. The constructor gets the screen functionality list from the
 * design class and appends configured entries. Every later operation reuses that list. Saving runs
 * TransSaveProcess, then SaveProcess, which validates, calls SavingTransaction and checks its text
 * result. Update and UpdatePrint share UpdateProcess, which needs an edit id, a pre-update check
 * and a reason with comments. Cancel and delete let helpers pick the transaction id and act only
 * when it is positive.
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
    #region AutoSR_VPurchaseOrderForPLCancellationUC

    class AutoSR_VPurchaseOrderForPLCancellationUC : ShowRoomPurchaseMasterTransaction
    {
        #region Assignments
        /// <summary>
        /// Built once in the constructor and shared by validation, query building, update, cancel,
        /// delete and edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Assignments
        #region Constructor
        public AutoSR_VPurchaseOrderForPLCancellationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            // FMData is set before the design class is created from this control and fmData.
            FMData = fmData;
            AutoSR_VPurchaseOrderForPLCDesignUC _designUC = new AutoSR_VPurchaseOrderForPLCDesignUC(this, fmData);
            // Design entries come first; configured entries are appended after them, and skipped
            // when _configData's list is null.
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
        #region BaseTransaction_Loaded 
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion BaseTransaction_Loaded 
        #region MenuItemId property 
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
        #endregion MenuItemId property 
        #region Validation
        #region ValidTransaction 
        public override bool ValidTransaction()
        {
            // Checks stop at the first false. The manufacturer purchase order check runs right
            // after the base check, and pending balance quantities are checked against the
            // MANUFACTURER_PURCHASE_ORDER_FOR_PRODUCT_LINE menu id.
            if (base.ValidTransaction()
                && _valHel.ManufacturerPurchaseOrderValidation(_configData)
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.MANUFACTURER_PURCHASE_ORDER_FOR_PRODUCT_LINE)))
            {
                return true;
            }
            return false;
        }
        #endregion ValidTransaction
        #endregion Validation
        #region Trans Methods
        #region SaveTransaction 
        public override int SaveTransaction(int voucherMethod)
        {

            bool _istrue = false;
            // TransSaveProcess runs on every call, before validation and before the save itself.
            TransSaveProcess();
            _istrue = SaveProcess(voucherMethod);
            // The form is cleared only after a successful save; 1 is returned on both paths.
            if (_istrue)
            {
                TransClearProcess();
            }

            return 1;
        }
        /// <summary>
        /// An empty string means saved, any other text is the error, and null means the transaction
        /// id check failed; null is not treated as saved.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check. On success GetMsgAfterSave runs here,
            // and SaveProcess then runs GetMsgAfterSaveForDontPrompt, so a successful save passes
            // through both message steps in that order.
            string _query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder _builder = new StringBuilder();
                _builder.AppendLine(_query);
                GetDataBaseResultHelper _getResults = new GetDataBaseResultHelper();
                string _result = _getResults.TransactionSaveProcess(_builder.ToString(),_viewModel._transId, FMData.MenuItemId, voucherMethod);
                if (string.IsNullOrEmpty(_result))
                {
                    _viewModel.GetMsgAfterSave(_configData, base.FMData);
                    return string.Empty;
                }
                return _result;
            }
            return null;
        }
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var result = SavingTransaction(voucherMethod);
                // The comparison is exact, so both error text and a null result show the generic
                // message instead of the returned text.
                if (result == string.Empty)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, base.FMData,voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        #endregion SaveTransaction
        #region PrintTransaction
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing CheckTransIdBeforePrint on the saved
            // id, series and number. The form is cleared after printing, and true is returned on
            // every path.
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
        #endregion PrintTransaction 
        #region UpdateTransaction 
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
        private bool UpdateProcess()
        {
            bool _returnValue = false;
            // Requires an edit id above zero, a valid transaction and the pre-update check for
            // that id and category before the reason window opens.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper _updateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow _updateTransWindow = _updateHelper.UpdateTransactionReasonProcess();
                // A positive reason and non-empty comments are both required. When either is
                // missing, the method returns false with no message from here.
                if (_updateTransWindow.Reason > 0 && !string.IsNullOrEmpty(_updateTransWindow.Comments))
                {
                    LandevelTransEditProcess _editHelper = new LandevelTransEditProcess();
                    //Query Prepare
                    string Query = _editHelper.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _updateTransWindow);
                    StringBuilder ubuilder = new StringBuilder();
                    ubuilder.AppendLine(Query);
                    GetDataBaseResultHelper resHelper = new GetDataBaseResultHelper();
                    string _result = resHelper.TransactionUpdateProcess(ubuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // The generic error message here follows a non-empty update result.
                    if (string.IsNullOrEmpty(_result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        _returnValue = true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return _returnValue;
        }
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen.
            if (UpdateProcess())
            {
                var printHelper = new LandevelTransPrintProcess();
                printHelper.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        #endregion UpdateTransaction 
        #region CancelTransaction 
        public override int CancelTransaction(bool showWindow)
        {
            // The cancel result is not passed on; 0 is returned.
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
            // An id of zero or less means no transaction was chosen, so nothing is cancelled.
            if (_viewModel._transId > 0)
            {
                return _canHelper.CancelMechanism(this, _bodyAdd, _configData, _viewModel._transId, _canTransW.VoucherSeries, _canTransW.VoucherNo,FMData, _configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), screenFunctionalityList, String.Empty, _canTransW.Reason, _canTransW.Details, showWindow);
            }
            return 0;
        }
        #endregion CancelTransaction 
        #region DeleteTransaction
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
            // Same selection step as cancel, and the delete runs only when the chosen id is above
            // zero.
            V2DeleteTransWindow _delTransW = _delHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return _delHelper.DeleteMechanism(this, _bodyAdd, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.V_TYPE.ToString()).ToString(), screenFunctionalityList, String.Empty, _delTransW, showWindow);
            }
            return 0;
        }
        #endregion DeleteTransaction
        #region E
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
        #endregion E
        #endregion Trans Methods
        #endregion Form Process
    }
    #endregion AutoSR_VPurchaseOrderForPLCancellationUC
}
