/*
 * Drives the manufacturer purchase order entry screen for a product line, on top of
 * ShowRoomPurchaseMasterTransaction. The constructor builds the screen functionality list through
 * the design class and appends configured entries. Validation, query building, update, cancel,
 * delete and edit all share that list. Saving runs TransSaveProcess, then SaveProcess, which
 * validates, calls SavingTransaction and treats only an exact empty string as success. Updates go
 * through UpdateProcess, which needs an edit id, a pre-update check and a reason with comments.
 * Cancel and delete return the inherited process results directly.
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
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelbeRio.ShowRoom.SRPurchase
{
    #region AutoSR_VPurchaseOrderForPLUC

    public class AutoSR_VPurchaseOrderForPLUC : ShowRoomPurchaseMasterTransaction
    {
        #region Assignments
        /// <summary>
        /// Built once in the constructor and passed to every operation below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Assignments

        #region Constructor
        public AutoSR_VPurchaseOrderForPLUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            AutoSR_VPurchaseOrderForPLDesignUC _designUC = new AutoSR_VPurchaseOrderForPLDesignUC(this, fmData);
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
            bool _isValid = false;
            // Checks stop at the first false; the manufacturer purchase order check runs right
            // after the base check, and no pending balance quantity check is made.
            if (base.ValidTransaction()
                && _valHel.ManufacturerPurchaseOrderValidation(_configData)
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                _isValid = true;
            }
            return _isValid;
        }
        #endregion ValidTransaction
        #endregion Validation
        #region Trans Methods
        #region SaveTransaction
        /// <summary>
        /// Overridden methods from Base class
        /// </summary>
        /// <returns></returns>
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
        /// Returns string.Empty after a successful save and GetMsgAfterSave, the error text when
        /// saving fails, and null when the transaction id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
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
                // The comparison is exact, so both error text and null show the generic message
                // instead of the returned text.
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
            bool _istrue;
            // Runs the same update path and refreshes the screen only on success; 0 is returned on
            // both paths.
            _istrue = UpdateProcess();
            if (_istrue)
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        #endregion UpdateTransaction
        #region CancelTransaction
        /// <summary>
        ///  Overridden Cancel Transaction
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // CancelTransactionProcess is not overridden in this class, so the base version
            // receives this screen's functionality list, and its result is returned.
            return CancelTransactionProcess(screenFunctionalityList, showWindow);
        }
        #endregion CancelTransaction
        #region DeleteTransaction
        /// <summary>
        /// Overridden method for delete transaction process
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // DeleteTransactionProcess is not overridden in this class either; the base version
            // gets the same list, and its result is returned.
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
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
    #endregion AutoSR_VPurchaseOrderForPLUC
}
