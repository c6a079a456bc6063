/*
 * Drives saving, updating, printing, cancelling and deleting of a shortage voucher on top of the
 * purchase master transaction base. The constructor builds the screen functionality list once, and
 * the validation, query building, edit filling, cancel and delete calls below all reuse it. A save
 * validates, sets the IsZRASmartInvoice header flag, builds the insert query, runs the EFRIS step
 * when enabled, then runs the ZRA stock adjustment before the database save. A null from any of
 * these steps stops the chain and shows an error. An update needs a reason from the user, and puts
 * a stock ledger delete for the edited id ahead of the update statements in one query string.
 */
using SyvoDex.Transactions;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner;
using System.Windows.Input;
using System.Windows;
using TellaDex.Helpers;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.Grid.Printing;
using BelveLin.Helpers;
using FI_TransDesigner.OtherWindows;
using System.Text;
using DevExpress.Xpf.Docking;

namespace SyvoDex.Transactions
{
    public partial class AccERPShortagesUC : AccERPPurchaseMasterTransaction
    {
        #region variables

        /// <summary>
        /// Holds the SHDesign rows followed by any rows already held on the config data.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion variables

        #region constructor
        public AccERPShortagesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;

            // SHDesign rows come first and the config's own rows are appended after them. A null
            // config list adds nothing.
            screenFunctionalityList = new SHDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }


            // KeyboardNavigationMode.None keeps the Tab key from moving focus through the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion constructor

        #region events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion events

        #region properties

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

        #endregion

        #region Methods

        public override bool ValidTransaction()
        {
            // The checks short-circuit in this order: base rules, financial accounts, inventory
            // postings, then pending set-off postings. The first failure skips the checks after
            // it.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData,screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData,screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Always returns 1, even when the save fails. The form is cleared only after a successful
        /// save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            ZRAHelper _zRAHelper = new ZRAHelper();
            // The flag is decided here only when the ZRA smart invoice check passes; otherwise
            // this method leaves IsZRASmartInvoice untouched.
            if (_zRAHelper.ZRASmartInvoiceValidation())
            {
                // With direct upload off, the flag becomes false. With upload on and the prompt
                // disabled, or the prompt answered Yes, the current flag is kept unless the
                // machine is offline. Answering No sets it false.
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else if (_msgh.MessageBox(MessageType.Inquiry, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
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
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_isEFRIS)
            {
                // With EFRIS on, the URA step must succeed first. If it fails, the method returns
                // null and SaveProcess reports an error.
                if (new EFRIS_SavingHelper().URASavingProcess(_viewModel._transId, _configData, "SH"))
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
        /// Returns null when the transaction id check or the ZRA adjustment fails. Otherwise it
        /// returns the save helper's result, and SaveProcess treats an empty string as success.
        /// </summary>
        string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder _stringBuilder = new StringBuilder();
                _stringBuilder.AppendLine(query);
                // The ZRA adjustment runs before the database save, so a failed adjustment stops
                // the insert.
                if (ZRAShortageProcess())
                {

                    return new GetDataBaseResultHelper().TransactionSaveProcess(_stringBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                }
            }
            return null;
        }


        /// <summary>
        /// Only forces the flag false when there is no internet connection. When online, the value
        /// already set is kept.
        /// </summary>
        private void AssignIsZRASmartInvoice()
        {
            ZRACommonHelper _helper = new ZRACommonHelper();
            if (!_helper.IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }
        public override int UpdateTransaction()
        {
            // Always returns 0. The screen refreshes only after a successful update.
            if (UpdateProcess()) { base.RefreshTransaction(); }
            return 0;
        }
        /// <summary>
        /// Returns true whenever no ZRA call is made, so saving continues. The adjustment is sent
        /// only when ZRA validation passes, the machine is online and the flag is true. In any
        /// other case under ZRA validation, the flag is forced false. For example, with validation
        /// on, online and the flag false, the flag is set false and the method returns true.
        /// </summary>
        private bool ZRAShortageProcess()
        {
            ZRAHelper _zRAHelper = new ZRAHelper();
            if (_zRAHelper.ZRASmartInvoiceValidation())
            {
                ZRACommonHelper _helper = new ZRACommonHelper();
                if (_helper.IsConnectedToInternet())
                {

                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                    {
                        // The adjustment result alone decides whether SaveMechanism goes on to the
                        // database save.
                        return _helper.ZRAStockAdjustmentProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "16", 2);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;


        }
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;
                result = SavingTransaction(voucherMethod);
                // Success needs exactly an empty string. A null from any earlier step, or any
                // non-empty helper output, leads to the error message.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing transaction id check. The method
            // returns true either way.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint( _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _print = new LandevelTransPrintProcess();
                    _print.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }

        public override int UpdatePrintTransaction()
        {
            // Uses the same print call as PrintTransaction, then refreshes. The method always
            // returns 0.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess _print = new LandevelTransPrintProcess();
                _print.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }

            return 0;
        }
        private bool UpdateProcess()
        {
            // Needs an edit id above zero, passing validation and the edit process's pre-update
            // check, evaluated left to right.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                    && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper _fTransUpdateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow _currUpdateTransWin = _fTransUpdateHelper.UpdateTransactionReasonProcess();
                // Without a positive reason and non-empty comments, the update is dropped and the
                // method returns false with no message.
                if (_currUpdateTransWin.Reason > 0 && !string.IsNullOrEmpty(_currUpdateTransWin.Comments))
                {
                    StringBuilder updateQuery = new StringBuilder();
                    // The stock ledger delete for the edited id is placed before the prepared
                    // update statements in the same query text.
                    updateQuery.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    updateQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId , screenFunctionalityList, FMData, _currUpdateTransWin));

                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete both hand the shared functionality list to the base process and
            // always return 0.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList,showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled only when the edit id is above zero after
            // the base edit runs.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion methods
    }
}
